/*
 * Registered as the IControl for key "TextEditorControl", this control wraps a TextEditor
 * component and saves per-item enable flags, item sizes and image-transition sprites. OnAwake
 * attaches a TextEditorItemControl to each item target and an ImageTranstionControl to each child
 * transition target. OnSerialize takes snapshots of item Enable and Size values into lists in
 * TextEditorItems order and collects the child transition controls. OnDeserialized writes those
 * values back by index, normalizes the FontSize item layout and copies saved sprites onto live
 * transition controls matched by Path. OnListNestedControlDeserialize supplies the live child
 * transition controls as the nested list.
 */
using System.IO;
using UnityEngine;
using UnityDropdown;
using UnityImage;
using UnityText;
using System.Collections.Generic;
using Common._3dpControl;
using Newtonsoft.Json.Linq;
using UICommon;
using UICommon._3dpControl;
using Tomato.Exceptions;
using Tomato;
using OwnBuilt.UI;
using OwnBuilt.UI.TextEditor;
using Common;
using Autofac;
using SimpleButton;
using TextEditor = OwnBuilt.UI.TextEditor.TextEditor;

namespace TextEditorControl
{
    [Register(typeof(IControl), "TextEditorControl")]
    public class TextEditorControl : Control, IListNestedControlDeserialize
    {
        /// <summary>
        /// Forwards to the TextEditor, so it works only after OnAwake has set _textEditor.
        /// </summary>
        public bool Interactable 
        { 
            get 
            {
                return _textEditor.Interactable;
            }
            set
            {
                _textEditor.Interactable = value;
            }
        }

        /// <summary>
        /// These two lists match TextEditorItems by index and are rebuilt on every OnSerialize.
        /// </summary>
        public List<bool> ActionEnable { get; set; }
        public List<Vector2> ActionItemSize { get; set; }

        /// <summary>
        /// Filled with the live child controls on serialize and during nested-list deserialization;
        /// read by OnDeserialized to restore sprites by Path.
        /// </summary>
        public List<ImageTranstionControl> ImageTranstions { get; set; }

        /// <summary>
        /// These sub-control properties are filled by TextEditorFactory.MountControl from fixed
        /// child paths.
        /// </summary>
        public UnityImage.UnityImage Panel { get; set; }
        public UnityText.UnityText Title { get; set; }
        public UnityImage.UnityImage Line { get; set; }
        public UnityImage.UnityImage HyperlinkPanel { get; set; }
        public UnityDropdown.UnityDropdown FontDropdown { get; set; }
        public UnityDropdown.UnityDropdown FontSizeDropdown { get; set; }
        public SimpleButton.SimpleButton CloseButton { get; set; }
        public SimpleButton.SimpleButton HyperlinkRemoveButton { get; set; }
        public TextEditorToggleItemControl Bold { get; set; }
        public TextEditorToggleItemControl Italic { get; set; }
        public TextEditorToggleItemControl Underline { get; set; }
        public TextEditorToggleItemControl Strike { get; set; }
        public SimpleButton.SimpleButton TextColorSetter { get; set; }
        public SimpleButton.SimpleButton TextColorPicker { get; set; }
        public SimpleButton.SimpleButton TextBgColorSetter { get; set; }
        public SimpleButton.SimpleButton TextBgColorPicker { get; set; }
        public TextEditorToggleItemControl LeftAlign { get; set; }
        public TextEditorToggleItemControl CenterAlign { get; set; }
        public TextEditorToggleItemControl RightAlign { get; set; }
        public TextEditorToggleItemControl JustifyAlign { get; set; }
        public TextEditorToggleItemControl UpperAlign { get; set; }
        public TextEditorToggleItemControl MiddleAlign { get; set; }
        public TextEditorToggleItemControl LowerAlign { get; set; }
        public TextEditorToggleItemControl SupMark { get; set; }
        public TextEditorToggleItemControl SubMark { get; set; }
        public UnityDropdown.UnityDropdown CharspacingDropdownBg { get; set; }
        public UnityDropdown.UnityDropdown RowspacingDropdownBg { get; set; }
        public TextEditorToggleItemControl Hyperlink { get; set; }


        TextEditor _textEditor;
        protected override void OnAwake()
        {
            _textEditor = GetComponent<TextEditor>();
            foreach(var item in _textEditor.TextEditorItems)
            {
                // Each TextEditorItemControl locates its own item by target transform in its
                // OnAwake.
                item.Target.gameObject.AddComponentAndInitialize<TextEditorItemControl>();
            }

            // The true argument includes inactive children, so hidden transitions also get
            // controls and paths.
            var imageTranstions = GetComponentsInChildren<ImageTranstion>(true);
            foreach (var transtion in imageTranstions)
                if (transtion.Target)
                {
                    var ctrl = transtion.Target.gameObject.AddComponentAndInitialize<ImageTranstionControl>();
                    // Root is set first because the ImageTranstion setter builds Path relative to
                    // it.
                    ctrl.Root = transform;
                    ctrl.ImageTranstion = transtion;
                }
        }

        public void SetItemEnable(TextEditor.ActionEnum actionEnum, bool enable)
        {
            _textEditor.SetItemEnable(actionEnum, enable);
        }

        public void SetItemSize(TextEditor.ActionEnum actionEnum,Vector2 size)
        {
            _textEditor.SetItemSize(actionEnum, size);
        }

        public override void OnSerialize()
        {
            base.OnSerialize();
            // New lists are created on each call, so stale entries from an earlier save never
            // remain.
            ActionEnable = new List<bool>();
            ActionItemSize = new List<Vector2>();
            foreach(var item in _textEditor.TextEditorItems)
            {
                ActionEnable.Add(item.Enable);
                ActionItemSize.Add(item.Size);
            }

            // The live components are stored, so the saved transition data reflects their current
            // Name, Path and sprites.
            var trans = GetComponentsInChildren<ImageTranstionControl>(true);
            ImageTranstions = new List<ImageTranstionControl>(trans);
        }

        public override void OnDeserialized()
        {
            base.OnDeserialized();
            if (ActionEnable != null)
            {
                // Values are restored by position, so the saved lists must be in the same item
                // order and at least as long as TextEditorItems.
                for (int i = 0; i < _textEditor.TextEditorItems.Count; i++)
                    _textEditor.TextEditorItems[i].Enable = ActionEnable[i];
            }
            if (ActionItemSize != null)
            {
                for (int i = 0; i < _textEditor.TextEditorItems.Count; i++)
                    _textEditor.TextEditorItems[i].Size = ActionItemSize[i];
            }

            // Only items whose target is named "FontSize" are adjusted. A null target is skipped
            // through the null-conditional operator.
            foreach (var item in _textEditor.TextEditorItems)
            {
                if (item.Target?.name != "FontSize")
                    continue;

                var layout = item.Target.GetComponent<UnityEngine.UI.LayoutElement>();
                // Only these two exact widths are replaced. A saved width of 108 becomes 80, while
                // a width of 100 stays as it is.
                if (layout.preferredWidth == 108 || layout.preferredWidth == 58)
                {
                    layout.preferredWidth = 80;
                }
                var dropDown = item.Target.GetComponentInChildren<UnityDropdown.UnityDropdown>(true);
                if (!dropDown)
                {
                    continue;
                }
                // Stretches the dropdown to fill its parent exactly: anchors at 0 and 1, zero
                // offsets, zero size delta.
                var rectTransform = dropDown.transform as RectTransform;
                rectTransform.anchorMin = Vector2.zero;
                rectTransform.anchorMax = new Vector2(1f, 1f);
                rectTransform.pivot = new Vector2(0.5f, 0.5f);
                rectTransform.offsetMin = Vector2.zero;
                rectTransform.offsetMax = Vector2.zero;
                rectTransform.sizeDelta = Vector2.zero;
            }

            // Without saved transition data, the live sprites stay as they are.
            if (ImageTranstions == null)
                return;

            var transtions = GetComponentsInChildren<ImageTranstionControl>(true);
            for (int i = 0; i < transtions.Length; i++)
            {
                // Pairs by Path. With duplicate paths, the first saved entry wins, and live
                // controls with no match keep their sprites.
                var transtion = ImageTranstions.Find(m => m.Path == transtions[i].Path);
                if (transtion)
                    transtions[i].CopyFrom(transtion);
            }
        }

        /// <summary>
        /// Ignores the JSON array and the other arguments, returns the live child transition
        /// controls, and also stores them in ImageTranstions.
        /// </summary>
        public System.Collections.IList OnListNestedControlDeserialize(System.Type memberType, string memberName, object existingList, int listCapacity, JArray jArray)
        {
            var trans = GetComponentsInChildren<ImageTranstionControl>(true);
            ImageTranstions = new List<ImageTranstionControl>(trans);
            return ImageTranstions;
        }
    }
}
