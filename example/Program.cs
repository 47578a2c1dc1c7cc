// The start: does the designer's part in loading the plug-in, then creates the editor, skins it, loads a saved
// editor into it when a JSON file is given, prints each toolbar item and prints the editor saved as JSON.
using System;
using System.IO;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using UICommon._3dpControl;
using TextEditor = OwnBuilt.UI.TextEditor.TextEditor;

DependencyInjection.Load(typeof(TextEditorControl.TextEditorControl).Assembly, typeof(UnityImage.UnityImage).Assembly);

var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("TextEditorControl");
var catalog = info.GetType().GetCustomAttribute<ControlCatalogAttribute>();
Console.WriteLine($"Catalog: {info.ControlName}, tooltip {info.Tooltip}, type {info.Type}, thumbnail {info.ThumbnailTexture.name}, {catalog.Type} / {catalog.controlType}");

var control = (TextEditorControl.TextEditorControl)DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type).Create();
DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(TextEditorControl.TextEditorControl)).Apply(control.gameObject);
if (args.Length > 0)
    ControlSerializer.Load(control, File.ReadAllText(args[0]));

var items = control.GetComponent<TextEditor>().TextEditorItems;
for (var i = 0; i < items.Count; i++)
    Console.WriteLine($"{(TextEditor.ActionEnum)i}: enable {items[i].Enable}, size {items[i].Size}");
Console.WriteLine(ControlSerializer.Save(control));
