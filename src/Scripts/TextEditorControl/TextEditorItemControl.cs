/*
 * Exposes the Enable and Size of the one TextEditorItem whose Target is this object's transform,
 * found in the parent TextEditor. When no item matches, the getters return false and Vector2.zero
 * and the setters do nothing.
 */
using UnityEngine;

using Common._3dpControl;
using Autofac;
using OwnBuilt.UI.TextEditor;
using TextEditor = OwnBuilt.UI.TextEditor.TextEditor;

namespace TextEditorControl
{
    public class TextEditorItemControl : Control
    {
        TextEditorItem _textEditorItem;
        public bool Enable
        {
            get
            {
                return _textEditorItem != null ? _textEditorItem.Enable : false;
            }
            set
            {
                if (_textEditorItem != null)
                    _textEditorItem.Enable = value;
            }
        }

        public Vector2 Size
        {
            get
            {
                return _textEditorItem != null ? _textEditorItem.Size : Vector2.zero;
            }
            set
            {
                if (_textEditorItem != null)
                    _textEditorItem.Size = value;
            }
        }
        protected override void OnAwake()
        {
            base.OnAwake();
            // GetComponentInParent also checks this object, and a TextEditor must exist on it or
            // above it for the lookup to run.
            var textEditor = GetComponentInParent<TextEditor>();
            var item = textEditor.TextEditorItems.Find(m => m.Target == transform);
            if (item != null)
                _textEditorItem = item;
        }
    }
}
