// Stand-in for the Unity engine (see the README): a square 2D trigger of the given size, centred
// on its object's position.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public float size = 1;
    }
}
