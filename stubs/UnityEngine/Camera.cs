// Stand-in for the Unity engine (see the README): a camera; the renderer is not rebuilt, only its position is kept.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
