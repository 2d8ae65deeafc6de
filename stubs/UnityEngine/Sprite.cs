// Stand-in for the Unity engine (see the README): a picture; a blank placeholder known by its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
