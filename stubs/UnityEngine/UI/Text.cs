// Stand-in for the Unity engine (see the README): a UI text; Engine.Screen prints it while shown.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
