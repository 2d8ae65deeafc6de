// Stand-in for the Unity engine (see the README): Quit ends the play after the current frame.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }
}
