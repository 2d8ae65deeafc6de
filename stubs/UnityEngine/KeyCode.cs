// Stand-in for the Unity engine (see the README): the keys that the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        W,
        S,
        Escape
    }
}
