// Stand-in for Unity's UI (not the engine): a text and a button; the button also carries the
// pointer enter and exit callbacks that an EventTrigger would give it in the editor.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public Action onClick, onPointerEnter, onPointerExit;
    }
}
