// Stand-ins for the designer's sibling controls that the plug-in mounts by key: UnityImage, UnityText,
// UnityDropdown and SimpleButton, each with its factory registered under its class name, and their skin suites.
using Autofac;
using Common._3dpControl;
using NAssetsDatabase;
using Newtonsoft.Json;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace Common._3dpControl
{
    // Mounts a control on a node of an existing tree, or on a new node.
    public class ControlFactory<T> : IControlFactory where T : Control, new()
    {
        public IControl Create()
        {
            return Mount(new GameObject(typeof(T).Name));
        }

        public IControl Mount(GameObject controlTemplate)
        {
            return controlTemplate.AddComponentAndInitialize<T>();
        }
    }
}

namespace UnityImage
{
    public class UnityImage : Control
    {
    }

    [Register(typeof(IControlFactory), "UnityImage")]
    public class UnityImageFactory : ControlFactory<UnityImage>
    {
    }

    // Sets the image of the object to the asset.
    public class UnityImageSkinSuite : SkinSuiteBase
    {
        public string AssetName { get; set; }

        protected override void OnApply(GameObject target)
        {
            target.GetComponent<Image>().sprite = AssetSprite.Load(AssetName);
        }
    }
}

namespace UnityText
{
    public class UnityText : Control
    {
    }

    [Register(typeof(IControlFactory), "UnityText")]
    public class UnityTextFactory : ControlFactory<UnityText>
    {
    }
}

namespace UnityDropdown
{
    public class UnityDropdown : Control
    {
        [JsonIgnore]
        public Selectable ControlSelectable
        {
            get { return GetComponent<Selectable>(); }
        }
    }

    [Register(typeof(IControlFactory), "UnityDropdown")]
    public class UnityDropdownFactory : ControlFactory<UnityDropdown>
    {
    }
}

namespace SimpleButton
{
    public class SimpleButton : Control
    {
    }

    [Register(typeof(IControlFactory), "SimpleButton")]
    public class SimpleButtonFactory : ControlFactory<SimpleButton>
    {
    }

    // Sets the button's image to Normal, and its highlighted, pressed and disabled sprites to the others.
    public class SimpleButtonSkinSuite : SkinSuiteBase
    {
        public ButtonSkinDefine ButtonSkinDefine { get; set; }

        protected override void OnApply(GameObject target)
        {
            target.GetComponent<Image>().sprite = AssetSprite.Load(ButtonSkinDefine.Normal);
            RegisterAsSkin(target, new SelectableSkinSuite(target.GetComponent<Button>())
            {
                Highlight = ButtonSkinDefine.Highlight,
                Pressed = ButtonSkinDefine.Pressed,
                Disable = ButtonSkinDefine.Disable
            });
        }
    }
}
