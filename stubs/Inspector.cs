// Stand-in for the designer's Inspector library: the attribute that hides a member from its property panel,
// and the four-state sprite block that the panel edits.
using System;
using Newtonsoft.Json;
using NAssetsDatabase;
using UICommon._3dpControl.ControlTransition;
using UnityEngine;
using UnityEngine.Events;

namespace Inspector
{
    [AttributeUsage(AttributeTargets.Property)]
    public class HideIn_InspectorAttribute : Attribute
    {
    }
}

namespace Inspector.UI
{
    // Each sprite set here is loaded and handed on, with its state, through OnSpritePathChanged.
    public class AssetSpriteFourBlock
    {
        private AssetSprite _normal, _highlight, _pressed, _disable;

        public AssetSpriteFourBlock(GameObject owner)
        {
        }

        [JsonIgnore]
        public UnityEvent<Sprite, TranstionStaus> OnSpritePathChanged { get; } = new UnityEvent<Sprite, TranstionStaus>();

        public AssetSprite AssetNormalSprite
        {
            get { return _normal; }
            set { _normal = Changed(value, TranstionStaus.Normal); }
        }

        public AssetSprite AssetHighlightSprite
        {
            get { return _highlight; }
            set { _highlight = Changed(value, TranstionStaus.HighLight); }
        }

        public AssetSprite AssetPressedSprite
        {
            get { return _pressed; }
            set { _pressed = Changed(value, TranstionStaus.Pressed); }
        }

        public AssetSprite AssetDisableSprite
        {
            get { return _disable; }
            set { _disable = Changed(value, TranstionStaus.Disabled); }
        }

        private AssetSprite Changed(AssetSprite value, TranstionStaus staus)
        {
            OnSpritePathChanged.Invoke(AssetSprite.Load(value?.Asset), staus);
            return value;
        }
    }
}
