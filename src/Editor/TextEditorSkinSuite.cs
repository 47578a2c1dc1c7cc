/*
 * Skins a text editor control by finding its child objects along fixed paths and registering a
 * child skin suite on each one. The child suites get their asset names from a
 * TextEditorSkinDefine. OnApply covers the background, the title close button, the top toolbar
 * (font dropdowns, style toggles, colour setters and pickers, text direction) and the bottom
 * toolbar (alignment, sub and superscript marks, spacing dropdowns, hyperlink). Repeated shapes go
 * to two helper methods and two nested suites. ImageTranstionControlSkinSuite turns a four-state
 * sprite definition into asset-sprite registrations on an ImageTranstionControl. Every child suite
 * created here gets this suite's DefaultIdentifier, so all of their lookups use one identifier.
 */
using UICommon._3dpControl;
using UnityEngine;
using Autofac;
using UnityEngine.UI;
using OwnBuilt.UI;
using UICommon._3dpControl.ControlTransition;

namespace TextEditorControl
{
    /// <summary>
    /// Registers this suite under SkinSuiteBase for TextEditorControl through the attribute. The
    /// class loads no sprites itself. Its OnApply only attaches child suites to named objects in
    /// the control's hierarchy, and those suites do the actual asset work.
    /// </summary>
    [RegisterAttribute(typeof(SkinSuiteBase), typeof(TextEditorControl))]
    public class TextEditorSkinSuite : SkinSuiteBase
    {
        /// <summary>
        /// Every child suite built in this file copies this identifier into its own
        /// DefaultIdentifier. ImageTranstionControlSkinSuite passes it on as
        /// AssetSprite.PackIdentifier. Overriding it therefore changes the identifier used by all
        /// nested registrations at once.
        /// </summary>
        public override string DefaultIdentifier { get; set; } = "9f6e0e40-6baf-4687-ab93-7e7b99d14c0b";

        /// <summary>
        /// Holds the asset names read by OnApply and by both helpers. It is created at
        /// construction, so reading it cannot hit null unless a caller assigns null. Many slots
        /// serve more than one state; for example, each Pressed state here reuses the matching
        /// Highlight name.
        /// </summary>
        public OwnBuilt.UI.TextEditor.TextEditorSkinDefine SkinDefine { get; set; } = new OwnBuilt.UI.TextEditor.TextEditorSkinDefine();

        /// <summary>
        /// OnApply sets this field before any lookup under EditorPanel/MainPanel. All later paths
        /// in OnApply, and the transforms passed to TextDirectionApply and DropdownApply, are
        /// resolved relative to it. Each call to OnApply overwrites it.
        /// </summary>
        private Transform _mainPanel = null;
        /// <summary>
        /// Each lookup chains .gameObject onto Transform.Find, and Find returns null for a missing
        /// path, so the prefab must contain every path named here or a NullReferenceException stops
        /// the apply partway through. Paths below MainPanel depend on _mainPanel being set first.
        /// The catch-all Border loop runs last, after all the specific registrations.
        /// </summary>
        protected override void OnApply(GameObject target)
        {
            // Background and Line each show one static image, so a UnityImageSkinSuite with a
            // single asset name is enough. The Line uses the SpiltLine slot, spelled as it is in
            // the skin define.
            RegisterAsSkin(target.transform.Find("Background").gameObject, new UnityImage.UnityImageSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                AssetName = SkinDefine.Panel
            });

            // The same single-image pattern as Background, using SkinDefine.SpiltLine as the asset
            // name.
            RegisterAsSkin(target.transform.Find("Line").gameObject, new UnityImage.UnityImageSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                AssetName = SkinDefine.SpiltLine
            });

             // Everything from here on, apart from the title close button, lives under
             // EditorPanel/MainPanel. Caching the transform spares each later lookup from
             // repeating that prefix.
             _mainPanel = target.transform.Find("EditorPanel/MainPanel");

            //超链接面板
            RegisterAsSkin(_mainPanel.Find("HyperlinkPanel").gameObject, new UnityImage.UnityImageSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                AssetName = SkinDefine.HyperlinkPanel
            });

            // This definition is built once and the same instance goes to both the font dropdown
            // and the font-size dropdown, so the two share every sprite. PanelBlockPressed reuses
            // the highlight name and PanelBlockDisabled reuses the normal background. Changing
            // this object after both registrations would affect both dropdowns.
            var fontDefine = new OwnBuilt.UI.DropDownSkinDefine
            {
                Background = SkinDefine.DropdownNormal,
                PanelBlockHightLight = SkinDefine.DropdownHighlight,
                PanelBlockPressed = SkinDefine.DropdownHighlight,
                PanelBlockDisabled = SkinDefine.DropdownNormal,
                DownLevelArrowNormal = SkinDefine.FontArrowNormal,
                DownLevelArrowHightLight = SkinDefine.FontArrowHighlight,
                DownLevelArrowDisable = SkinDefine.FontArrowDisable,
                SelectAreaNormal = SkinDefine.SelectAreaNormal,
                SelectAreaNormal_SMAL = SkinDefine.SelectAreaNormal_SMAL
            };
            // InternalDropDownLocalSkinSuite reads the UnityDropdown component on this object. The
            // Font object must therefore carry that component, or the ControlSelectable access
            // throws.
            RegisterAsSkin(_mainPanel.Find("Top/Font").gameObject, new InternalDropDownLocalSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                DropDownSkinDefine = fontDefine,
            });

            // The font-size dropdown sits deeper, inside DropdownInputNumberField, but it gets the
            // same suite type and the very same fontDefine object as the font dropdown.
            RegisterAsSkin(_mainPanel.Find("Top/FontSize/DropdownInputNumberField/Dropdown").gameObject, new InternalDropDownLocalSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                DropDownSkinDefine = fontDefine,
            });

            //关闭按钮
            RegisterAsSkin(target.transform.Find("TitlePanel/CloseButton").gameObject, new SimpleButton.SimpleButtonSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                ButtonSkinDefine = new OwnBuilt.UI.ButtonSkinDefine()
                {
                    Normal = SkinDefine.CloseNormal,
                    Highlight = SkinDefine.CloseHighlight,
                    Pressed = SkinDefine.CloseHighlight,
                    Disable = SkinDefine.CloseDisable
                }
            });

            //超链接移除按钮
            RegisterAsSkin(_mainPanel.Find("HyperlinkPanel/RemoveButton").gameObject, new SimpleButton.SimpleButtonSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                ButtonSkinDefine = new OwnBuilt.UI.ButtonSkinDefine()
                {
                    Normal = SkinDefine.HyperlinkRemoveNormal ,
                    Highlight = SkinDefine.HyperlinkRemoveHighlight,
                    Pressed = SkinDefine.HyperlinkRemoveHighlight,
                    Disable = SkinDefine.HyperlinkRemoveDisable
                }
            });
            
            //字体开关
            RegisterAsSkin(_mainPanel.Find("Top/Group/Bold").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.BoldNormal,
                Highlight = SkinDefine.BoldHighlight,
                Pressed = SkinDefine.BoldHighlight,
                Disable = SkinDefine.BoldDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.BoldHighlight
            });

            //斜体
            RegisterAsSkin(_mainPanel.Find("Top/Group/Italic").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.ItalicNormal,
                Highlight = SkinDefine.ItalicHighlight,
                Pressed = SkinDefine.ItalicHighlight,
                Disable = SkinDefine.ItalicDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.ItalicHighlight
            });

            //下划线
            RegisterAsSkin(_mainPanel.Find("Top/Group/Underline").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.UnderlineNormal,
                Highlight = SkinDefine.UnderlineHighlight,
                Pressed = SkinDefine.UnderlineHighlight,
                Disable = SkinDefine.UnderlineDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.UnderlineHighlight
            });

            //中划线
            RegisterAsSkin(_mainPanel.Find("Top/Group/Strike").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.StrikeNormal,
                Highlight = SkinDefine.StrikeHighlight,
                Pressed = SkinDefine.StrikeHighlight,
                Disable = SkinDefine.StrikeDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.StrikeHighlight
            });

            //字体颜色
            RegisterAsSkin(_mainPanel.Find("Top/TextColor/TextColorSetter").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.TextColorSetterNormal,
                Highlight = SkinDefine.TextColorSetterHighlight,
                Pressed = SkinDefine.TextColorSetterHighlight,
                Disable = SkinDefine.TextColorSetterDisable,
            });

            //字体背景颜色
            RegisterAsSkin(_mainPanel.Find("Top/TextBgColor/TextBackgroundColorSetter").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.TextBgColorSetterNormal,
                Highlight = SkinDefine.TextBgColorSetterHighlight,
                Pressed = SkinDefine.TextBgColorSetterHighlight,
                Disable = SkinDefine.TextBgColorSetterDisable
            });

            // Text direction goes through its own helper rather than a toggle suite. Its icons,
            // arrow and drop list all share child names such as Icon, so the helper has to tell
            // them apart by object identity. Among the Top toolbar registrations, only the
            // TextColor and TextBgColor setters above leave Frame and Image unset, so they reach
            // the toggle suite as null. That suite reads them only when the button has a Check
            // child.
            TextDirectionApply(_mainPanel.Find("Top/TextDirection"));

            //文字水平对齐左边
            RegisterAsSkin(_mainPanel.Find("Buttom/HorizontalAlign/LeftAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.LeftAlignNormal,
                Highlight = SkinDefine.LeftAlignHighlight,
                Pressed = SkinDefine.LeftAlignHighlight,
                Disable = SkinDefine.LeftAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.LeftAlignHighlight
            });

            //文字水平对齐中央
            RegisterAsSkin(_mainPanel.Find("Buttom/HorizontalAlign/CenterAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.CenterAlignNormal,
                Highlight = SkinDefine.CenterAlignHighlight,
                Pressed = SkinDefine.CenterAlignHighlight,
                Disable = SkinDefine.CenterAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.CenterAlignHighlight,
            });

            //文字水平对齐右边
            RegisterAsSkin(_mainPanel.Find("Buttom/HorizontalAlign/RightAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.RightAlignNormal,
                Highlight = SkinDefine.RightAlignHighlight,
                Pressed = SkinDefine.RightAlignHighlight,
                Disable = SkinDefine.RightAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.RightAlignHighlight,
            });

            //文字水平对齐两端
            RegisterAsSkin(_mainPanel.Find("Buttom/HorizontalAlign/JustifyAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.JustifyAlignNormal,
                Highlight = SkinDefine.JustifyAlignHighlight,
                Pressed = SkinDefine.JustifyAlignHighlight,
                Disable = SkinDefine.JustifyAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.JustifyAlignHighlight,
            });

            //文字垂直靠上
            RegisterAsSkin(_mainPanel.Find("Buttom/VerticalAlign/UpperAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.UpperAlignNormal,
                Highlight = SkinDefine.UpperAlignHighlight,
                Pressed = SkinDefine.UpperAlignHighlight,
                Disable = SkinDefine.UpperAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.UpperAlignHighlight
            });

            //文字垂直居中
            RegisterAsSkin(_mainPanel.Find("Buttom/VerticalAlign/MiddleAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.MiddleAlignNormal,
                Highlight = SkinDefine.MiddleAlignHighlight,
                Pressed = SkinDefine.MiddleAlignHighlight,
                Disable = SkinDefine.MiddleAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.MiddleAlignHighlight
            });

            //文字垂直靠下
            RegisterAsSkin(_mainPanel.Find("Buttom/VerticalAlign/LowerAlign").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.LowerAlignNormal,
                Highlight = SkinDefine.LowerAlignHighlight,
                Pressed = SkinDefine.LowerAlignHighlight,
                Disable = SkinDefine.LowerAlignDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.LowerAlignHighlight
            });

            //下标
            RegisterAsSkin(_mainPanel.Find("Buttom/SubMark").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.SubMarkNormal,
                Highlight = SkinDefine.SubMarkHighlight,
                Pressed = SkinDefine.SubMarkHighlight,
                Disable = SkinDefine.SubMarkDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.SubMarkHighlight
            });

            //上标
            RegisterAsSkin(_mainPanel.Find("Buttom/SupMark").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.SupMarkNormal,
                Highlight = SkinDefine.SupMarkHighlight,
                Pressed = SkinDefine.SupMarkHighlight,
                Disable = SkinDefine.SupMarkDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.SupMarkHighlight
            });

            // Both spacing controls have the same structure, so one helper skins them.
            // DropdownApply uses SkinDefine directly rather than the shared fontDefine, so these
            // dropdowns take their arrow sprites from the picker slots instead of the font arrow
            // slots.
            DropdownApply(_mainPanel.Find("Buttom/Charspacing"));
            // This uses the same helper as Charspacing. If either spacing control lacks a Template
            // item, only that control's list styling is skipped; the arrow registrations done
            // before that check still apply.
            DropdownApply(_mainPanel.Find("Buttom/Rowspacing"));

            //超链接
            RegisterAsSkin(_mainPanel.Find("Buttom/Hyperlink").gameObject, new InternalTextEditorToggleItemSkinSuit()
            {
                DefaultIdentifier = DefaultIdentifier,
                Normal = SkinDefine.HyperlinkNormal,
                Highlight = SkinDefine.HyperlinkHighlight,
                Pressed = SkinDefine.HyperlinkHighlight,
                Disable = SkinDefine.HyperlinkDisable,
                Frame = SkinDefine.ItemPress,
                Image = SkinDefine.HyperlinkHighlight
            });
            //字体颜色picker
            var fontColorPickerGameobject = _mainPanel.Find("Top/TextColor/TextColorPicker").gameObject;
            // The colour picker is registered twice: here as a button, and again below through its
            // ImageTranstion target for the arrow sprite. Only the Highlight and Pressed states
            // name shared item sprites here.
            RegisterAsSkin(fontColorPickerGameobject, new SimpleButton.SimpleButtonSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                ButtonSkinDefine = new OwnBuilt.UI.ButtonSkinDefine()
                {
                    Normal = string.Empty,
                    Highlight = SkinDefine.ItemHighlight,
                    Pressed = SkinDefine.ItemPress,
                    Disable = string.Empty
                }
            });

            //字体背景色picker
            var fontBgColorPickerGameObject = _mainPanel.Find("Top/TextBgColor/TextBackgroundColorPicker").gameObject;
            // The background-colour picker mirrors the text-colour picker: first a button
            // registration, then an arrow registration on its ImageTranstion target.
            RegisterAsSkin(fontBgColorPickerGameObject, new SimpleButton.SimpleButtonSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                ButtonSkinDefine = new OwnBuilt.UI.ButtonSkinDefine()
                {
                    Normal = string.Empty,
                    Highlight = SkinDefine.ItemHighlight,
                    Pressed = SkinDefine.ItemPress,
                    Disable = string.Empty
                }
            });

            // Both picker arrows share this one definition object. The spacing-dropdown arrow and
            // the text-direction arrow build their own definitions from the same four PickerArrow
            // slots.
            var colorPickerSkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
            {
                Normal = SkinDefine.PickerArrowNormal,
                Highlight = SkinDefine.PickerArrowHighlight,
                Pressed = SkinDefine.PickerArrowHighlight,
                Disable = SkinDefine.PickerArrowDisable
            };
            // GetComponent returns null when the picker has no ImageTranstion, and reading Target
            // would then throw. The arrow is skinned through the component's Target, not through
            // the picker object itself, so the sprite lands on whatever object that component
            // points to.
            RegisterAsSkin(fontColorPickerGameobject.GetComponent<ImageTranstion>().Target.gameObject, new ImageTranstionControlSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                SkinDefine = colorPickerSkinDefine
            });
            // The same shared colorPickerSkinDefine is used here as for the text-colour picker, so
            // both arrows change together.
            RegisterAsSkin(fontBgColorPickerGameObject.GetComponent<ImageTranstion>().Target.gameObject, new ImageTranstionControlSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                SkinDefine = colorPickerSkinDefine
            });
            // Passing true includes inactive children, so Border objects in hidden panels such as
            // the hyperlink panel are also skinned. The scan covers everything under MainPanel,
            // including objects that earlier steps already registered.
            var imageTranstions = _mainPanel.GetComponentsInChildren<ImageTranstion>(true);
            foreach (var imageTranstion in imageTranstions)
            {
                // The truth test uses Unity's object check, which also catches a destroyed target.
                // Matching is by name alone, so any ImageTranstion target called Border anywhere
                // under MainPanel qualifies.
                if (imageTranstion.Target && imageTranstion.Target.name == "Border")
                {
                    // Only Highlight and Pressed are set, so Normal and Disable keep the values of
                    // a freshly constructed ImageTranstionSkinDefine.
                    RegisterAsSkin(imageTranstion.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine
                        {
                            Highlight = SkinDefine.ItemHighlight,
                            Pressed = SkinDefine.ItemPress
                        }
                    });   
                }
            }
        }
        /// <summary>
        /// Skins one spacing dropdown. First it walks its ImageTranstion components and picks the
        /// targets named ArrowBorder or Arrow. Then it styles the first item of the template list,
        /// if one exists. Each call resolves only the paths under the target it is given.
        /// </summary>
        private void DropdownApply(Transform target)
        {
            // Without the includeInactive argument, only active components are returned. An arrow
            // whose object is inactive when the skin is applied is left unskinned, unlike the
            // Border scan in OnApply.
            var its = target.GetComponentsInChildren<ImageTranstion>();
            foreach (var it in its)
            {
                // Skips components whose Target is unassigned or destroyed, so that reading name
                // cannot throw.
                if (!it.Target)
                {
                    continue;
                }
                // ArrowBorder gets only hover and press frames from the shared item sprites,
                // matching the Border handling in OnApply.
                if (it.Target.name == "ArrowBorder")
                {
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Highlight = SkinDefine.ItemHighlight,
                            Pressed = SkinDefine.ItemPress
                        }
                    });
                }
                else if (it.Target.name == "Arrow")
                {
                    // The arrow glyph takes all four picker-arrow states, the same set as the
                    // colour picker arrows, but as a new definition object per call.
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Normal = SkinDefine.PickerArrowNormal,
                            Highlight = SkinDefine.PickerArrowHighlight,
                            Pressed = SkinDefine.PickerArrowHighlight,
                            Disable = SkinDefine.PickerArrowDisable
                        }
                    });
                }
            }
            // This path is the template list item that the dropdown copies for each option.
            var item = target.Find("Template/Viewport/Content/Item");
            // A missing template ends the method quietly. The arrow registrations above have
            // already been made by then.
            if (item == null) return;
            // When Template/Viewport/Content/Item exists, both Item Background and Item Checkmark
            // must exist under it, or .gameObject on the null Find result throws.
            RegisterAsSkin(item.Find("Item Background").gameObject,
                new UnityImage.UnityImageSkinSuite
                {
                    DefaultIdentifier = DefaultIdentifier,
                    AssetName = SkinDefine.SelectAreaNormal
                });
            // The checkmark uses the small selection-area sprite, the same pairing
            // InternalDropDownLocalSkinSuite uses for its own template item.
            RegisterAsSkin(item.Find("Item Checkmark").gameObject, new UnityImage.UnityImageSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                AssetName = SkinDefine.SelectAreaNormal_SMAL
            });
        }
        /// <summary>
        /// Skins the text-direction control: its status icon, its drop arrow with the border around
        /// it, and the two option icons in its list. The five reference objects are resolved before
        /// the loop, so every path must exist even if no ImageTranstion points at it.
        /// </summary>
        private void TextDirectionApply(Transform target)
        {
            // Passing true includes inactive components, which matters because the List options
            // are likely hidden until the list opens.
            var its = target.GetComponentsInChildren<ImageTranstion>(true);
            // Three different objects are named Icon here (this one, List/Horizontal/Icon and
            // List/Vertical/Icon). That is why the loop below compares GameObject references
            // instead of names.
            var statusIcon = target.Find("Icon").gameObject;
            // ArrowBorder is looked up directly under the target, and the next line looks up Arrow
            // beneath it. Both become identity keys for the loop.
            var dropBorder = target.Find("ArrowBorder").gameObject;
            var dropArrow = target.Find("ArrowBorder/Arrow").gameObject;
            // Each list option holds its own Icon. Resolving the full path pins down exactly which
            // object each branch means.
            var dropHorizontalIcon = target.Find("List/Horizontal/Icon").gameObject;
            var dropVerticalIcon = target.Find("List/Vertical/Icon").gameObject;

            // Each ImageTranstion gets at most one registration, chosen by which resolved object
            // its Target is. Targets that match none of the five objects are ignored.
            foreach (var it in its)
            {
                // Skips components with no live Target before its gameObject is compared.
                if (!it.Target)
                {
                    continue;
                }
                // The main icon shows the current direction and takes the four TextDirection
                // sprites.
                if (it.Target.gameObject == statusIcon)
                {
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Normal = SkinDefine.TextDirectionNormal,
                            Highlight = SkinDefine.TextDirectionHighlight,
                            Pressed = SkinDefine.TextDirectionHighlight,
                            Disable = SkinDefine.TextDirectionDisable
                        }
                    });
                }
                else if (it.Target.gameObject == dropBorder)
                {
                    // The border around the drop arrow gets only hover and press frames, as
                    // ArrowBorder does in DropdownApply.
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Highlight = SkinDefine.ItemHighlight,
                            Pressed = SkinDefine.ItemPress
                        }
                    });
                }
                else if (it.Target.gameObject == dropArrow)
                {
                    // The drop arrow uses the same four picker-arrow sprites as the colour pickers
                    // and spacing dropdowns.
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Normal = SkinDefine.PickerArrowNormal,
                            Highlight = SkinDefine.PickerArrowHighlight,
                            Pressed = SkinDefine.PickerArrowHighlight,
                            Disable = SkinDefine.PickerArrowDisable
                        }
                    });
                }
                else if (it.Target.gameObject == dropHorizontalIcon)
                {
                    // There is no horizontal disabled slot, so Disable reuses
                    // TextDirHorizontalNormal.
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Normal = SkinDefine.TextDirHorizontalNormal,
                            Highlight = SkinDefine.TextDirHorizontalHighlight,
                            Pressed = SkinDefine.TextDirHorizontalHighlight,
                            Disable = SkinDefine.TextDirHorizontalNormal
                        }
                    });
                }
                else if (it.Target.gameObject == dropVerticalIcon)
                {
                    // The vertical option likewise reuses TextDirVerticalNormal for its Disable
                    // state.
                    RegisterAsSkin(it.Target.gameObject, new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Normal = SkinDefine.TextDirVerticalNormal,
                            Highlight = SkinDefine.TextDirVerticalHighlight,
                            Pressed = SkinDefine.TextDirVerticalHighlight,
                            Disable = SkinDefine.TextDirVerticalNormal
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Skins a toggle-like toolbar item. The button gets four state sprites, and an optional
        /// Check child gets a frame and an image. Callers pass plain asset names rather than a
        /// define object.
        /// </summary>
        internal class InternalTextEditorToggleItemSkinSuit : UICommon._3dpControl.SkinSuiteBase
        {
            public override string DefaultIdentifier { get; set; }

            /// <summary>
            /// Asset name for the button's normal state. It is read only when OnApply builds the
            /// ButtonSkinDefine.
            /// </summary>
            public string Normal { get; set; }

            public string Highlight { get; set; }

            public string Pressed { get; set; }

            public string Disable { get; set; }

            /// <summary>
            /// Used only when the button has a Check child. Every caller in this file that sets it
            /// passes SkinDefine.ItemPress.
            /// </summary>
            public string Frame { get; set; }

            /// <summary>
            /// Also used only under Check. Callers that set it pass the same name as Highlight, so
            /// the checked glyph matches the hover glyph.
            /// </summary>
            public string Image { get; set; }
            /// <summary>
            /// Registers the button states first, then returns early if there is no Check child.
            /// Frame and Image are never read for items without a Check child, so leaving them null
            /// is harmless there.
            /// </summary>
            protected override void OnApply(GameObject target)
            {
                // The button may sit on target itself or on a descendant. If none is found, btn is
                // null and the next line throws.
                var btn = target.GetComponentInChildren<Button>();
                RegisterAsSkin(btn.gameObject, new SimpleButton.SimpleButtonSkinSuite()
                {
                    DefaultIdentifier = DefaultIdentifier,
                    ButtonSkinDefine = new OwnBuilt.UI.ButtonSkinDefine()
                    {
                        Normal = Normal,
                        Highlight = Highlight,
                        Pressed = Pressed,
                        Disable = Disable
                    }
                }
                );
                // Check, Frame and Image are all resolved relative to the button, not to target.
                var check = btn.transform.Find("Check");
                // Stops after the button registration when there is no Check child.
                if (!check) return;
                // Once Check exists, Check/Frame and Check/Image must both exist as well, or the
                // following .gameObject access throws.
                var frame = btn.transform.Find("Check/Frame");
                RegisterAsSkin(frame.gameObject, new UnityImage.UnityImageSkinSuite
                {
                    DefaultIdentifier = DefaultIdentifier,
                    AssetName = Frame
                });
                var image = btn.transform.Find("Check/Image");
                // Image is registered after Frame. Each one is a single static sprite, with no
                // state transitions.
                RegisterAsSkin(image.gameObject, new UnityImage.UnityImageSkinSuite
                {
                    DefaultIdentifier = DefaultIdentifier,
                    AssetName = Image
                });
            }
        }

        /// <summary>
        /// Skins a dropdown from a DropDownSkinDefine. It sets the background image, the selectable
        /// state transitions, the arrow states and, when present, the template item's background
        /// and checkmark.
        /// </summary>
        internal class InternalDropDownLocalSkinSuite : UICommon._3dpControl.SkinSuiteBase
        {
            public override string DefaultIdentifier { get; set; }

            /// <summary>
            /// Created at construction so the default is non-null. OnApply in the outer suite
            /// replaces it with the shared fontDefine.
            /// </summary>
            public OwnBuilt.UI.DropDownSkinDefine DropDownSkinDefine { get; set; } = new OwnBuilt.UI.DropDownSkinDefine();

            /// <summary>
            /// Two suites are registered on target itself, one after the other: the static
            /// background image first, then the selectable transitions.
            /// </summary>
            protected override void OnApply(GameObject target)
            {
                RegisterAsSkin(target, new UnityImage.UnityImageSkinSuite
                {
                    DefaultIdentifier = DefaultIdentifier,
                    AssetName = DropDownSkinDefine.Background
                });

                // target must carry a UnityDropdown component, or reading ControlSelectable
                // throws. No Normal value is given here, because the normal look comes from the
                // Background image registered just above.
                RegisterAsSkin(target, new SelectableSkinSuite(target.GetComponent<UnityDropdown.UnityDropdown>().ControlSelectable)
                {
                    DefaultIdentifier = DefaultIdentifier,
                    Highlight = DropDownSkinDefine.PanelBlockHightLight,
                    Pressed = DropDownSkinDefine.PanelBlockPressed,
                    Disable = DropDownSkinDefine.PanelBlockDisabled
                });

                // GetComponentInChildren returns the first active ImageTranstion found on target
                // or below it. The arrow it points to must be that first component, and a missing
                // one makes this line throw.
                RegisterAsSkin(target.GetComponentInChildren<ImageTranstion>().Target.gameObject,
                    new ImageTranstionControlSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine()
                        {
                            Normal = DropDownSkinDefine.DownLevelArrowNormal,
                            Highlight = DropDownSkinDefine.DownLevelArrowHightLight,
                            Pressed = DropDownSkinDefine.DownLevelArrowHightLight,
                            Disable = DropDownSkinDefine.DownLevelArrowDisable
                        }
                    });
                //应用模板中的Item皮肤
                var item = target.transform.Find("Template/Viewport/Content/Item");
                // Without a template item the method stops here, after the background, selectable
                // and arrow registrations.
                if (item == null) return;
                // When the item exists, Item Background and Item Checkmark must both exist under
                // it.
                RegisterAsSkin(item.Find("Item Background").gameObject,
                    new UnityImage.UnityImageSkinSuite
                    {
                        DefaultIdentifier = DefaultIdentifier,
                        AssetName = DropDownSkinDefine.SelectAreaNormal
                    });
                // The checkmark takes the small selection-area sprite, paired with the normal
                // selection area used for the background.
                RegisterAsSkin(item.Find("Item Checkmark").gameObject, new UnityImage.UnityImageSkinSuite
                {
                    DefaultIdentifier = DefaultIdentifier,
                    AssetName = DropDownSkinDefine.SelectAreaNormal_SMAL
                });
            }
        }
    }

    /// <summary>
    /// Turns a four-state ImageTranstionSkinDefine into four AssetSprite registrations on the
    /// AssetSpriteFourBlock of the target's ImageTranstionControl. Every other part of this file
    /// reaches ImageTranstion visuals through this class.
    /// </summary>
    internal class ImageTranstionControlSkinSuite : SkinSuiteBase
    {
        public override string DefaultIdentifier { get; set; }

        /// <summary>
        /// Created at construction so unset states are read from a default object rather than from
        /// null. Callers that set only Highlight and Pressed leave Normal and Disable at those
        /// defaults.
        /// </summary>
        public OwnBuilt.UI.Skin.ImageTranstionSkinDefine SkinDefine = new OwnBuilt.UI.Skin.ImageTranstionSkinDefine();

        /// <summary>
        /// Validates its inputs first, then registers four sprites in the order normal, highlight,
        /// pressed, disable. Each one is keyed by a property-name string on the same block.
        /// </summary>
        protected override void OnApply(GameObject target)
        {
            // Unity's overloaded == also treats a destroyed object as null, so a destroyed target
            // is rejected here too.
            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }
            // The target must carry ImageTranstionControl itself; children are not searched.
            var ctrl = target.GetComponent<ImageTranstionControl>();
            if (ctrl == null)
            {
                // A missing component is reported as ArgumentNullException, with the component
                // type name passed as the parameter name.
                throw new System.ArgumentNullException("ImageTranstionControl");
            }

            // Every sprite uses DefaultIdentifier as its PackIdentifier and the GroupSprite
            // category. Only Asset changes between the four calls, along with the name string that
            // picks the state slot.
            RegisterAsSkin(
                ctrl.AssetSpriteFourBlock,
                "AssetNormalSprite",
                new NAssetsDatabase.AssetSprite
                {
                    PackIdentifier = DefaultIdentifier,
                    Asset = SkinDefine.Normal,
                    Category = NAssetsDatabase.Category.GroupSprite
                });
            //高亮
            RegisterAsSkin(
                ctrl.AssetSpriteFourBlock,
                "AssetHighlightSprite",
                new NAssetsDatabase.AssetSprite
                {
                    PackIdentifier = DefaultIdentifier,
                    Asset = SkinDefine.Highlight,
                    Category = NAssetsDatabase.Category.GroupSprite
                });
            //按下
            RegisterAsSkin(
                ctrl.AssetSpriteFourBlock,
                "AssetPressedSprite",
                new NAssetsDatabase.AssetSprite
                {
                    PackIdentifier = DefaultIdentifier,
                    Asset = SkinDefine.Pressed,
                    Category = NAssetsDatabase.Category.GroupSprite
                });
            //不可用
            RegisterAsSkin(
                ctrl.AssetSpriteFourBlock,
                "AssetDisableSprite",
                new NAssetsDatabase.AssetSprite
                {
                    PackIdentifier = DefaultIdentifier,
                    Asset = SkinDefine.Disable,
                    Category = NAssetsDatabase.Category.GroupSprite
                });
        }
    }
}
