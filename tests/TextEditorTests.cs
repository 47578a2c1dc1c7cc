// Tests of the plug-in through the host's path: the container, the keyed factory and skin, the control.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using NAssetsDatabase;
using Newtonsoft.Json.Linq;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using TextEditor = OwnBuilt.UI.TextEditor.TextEditor;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextEditorControl.Tests
{
    /// <summary>
    /// Each test gets a fresh container and makes its own controls through the keyed factory, so no
    /// test depends on another's state. The container is static, which is why the assembly
    /// attribute above turns off parallel runs.
    /// </summary>
    public class TextEditorTests
    {
        /// <summary>
        /// The same prefix that TextEditorCreator uses for every toolbar node, so the paths below
        /// match the nodes it builds.
        /// </summary>
        private const string Main = "EditorPanel/MainPanel/";
        /// <summary>
        /// Everything written to the console while the plug-in loaded, including what its module
        /// printed when it was initialized.
        /// </summary>
        private readonly string _output;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// DependencyInjection.Load rebuilds the container and initializes each [Module] that is
        /// not OnDemand. The console is redirected only around that call, so the module's message
        /// lands in _output and nothing printed later is caught.
        /// </summary>
        public TextEditorTests()
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            DependencyInjection.Load(typeof(TextEditorControl).Assembly, typeof(UnityImage.UnityImage).Assembly);
            Console.SetOut(console);
            _output = output.ToString();
        }

        /// <summary>
        /// Resolves the factory under the control's string key. When skinned is true, it also
        /// applies the skin suite, which is registered under the control's Type and not under a
        /// string.
        /// </summary>
        private static TextEditorControl Create(bool skinned = false)
        {
            var control = (TextEditorControl)DependencyInjection.Container.ResolveKeyed<IControlFactory>("TextEditorControl").Create();
            if (skinned)
                DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(TextEditorControl)).Apply(control.gameObject);
            return control;
        }

        /// <summary>
        /// Transform.Find takes a slash-separated path relative to the control's root and gives
        /// null when no node matches, so a wrong path fails later with a NullReferenceException.
        /// </summary>
        private static Transform Node(Control control, string path)
        {
            return control.transform.Find(path);
        }

        /// <summary>
        /// The sprite name is null when the image has no sprite. AssetSprite.Load names each sprite
        /// after its asset, so this name is the asset the skin or the load chose.
        /// </summary>
        private static string SpriteOf(Control control, string path)
        {
            return Node(control, path).GetComponent<Image>().sprite?.name;
        }

        /// <summary>
        /// The transition control on the font dropdown's arrow. Its block serves as the example of
        /// a transition's four sprites.
        /// </summary>
        private static ImageTranstionControl FontArrow(Control control)
        {
            return Node(control, Main + "Top/Font/Arrow").GetComponent<ImageTranstionControl>();
        }

        /// <summary>
        /// The plug-in registers its factory, catalog info and control under "TextEditorControl",
        /// and its skin under the control's Type. SimpleButton's factory comes from the second
        /// assembly passed to Load.
        /// </summary>
        [Fact]
        public void LoadingRegistersThePlugInAndRunsItsModule()
        {
            var container = DependencyInjection.Container;
            Assert.Contains("Module <TextEditor> Initialize", _output);
            Assert.True(container.IsRegisteredWithKey<IControlFactory>("TextEditorControl"));
            Assert.True(container.IsRegisteredWithKey<IControlInfo>("TextEditorControl"));
            Assert.True(container.IsRegisteredWithKey<IControl>("TextEditorControl"));
            Assert.True(container.IsRegisteredWithKey<SkinSuiteBase>(typeof(TextEditorControl)));
            Assert.True(container.IsRegisteredWithKey<IControlFactory>("SimpleButton"));
        }

        /// <summary>
        /// The catalog name and the tooltip are the same string. The thumbnail's name equals the
        /// type because ResourceLoader's placeholder texture is named after it.
        /// </summary>
        [Fact]
        public void CatalogEntryNamesTheEditor()
        {
            var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("TextEditorControl");
            var catalog = info.GetType().GetCustomAttribute<ControlCatalogAttribute>();
            Assert.Equal(("文本编辑器", "文本编辑器", "TextEditorControl"), (info.ControlName, info.Tooltip, info.Type));
            Assert.Equal("TextEditorControl", info.ThumbnailTexture.name);
            Assert.Equal(ControlCatalogAttribute.CatalogType.UIControl, catalog.Type);
            Assert.Equal(ControlCatalogAttribute.ControlType.Group, catalog.controlType);
        }

        /// <summary>
        /// Each member control sits on the node that TextEditorCreator made at that path. For a
        /// toggle such as Bold, the member is mounted on its inner Button node, with Frame and
        /// Image under Check. A transition control records its node's name and full path, and its
        /// image is the one at that path. It exists even under TextDirection/List, which the
        /// creator deactivates.
        /// </summary>
        [Fact]
        public void CreateMountsEachMemberOnItsNode()
        {
            var control = Create();
            Assert.Same(Node(control, "Background"), control.Panel.transform);
            Assert.Same(Node(control, "TitlePanel/Title"), control.Title.transform);
            Assert.Same(Node(control, "TitlePanel/CloseButton"), control.CloseButton.transform);
            Assert.Same(Node(control, Main + "HyperlinkPanel/RemoveButton"), control.HyperlinkRemoveButton.transform);
            Assert.Same(Node(control, Main + "Top/FontSize/DropdownInputNumberField/Dropdown"), control.FontSizeDropdown.transform);
            Assert.Same(Node(control, Main + "Top/TextBgColor/TextBackgroundColorPicker"), control.TextBgColorPicker.transform);
            Assert.Same(Node(control, Main + "Buttom/VerticalAlign/LowerAlign/Button"), control.LowerAlign.transform);
            Assert.Same(control.Bold.gameObject, control.Bold.Button.gameObject);
            Assert.Same(control.Bold.transform.Find("Check/Frame"), control.Bold.Frame.transform);
            Assert.Same(control.Hyperlink.transform.Find("Check/Image"), control.Hyperlink.Image.transform);

            Assert.All(control.GetComponent<TextEditor>().TextEditorItems, item => Assert.True(item.Target.GetComponent<TextEditorItemControl>()));
            var arrow = FontArrow(control);
            Assert.Equal("Arrow", arrow.Name);
            Assert.Equal(Main + "Top/Font/Arrow", arrow.Path);
            Assert.Same(arrow.ImageTranstion.Target.transform, control.transform.Find(arrow.Path));
            Assert.True(Node(control, Main + "Top/TextDirection/List/Vertical/Icon").GetComponent<ImageTranstionControl>());
        }

        /// <summary>
        /// SetItemEnable on the control reaches both the node's activeSelf and the item control's
        /// Enable. A size set through the item control is written to the node's LayoutElement.
        /// Setting Interactable to false reaches the Bold toggle's Button.
        /// </summary>
        [Fact]
        public void ItemsShowHideSizeAndLock()
        {
            var control = Create();
            var bold = Node(control, Main + "Top/Group/Bold");
            var fontSize = Node(control, Main + "Top/FontSize").GetComponent<TextEditorItemControl>();

            control.SetItemEnable(TextEditor.ActionEnum.Bold, false);
            control.SetItemSize(TextEditor.ActionEnum.FontSize, new Vector2(100, 30));
            Assert.False(bold.gameObject.activeSelf);
            Assert.False(bold.GetComponent<TextEditorItemControl>().Enable);
            Assert.Equal(new Vector2(100, 30), fontSize.Size);

            fontSize.Size = new Vector2(90, 20);
            Assert.Equal(90, fontSize.GetComponent<LayoutElement>().preferredWidth);

            control.Interactable = false;
            Assert.False(control.Bold.GetComponent<Button>().interactable);
        }

        /// <summary>
        /// AssetSprite.Load names each sprite after its asset, and TextEditorSkinDefine defaults
        /// each asset to its property's name. So each expected string names the skin entry that
        /// feeds that node. The close button's pressed sprite uses CloseHighlight. A toggle's check
        /// frame uses ItemPress and its image uses the toggle's Highlight asset. Both picker arrows
        /// and both spacing arrows share PickerArrowNormal, and Charspacing's checkmark uses
        /// SelectAreaNormal_SMAL.
        /// </summary>
        [Fact]
        public void SkinGivesEachPartItsAsset()
        {
            var control = Create(true);
            Assert.Equal("Panel", SpriteOf(control, "Background"));
            Assert.Equal("CloseNormal", SpriteOf(control, "TitlePanel/CloseButton"));
            Assert.Equal("CloseHighlight", control.CloseButton.GetComponent<Button>().spriteState.pressedSprite.name);

            Assert.Equal("DropdownNormal", SpriteOf(control, Main + "Top/Font"));
            Assert.Equal("DropdownHighlight", control.FontDropdown.ControlSelectable.spriteState.highlightedSprite.name);
            Assert.Equal("FontArrowNormal", SpriteOf(control, Main + "Top/Font/Arrow"));
            Assert.Equal("SelectAreaNormal", SpriteOf(control, Main + "Top/Font/Template/Viewport/Content/Item/Item Background"));

            Assert.Equal("BoldNormal", SpriteOf(control, Main + "Top/Group/Bold/Button"));
            Assert.Equal("ItemPress", SpriteOf(control, Main + "Top/Group/Bold/Button/Check/Frame"));
            Assert.Equal("BoldHighlight", SpriteOf(control, Main + "Top/Group/Bold/Button/Check/Image"));
            Assert.Equal("ItemHighlight", Node(control, Main + "Top/Group/Bold/Border").GetComponent<ImageTranstion>().HighLight.name);

            Assert.Equal("PickerArrowNormal", SpriteOf(control, Main + "Top/TextColor/TextColorPicker/Arrow"));
            Assert.Equal("TextDirVerticalNormal", SpriteOf(control, Main + "Top/TextDirection/List/Vertical/Icon"));
            Assert.Equal("PickerArrowNormal", SpriteOf(control, Main + "Buttom/Rowspacing/ArrowBorder/Arrow"));
            Assert.Equal("SelectAreaNormal_SMAL", SpriteOf(control, Main + "Buttom/Charspacing/Template/Viewport/Content/Item/Item Checkmark"));
        }

        /// <summary>
        /// Each setter of the four-sprite block loads the sprite and passes it on with its state.
        /// The image shows only the Normal sprite, because ImageTranstion starts in Normal, the
        /// enum's first value. The pressed sprite is stored but not displayed.
        /// </summary>
        [Fact]
        public void TransitionSpriteReachesItsState()
        {
            var arrow = FontArrow(Create());
            arrow.AssetSpriteFourBlock.AssetNormalSprite = new AssetSprite { Asset = "Normal" };
            arrow.AssetSpriteFourBlock.AssetPressedSprite = new AssetSprite { Asset = "Pressed" };
            Assert.Equal("Normal", arrow.ImageTranstion.Normal.name);
            Assert.Equal("Pressed", arrow.ImageTranstion.Pressed.name);
            Assert.Equal("Normal", arrow.ImageTranstion.Target.sprite.name);
        }

        /// <summary>
        /// ActionEnable has one entry for each of the 21 ActionEnum values. ActionItemSize[1] is
        /// FontSize, whose width the creator sets to 80. ImageTranstions[0] is the font arrow,
        /// which carries the skin's asset name.
        /// </summary>
        [Fact]
        public void SaveWritesItemsAndTransitions()
        {
            var json = JObject.Parse(ControlSerializer.Save(Create(true)));
            Assert.Equal(21, ((JArray)json["ActionEnable"]).Count);
            Assert.Equal(80, (float)json["ActionItemSize"][1]["x"]);
            var arrow = json["ImageTranstions"][0];
            Assert.Equal("Arrow", (string)arrow["Name"]);
            Assert.Equal(Main + "Top/Font/Arrow", (string)arrow["Path"]);
            Assert.Equal("FontArrowNormal", (string)arrow["AssetSpriteFourBlock"]["AssetNormalSprite"]["Asset"]);
        }

        /// <summary>
        /// The target is unskinned, so every sprite checked here comes from the saved JSON. The
        /// Charspacing arrow's PickerArrowNormal, for example, came from the skinned source's save.
        /// </summary>
        [Fact]
        public void LoadShowsTheSavedItemsAndSprites()
        {
            var saved = Create(true);
            saved.SetItemEnable(TextEditor.ActionEnum.Bold, false);
            saved.SetItemSize(TextEditor.ActionEnum.Italic, new Vector2(40, 30));
            FontArrow(saved).AssetSpriteFourBlock.AssetNormalSprite = new AssetSprite { Asset = "Saved" };

            var control = Create();
            ControlSerializer.Load(control, ControlSerializer.Save(saved));
            Assert.False(Node(control, Main + "Top/Group/Bold").gameObject.activeSelf);
            Assert.Equal(new Vector2(40, 30), Node(control, Main + "Top/Group/Italic").GetComponent<TextEditorItemControl>().Size);
            Assert.Equal("Saved", SpriteOf(control, Main + "Top/Font/Arrow"));
            Assert.Equal("PickerArrowNormal", SpriteOf(control, Main + "Buttom/Charspacing/ArrowBorder/Arrow"));
        }

        /// <summary>
        /// After a round trip, a saved FontSize width of 108 or 58 loads as 80, while 100 is kept.
        /// In each case, the dropdown's anchors are reset to stretch over the whole item, from
        /// (0,0) to (1,1).
        /// </summary>
        [Theory]
        [InlineData(108, 80)]
        [InlineData(58, 80)]
        [InlineData(100, 100)]
        public void LoadSetsAnOldFontSizeWidthTo80AndStretchesItsDropdown(float savedWidth, float loadedWidth)
        {
            var saved = Create();
            saved.SetItemSize(TextEditor.ActionEnum.FontSize, new Vector2(savedWidth, 24));

            var control = Create();
            ControlSerializer.Load(control, ControlSerializer.Save(saved));
            var dropdown = (RectTransform)control.FontSizeDropdown.transform;
            Assert.Equal(loadedWidth, Node(control, Main + "Top/FontSize").GetComponent<LayoutElement>().preferredWidth);
            Assert.Equal((Vector2.zero, new Vector2(1, 1)), (dropdown.anchorMin, dropdown.anchorMax));
        }

        /// <summary>
        /// An empty object gives Fill no members to read, so only OnDeserialized runs. The hidden
        /// item, the custom size and the skinned arrow sprite all stay as they were.
        /// </summary>
        [Fact]
        public void LoadWithoutItemsOrTransitionsChangesNothing()
        {
            var control = Create(true);
            control.SetItemEnable(TextEditor.ActionEnum.Bold, false);
            control.SetItemSize(TextEditor.ActionEnum.Italic, new Vector2(40, 30));

            ControlSerializer.Load(control, "{}");
            Assert.False(Node(control, Main + "Top/Group/Bold").gameObject.activeSelf);
            Assert.Equal(new Vector2(40, 30), Node(control, Main + "Top/Group/Italic").GetComponent<TextEditorItemControl>().Size);
            Assert.Equal("FontArrowNormal", SpriteOf(control, Main + "Top/Font/Arrow"));
        }
    }
}
