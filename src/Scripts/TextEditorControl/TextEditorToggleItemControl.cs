/*
 * Binds one toolbar toggle: it mounts a SimpleButton on this object and, when a "Check" child
 * exists, images on Check/Frame and Check/Image.
 */
using UnityEngine;

using Common._3dpControl;
using Autofac;
using OwnBuilt.UI.TextEditor;
using UnityImage;
using SimpleButton;

namespace TextEditorControl
{
    public class TextEditorToggleItemControl : Control
    {
        public SimpleButton.SimpleButton Button { get; set; }
        public UnityImage.UnityImage Frame { get; set; }

        public UnityImage.UnityImage Image { get; set; }

        protected override void OnAwake()
        {
            Button = TextEditorFactory.MountSimpleButton(transform);
            var check = transform.Find("Check");
            // Without a Check child, Frame and Image stay null.
            if (!check)
                return;
            Frame = TextEditorFactory.MountImage(transform.Find("Check/Frame"));
            Image = TextEditorFactory.MountImage(transform.Find("Check/Image"));
        }
    }
}
