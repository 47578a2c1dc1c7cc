/*
 * Factory registered under key "TextEditorControl" that either builds a new text-editor GameObject
 * or takes an existing one. It adds a TextEditorControl and binds fixed child paths to typed
 * sub-controls. Create asks TextEditorCreator for the object and then calls Mount. Mount adds the
 * control first and then fills its properties through MountControl. The static helpers resolve the
 * factory for each control type from the dependency container, keyed by type name, and let that
 * factory mount the child. Every path is hard-wired, so the hierarchy names must match them
 * exactly.
 */
using System.IO;
using UnityEngine;
using UnityDropdown;
using UnityImage;
using UnityText;
using Common._3dpControl;
using Newtonsoft.Json.Linq;
using UICommon;
using UICommon._3dpControl;
using Tomato.Exceptions;
using Tomato;
using OwnBuilt.UI.TextEditor;
using Common;
using Autofac;
using SimpleButton;

namespace TextEditorControl
{
    [Register(typeof(IControlFactory), "TextEditorControl")]
    public class TextEditorFactory : IControlFactory
    {
        public IControl Create()
        {
            OwnBuilt.UI.TextEditor.TextEditorCreator creator = new OwnBuilt.UI.TextEditor.TextEditorCreator();
            var theTarget = creator.Create();//获取目标游戏对象
            return Mount(theTarget);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            // The TextEditorControl is added before the children are mounted, so its OnAwake
            // attaches item and transition controls first.
            var textEditorCtrl = controlTemplate.AddComponentAndInitialize<TextEditorControl>();
            MountControl(textEditorCtrl, controlTemplate.transform);
            return textEditorCtrl;
        }

        private void MountControl(TextEditorControl ctrl, Transform transform)
        {
            // Transform.Find returns null for a missing path, and the helpers then fail on
            // controlTemplate.gameObject, so every path listed here must exist.
            ctrl.Panel = MountImage(transform.Find("Background"));
            ctrl.Title = MountText(transform.Find("TitlePanel/Title"));
            ctrl.Line = MountImage(transform.Find("Line"));
            ctrl.CloseButton = MountSimpleButton(transform.Find("TitlePanel/CloseButton"));

            // All paths below this point are relative to EditorPanel/MainPanel rather than the
            // root.
            var mainpanel = transform.Find("EditorPanel/MainPanel");
            ctrl.HyperlinkPanel = MountImage(mainpanel.Find("HyperlinkPanel"));
            ctrl.HyperlinkRemoveButton = MountSimpleButton(mainpanel.Find("HyperlinkPanel/RemoveButton"));

            ctrl.FontDropdown = MountDropdown(mainpanel.Find("Top/Font"));
            ctrl.FontSizeDropdown = MountDropdown(mainpanel.Find("Top/FontSize/DropdownInputNumberField/Dropdown"));

            // Each toggle is mounted on the first Button found on the named node or its children.
            // TextEditorToggleItemControl then looks for a "Check" child under that button.
            ctrl.Bold = MountTextEditorToggleItemControl(mainpanel.Find("Top/Group/Bold").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.Italic = MountTextEditorToggleItemControl(mainpanel.Find("Top/Group/Italic").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.Underline = MountTextEditorToggleItemControl(mainpanel.Find("Top/Group/Underline").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.Strike = MountTextEditorToggleItemControl(mainpanel.Find("Top/Group/Strike").GetComponentInChildren<UnityEngine.UI.Button>().transform);

            // The color setters and pickers mount a SimpleButton on the inner Button's transform
            // in the same way.
            ctrl.TextColorSetter = MountSimpleButton(mainpanel.Find("Top/TextColor/TextColorSetter").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.TextColorPicker = MountSimpleButton(mainpanel.Find("Top/TextColor/TextColorPicker").GetComponentInChildren<UnityEngine.UI.Button>().transform);

            ctrl.TextBgColorSetter = MountSimpleButton(mainpanel.Find("Top/TextBgColor/TextBackgroundColorSetter").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.TextBgColorPicker = MountSimpleButton(mainpanel.Find("Top/TextBgColor/TextBackgroundColorPicker").GetComponentInChildren<UnityEngine.UI.Button>().transform);

            // The bottom-row paths use the node name "Buttom" exactly as written in the hierarchy.
            ctrl.LeftAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/HorizontalAlign/LeftAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.CenterAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/HorizontalAlign/CenterAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.RightAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/HorizontalAlign/RightAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.JustifyAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/HorizontalAlign/JustifyAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);

            ctrl.UpperAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/VerticalAlign/UpperAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.MiddleAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/VerticalAlign/MiddleAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.LowerAlign = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/VerticalAlign/LowerAlign").GetComponentInChildren<UnityEngine.UI.Button>().transform);

            ctrl.SupMark = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/SupMark").GetComponentInChildren<UnityEngine.UI.Button>().transform);
            ctrl.SubMark = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/SubMark").GetComponentInChildren<UnityEngine.UI.Button>().transform);

            ctrl.Hyperlink = MountTextEditorToggleItemControl(mainpanel.Find("Buttom/Hyperlink").GetComponentInChildren<UnityEngine.UI.Button>().transform);
        }

        public static UnityText.UnityText MountText(Transform controlTemplate)
        {
            return MountControl<UnityText.UnityText>(controlTemplate);
        }

        public static UnityImage.UnityImage MountImage(Transform controlTemplate)
        {
            return MountControl<UnityImage.UnityImage>(controlTemplate);
        }

        public static SimpleButton.SimpleButton MountSimpleButton(Transform controlTemplate)
        {
            return MountControl<SimpleButton.SimpleButton>(controlTemplate);
        }

        /// <summary>
        /// Unlike the other helpers, this one adds the component directly instead of resolving a
        /// factory.
        /// </summary>
        public static TextEditorToggleItemControl MountTextEditorToggleItemControl(Transform controlTemplate)
        {
            return controlTemplate.gameObject.AddComponentAndInitialize<TextEditorToggleItemControl>();
        }

        public static UnityDropdown.UnityDropdown MountDropdown(Transform controlTemplate)
        {
            return MountControl<UnityDropdown.UnityDropdown>(controlTemplate);
        }

        /// <summary>
        /// Uses the short type name as the key. For example,
        /// MountControl&lt;UnityImage.UnityImage&gt; resolves the factory registered as
        /// "UnityImage".
        /// </summary>
        public static T MountControl<T>(Transform controlTemplate) where T : Control
        {
            var controlFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>(typeof(T).Name);

            if (controlFactory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }

            // The as cast yields null when the resolved factory mounts a control that is not a T.
            return controlFactory.Mount(controlTemplate.gameObject) as T;
        }
    }

}
