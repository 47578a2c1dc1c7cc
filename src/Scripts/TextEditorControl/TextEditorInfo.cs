/*
 * Catalog entry describing the text editor as a grouped UI control. It is registered as
 * IControlInfo under "TextEditorControl", the same key the control and factory use, and supplies
 * the display name, tooltip and thumbnail.
 */
using UnityEngine;

using Autofac;
using Common;

namespace TextEditorControl
{
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.UIControl, controlType = ControlCatalogAttribute.ControlType.Group)]
    [Register(typeof(IControlInfo), ControlType)]
    public class TextEditorInfo : IControlInfo
    {
        /// <summary>控件类型</summary>
        public const string ControlType = "TextEditorControl";

        /// <summary>控件名称</summary>
        public string ControlName
        {
            get { return "文本编辑器"; }
        }

        public Texture2D ThumbnailTexture
        {
            get
            {
                // The thumbnail is looked up by Type each time this getter runs.
                return ResourceLoader.GetThumbnail(Type);
            }
        }

        /// <summary>控件类型</summary>
        public string Type
        {
            get { return ControlType; }
        }

        public string Tooltip
        {
            get { return "文本编辑器"; }
        }
    }

}
