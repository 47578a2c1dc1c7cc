// Stand-in for the designer's OwnBuilt.UI library: the skin defines (asset names a skin reads) and the text editor
// widget itself, whose prefab TextEditorCreator builds in memory, with no art.
using System.Collections.Generic;
using System.Linq;
using UICommon._3dpControl.ControlTransition;
using UnityEngine;
using UnityEngine.UI;

namespace OwnBuilt.UI
{
    public class ButtonSkinDefine
    {
        public string Normal { get; set; }
        public string Highlight { get; set; }
        public string Pressed { get; set; }
        public string Disable { get; set; }
    }

    public class DropDownSkinDefine
    {
        public string Background { get; set; }
        public string PanelBlockHightLight { get; set; }
        public string PanelBlockPressed { get; set; }
        public string PanelBlockDisabled { get; set; }
        public string DownLevelArrowNormal { get; set; }
        public string DownLevelArrowHightLight { get; set; }
        public string DownLevelArrowDisable { get; set; }
        public string SelectAreaNormal { get; set; }
        public string SelectAreaNormal_SMAL { get; set; }
    }

    // The sprite of its target image for each state of a selectable; it starts in Normal.
    public class ImageTranstion : MonoBehaviour
    {
        public Image Target { get; set; }
        public Sprite Normal { get; set; }
        public Sprite HighLight { get; set; }
        public Sprite Pressed { get; set; }
        public Sprite Disabled { get; set; }
        public TranstionStaus CurrentStaus { get; set; }
    }
}

namespace OwnBuilt.UI.Skin
{
    public class ImageTranstionSkinDefine
    {
        public string Normal { get; set; }
        public string Highlight { get; set; }
        public string Pressed { get; set; }
        public string Disable { get; set; }
    }
}

namespace OwnBuilt.UI.TextEditor
{
    public class TextEditor : MonoBehaviour
    {
        public enum ActionEnum
        {
            Font,
            FontSize,
            Bold,
            Italic,
            Underline,
            Strike,
            TextColor,
            TextBgColor,
            TextDirection,
            LeftAlign,
            CenterAlign,
            RightAlign,
            JustifyAlign,
            UpperAlign,
            MiddleAlign,
            LowerAlign,
            SupMark,
            SubMark,
            Charspacing,
            Rowspacing,
            Hyperlink
        }

        private bool _interactable = true;

        // One item an action, in the order of ActionEnum.
        public List<TextEditorItem> TextEditorItems { get; } = new List<TextEditorItem>();

        public bool Interactable
        {
            get { return _interactable; }
            set
            {
                _interactable = value;
                foreach (var selectable in GetComponentsInChildren<Selectable>(true))
                    selectable.interactable = value;
            }
        }

        public void SetItemEnable(ActionEnum actionEnum, bool enable)
        {
            TextEditorItems[(int)actionEnum].Enable = enable;
        }

        public void SetItemSize(ActionEnum actionEnum, Vector2 size)
        {
            TextEditorItems[(int)actionEnum].Size = size;
        }
    }

    public class TextEditorItem
    {
        public Transform Target { get; set; }

        public bool Enable
        {
            get { return Target.gameObject.activeSelf; }
            set { Target.gameObject.SetActive(value); }
        }

        // The preferred width and height of the item's layout.
        public Vector2 Size
        {
            get
            {
                var layout = Target.GetComponent<LayoutElement>();
                return new Vector2(layout.preferredWidth, layout.preferredHeight);
            }
            set
            {
                var layout = Target.GetComponent<LayoutElement>();
                layout.preferredWidth = value.x;
                layout.preferredHeight = value.y;
            }
        }
    }

    // Builds the editor's prefab: the panels, the toolbar items and their buttons, dropdowns and transitions.
    public class TextEditorCreator
    {
        private const string Main = "EditorPanel/MainPanel/";
        private GameObject _root;

        public GameObject Create()
        {
            _root = new GameObject("TextEditor");
            Image("Background");
            Node("TitlePanel/Title");
            Button("TitlePanel/CloseButton");
            Image("Line");
            Image(Main + "HyperlinkPanel");
            Button(Main + "HyperlinkPanel/RemoveButton");

            Dropdown(Main + "Top/Font");
            Dropdown(Main + "Top/FontSize/DropdownInputNumberField/Dropdown");
            foreach (var name in new[] { "Bold", "Italic", "Underline", "Strike" })
                Toggle(Main + "Top/Group/" + name);
            foreach (var name in new[] { "TextColor/TextColor", "TextBgColor/TextBackgroundColor" })
            {
                Button(Main + "Top/" + name + "Setter");
                Button(Main + "Top/" + name + "Picker");
                Transition(Main + "Top/" + name + "Picker", Main + "Top/" + name + "Picker/Arrow");
            }
            foreach (var name in new[] { "Icon", "ArrowBorder", "ArrowBorder/Arrow", "List/Horizontal/Icon", "List/Vertical/Icon" })
                Transition(Main + "Top/TextDirection/" + name);
            Node(Main + "Top/TextDirection/List").SetActive(false);

            foreach (var name in new[] { "HorizontalAlign/LeftAlign", "HorizontalAlign/CenterAlign", "HorizontalAlign/RightAlign",
                "HorizontalAlign/JustifyAlign", "VerticalAlign/UpperAlign", "VerticalAlign/MiddleAlign", "VerticalAlign/LowerAlign",
                "SupMark", "SubMark", "Hyperlink" })
                Toggle(Main + "Buttom/" + name);
            foreach (var name in new[] { "Charspacing", "Rowspacing" })
            {
                Transition(Main + "Buttom/" + name + "/ArrowBorder");
                Transition(Main + "Buttom/" + name + "/ArrowBorder/Arrow");
                Template(Main + "Buttom/" + name);
            }

            var editor = _root.AddComponent<TextEditor>();
            var nodes = _root.GetComponentsInChildren<Transform>(true);
            foreach (TextEditor.ActionEnum action in System.Enum.GetValues(typeof(TextEditor.ActionEnum)))
            {
                var target = nodes.First(node => node.name == action.ToString());
                var layout = target.gameObject.AddComponent<LayoutElement>();
                layout.preferredWidth = action == TextEditor.ActionEnum.Font ? 120 : action == TextEditor.ActionEnum.FontSize ? 80 : 24;
                layout.preferredHeight = 24;
                editor.TextEditorItems.Add(new TextEditorItem { Target = target });
            }
            return _root;
        }

        // Finds or makes the node at the path under the root.
        private GameObject Node(string path)
        {
            var node = _root.transform;
            foreach (var step in path.Split('/'))
            {
                var child = node.Find(step);
                if (!child)
                {
                    child = new GameObject(step).transform;
                    child.parent = node;
                }
                node = child;
            }
            return node.gameObject;
        }

        private Image Image(string path)
        {
            return Node(path).GetComponent<Image>() ?? Node(path).AddComponent<Image>();
        }

        private void Button(string path)
        {
            Image(path);
            Node(path).AddComponent<Button>();
        }

        private void Transition(string path, string target = null)
        {
            Node(path).AddComponent<ImageTranstion>().Target = Image(target ?? path);
        }

        private void Dropdown(string path)
        {
            Image(path);
            Node(path).AddComponent<Selectable>();
            Transition(path + "/Arrow");
            Template(path);
        }

        private void Template(string path)
        {
            Image(path + "/Template/Viewport/Content/Item/Item Background");
            Image(path + "/Template/Viewport/Content/Item/Item Checkmark");
            Node(path + "/Template").SetActive(false);
        }

        // A toggle: its border, and a button with a check of a frame and an image.
        private void Toggle(string path)
        {
            Transition(path + "/Border");
            Button(path + "/Button");
            Image(path + "/Button/Check/Frame");
            Image(path + "/Button/Check/Image");
        }
    }

    // The asset name of each part of the editor's skin; each is by default the property's own name.
    public class TextEditorSkinDefine
    {
        public TextEditorSkinDefine()
        {
            foreach (var property in GetType().GetProperties())
                property.SetValue(this, property.Name);
        }

        public string Panel { get; set; }
        public string SpiltLine { get; set; }
        public string HyperlinkPanel { get; set; }
        public string DropdownNormal { get; set; }
        public string DropdownHighlight { get; set; }
        public string FontArrowNormal { get; set; }
        public string FontArrowHighlight { get; set; }
        public string FontArrowDisable { get; set; }
        public string SelectAreaNormal { get; set; }
        public string SelectAreaNormal_SMAL { get; set; }
        public string CloseNormal { get; set; }
        public string CloseHighlight { get; set; }
        public string CloseDisable { get; set; }
        public string HyperlinkRemoveNormal { get; set; }
        public string HyperlinkRemoveHighlight { get; set; }
        public string HyperlinkRemoveDisable { get; set; }
        public string BoldNormal { get; set; }
        public string BoldHighlight { get; set; }
        public string BoldDisable { get; set; }
        public string ItemPress { get; set; }
        public string ItalicNormal { get; set; }
        public string ItalicHighlight { get; set; }
        public string ItalicDisable { get; set; }
        public string UnderlineNormal { get; set; }
        public string UnderlineHighlight { get; set; }
        public string UnderlineDisable { get; set; }
        public string StrikeNormal { get; set; }
        public string StrikeHighlight { get; set; }
        public string StrikeDisable { get; set; }
        public string TextColorSetterNormal { get; set; }
        public string TextColorSetterHighlight { get; set; }
        public string TextColorSetterDisable { get; set; }
        public string TextBgColorSetterNormal { get; set; }
        public string TextBgColorSetterHighlight { get; set; }
        public string TextBgColorSetterDisable { get; set; }
        public string LeftAlignNormal { get; set; }
        public string LeftAlignHighlight { get; set; }
        public string LeftAlignDisable { get; set; }
        public string CenterAlignNormal { get; set; }
        public string CenterAlignHighlight { get; set; }
        public string CenterAlignDisable { get; set; }
        public string RightAlignNormal { get; set; }
        public string RightAlignHighlight { get; set; }
        public string RightAlignDisable { get; set; }
        public string JustifyAlignNormal { get; set; }
        public string JustifyAlignHighlight { get; set; }
        public string JustifyAlignDisable { get; set; }
        public string UpperAlignNormal { get; set; }
        public string UpperAlignHighlight { get; set; }
        public string UpperAlignDisable { get; set; }
        public string MiddleAlignNormal { get; set; }
        public string MiddleAlignHighlight { get; set; }
        public string MiddleAlignDisable { get; set; }
        public string LowerAlignNormal { get; set; }
        public string LowerAlignHighlight { get; set; }
        public string LowerAlignDisable { get; set; }
        public string SubMarkNormal { get; set; }
        public string SubMarkHighlight { get; set; }
        public string SubMarkDisable { get; set; }
        public string SupMarkNormal { get; set; }
        public string SupMarkHighlight { get; set; }
        public string SupMarkDisable { get; set; }
        public string HyperlinkNormal { get; set; }
        public string HyperlinkHighlight { get; set; }
        public string HyperlinkDisable { get; set; }
        public string ItemHighlight { get; set; }
        public string PickerArrowNormal { get; set; }
        public string PickerArrowHighlight { get; set; }
        public string PickerArrowDisable { get; set; }
        public string TextDirectionNormal { get; set; }
        public string TextDirectionHighlight { get; set; }
        public string TextDirectionDisable { get; set; }
        public string TextDirHorizontalNormal { get; set; }
        public string TextDirHorizontalHighlight { get; set; }
        public string TextDirVerticalNormal { get; set; }
        public string TextDirVerticalHighlight { get; set; }
    }
}
