// Stand-in for the Unity engine (see the README): a script; Engine.Frame sends it Start, Update
// and the trigger messages.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }
}
