// Stand-in for the Unity engine: the active scene, whose name the host gives (Host.LoadScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeSceneName = "";

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeSceneName };
        }
    }
}
