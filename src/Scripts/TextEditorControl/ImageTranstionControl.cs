/*
 * Lets the sprites of one ImageTranstion be edited through the control system and matched up again
 * after loading. Setting ImageTranstion records the target's name and builds a slash-separated
 * Path relative to Root. OnAwake creates an AssetSpriteFourBlock and sends its sprite-change
 * events into the slot for the matching state. CopyFrom copies sprites from another instance, and
 * TextEditorControl pairs instances by Path to do this. Root has to be assigned before
 * ImageTranstion, because the setter builds Path from it.
 */
using System.IO;

using UnityEngine;
using UnityEngine.Events;
using UnityDropdown;
using Newtonsoft.Json;

using Inspector;
using Inspector.UI;
using OwnBuilt.UI;
using UnityImage;
using Common._3dpControl;
using UnityText;
using Newtonsoft.Json.Linq;
using UICommon;
using UICommon._3dpControl.ControlTransition;
using Tomato.Exceptions;
using Tomato;

namespace TextEditorControl
{
    public class ImageTranstionControl : Control
    {
        [HideIn_Inspector]
        public string Name { get; set; }

        [HideIn_Inspector]
        public string Path { get; set; }

        [JsonIgnore]
        public Transform Root { get; set; }

        public AssetSpriteFourBlock AssetSpriteFourBlock { get; set; }

        /// <summary>
        /// The backing field is kept so the setter can also update Name and Path while assigning.
        /// </summary>
        private ImageTranstion _imageTranstion;
        [JsonIgnore]
        public ImageTranstion ImageTranstion 
        { 
            get 
            {
                return _imageTranstion; 
            }
            set
            {
                _imageTranstion = value;
                // Name and Path are refreshed only when the transition has a target; otherwise
                // they keep their earlier values.
                if (ImageTranstion.Target)
                {
                    Name = ImageTranstion.Target.name;
                    Path = BuildPath();
                }
            }
        }

        /// <summary>
        /// Walks up the parents from the target to Root, prepending each name, and leaves Root
        /// itself out. For example, Root/A/B/Img gives "A/B/Img", and a target that is a direct
        /// child of Root gives just its own name.
        /// </summary>
        private string BuildPath()
        {
            // With no Root the path is empty, so this control cannot be matched by Path when saved
            // data is restored.
            if (!Root)
                return string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            var transform = ImageTranstion.Target.transform;
            while (transform != Root)
            {
                sb.Insert(0, transform.name);
                transform = transform.parent;
                // A separator is added only when another name will be prepended, so the path has
                // no leading slash.
                if (transform != Root)
                    sb.Insert(0, "/");
            }
            return sb.ToString();
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            AssetSpriteFourBlock = new AssetSpriteFourBlock(gameObject);
            AssetSpriteFourBlock.OnSpritePathChanged.AddListener(SpritePathChanged);
        }

        /// <summary>
        /// Stores an edited sprite in the slot named by staus. Events that arrive before
        /// ImageTranstion is assigned are ignored.
        /// </summary>
        private void SpritePathChanged(Sprite sprite, TranstionStaus staus)
        {
            if (ImageTranstion == null)
                return;
            switch (staus)
            {
                case TranstionStaus.Normal:
                    ImageTranstion.Normal = sprite;
                    break;
                case TranstionStaus.HighLight:
                    ImageTranstion.HighLight = sprite;
                    break;
                case TranstionStaus.Pressed:
                    ImageTranstion.Pressed = sprite;
                    break;
                case TranstionStaus.Disabled:
                    ImageTranstion.Disabled = sprite;
                    break;
            }
            // The visible sprite changes only when the edited state is the current one; sprites
            // for other states are just stored.
            if (ImageTranstion.CurrentStaus == staus)
                ImageTranstion.Target.sprite = sprite;
        }

        /// <summary>
        /// Takes ctrl's AssetSpriteFourBlock whenever ctrl is non-null. Name, the GameObject name
        /// and the four state sprites are copied only when both sides have an ImageTranstion. Path
        /// is not copied.
        /// </summary>
        public void CopyFrom(ImageTranstionControl ctrl)
        {
            if (ctrl != null)
            {
                AssetSpriteFourBlock = ctrl.AssetSpriteFourBlock;
                if (ctrl.ImageTranstion && ImageTranstion)
                {
                    Name = ctrl.Name;
                    gameObject.name = Name;
                    ImageTranstion.Normal = ctrl.ImageTranstion.Normal;
                    ImageTranstion.HighLight = ctrl.ImageTranstion.HighLight;
                    ImageTranstion.Pressed = ctrl.ImageTranstion.Pressed;
                    ImageTranstion.Disabled = ctrl.ImageTranstion.Disabled;
                }
            }
        }
    }
}
