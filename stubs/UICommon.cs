// Stand-in for the designer's UICommon library: skin suites, which set a control's sprites from a skin pack,
// and the states of an image transition.
using NAssetsDatabase;
using UnityEngine;
using UnityEngine.UI;

namespace UICommon._3dpControl
{
    public abstract class SkinSuiteBase
    {
        public virtual string DefaultIdentifier { get; set; }

        public void Apply(GameObject target)
        {
            OnApply(target);
        }

        protected abstract void OnApply(GameObject target);

        // The designer keeps each registration to skin again later; here it is applied at once.
        protected void RegisterAsSkin(GameObject target, SkinSuiteBase suite)
        {
            suite.Apply(target);
        }

        protected void RegisterAsSkin(object target, string propertyName, AssetSprite assetSprite)
        {
            target.GetType().GetProperty(propertyName).SetValue(target, assetSprite);
        }
    }

    public class SelectableSkinSuite : SkinSuiteBase
    {
        private readonly Selectable _selectable;

        public SelectableSkinSuite(Selectable selectable)
        {
            _selectable = selectable;
        }

        public string Highlight { get; set; }
        public string Pressed { get; set; }
        public string Disable { get; set; }

        protected override void OnApply(GameObject target)
        {
            _selectable.spriteState = new SpriteState
            {
                highlightedSprite = AssetSprite.Load(Highlight),
                pressedSprite = AssetSprite.Load(Pressed),
                disabledSprite = AssetSprite.Load(Disable)
            };
        }
    }
}

namespace UICommon._3dpControl.ControlTransition
{
    public enum TranstionStaus
    {
        Normal,
        HighLight,
        Pressed,
        Disabled
    }
}
