// Stand-in for the Unity engine (see the README): every frame lasts one fixed step.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.1f; }
        }
    }
}
