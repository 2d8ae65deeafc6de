// Stand-in for the Unity engine (see the README): a UI canvas, shown or hidden with its object.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
