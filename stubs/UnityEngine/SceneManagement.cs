// Stand-in for UnityEngine.SceneManagement (not Unity): scenes are builders the host registered
// (Host.RegisterScene); LoadScene takes effect at the end of the current frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}
