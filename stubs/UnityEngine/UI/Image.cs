// Stand-in for the Unity engine (see the README): a UI image; Engine.Screen prints it by its
// object's name and its sprite's while shown and not fully transparent.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
