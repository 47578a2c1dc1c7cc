/*
 * An eagerly loaded module (OnDemand false) named "TextEditor", whose initialization only logs a
 * message.
 */
using Tomato.Modularity;
using UnityEngine;

namespace TextEditorControl
{
    [Module(ModuleName = "TextEditor", OnDemand = false)]
    public class TextEditorModule : IModule
    {
        public void Initialize(object parameter)
        {
            Debug.Log("Module <TextEditor> Initialize");
        }
    }
}
