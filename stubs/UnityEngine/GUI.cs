// Stand-in for the Unity engine: immediate-mode GUI controls. A control is clicked when the host has
// queued a click on its text (Host.ClickGui) before the GUI pass that draws it.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Toggle(Rect position, bool value, string text)
        {
            return Host.DrawGuiControl(text) ? !value : value;
        }
    }

    public static class GUILayout
    {
        public static void Box(string text)
        {
            Host.DrawGuiControl(text);
        }

        public static bool Toggle(bool value, string text)
        {
            return Host.DrawGuiControl(text) ? !value : value;
        }

        public static bool Button(string text)
        {
            return Host.DrawGuiControl(text);
        }
    }
}
