// Stand-in for UnityEngine.SceneManagement (not Unity): scenes are builders the host registered
// (Host.RegisterScene); LoadScene takes effect at the end of the current frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
