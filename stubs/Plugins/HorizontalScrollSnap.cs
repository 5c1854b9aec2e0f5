// Stand-in for Unity UI Extensions' HorizontalScrollSnap: NOT the real plug-in, only plain state
// (the pages and the current page), no scrolling or rendering.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public GameObject[] ChildObjects;
        public int CurrentPage { get; private set; }

        public void GoToScreen(int screenIndex) { CurrentPage = screenIndex; }
        public void GoToScreen(int screenIndex, bool pagination) { CurrentPage = screenIndex; }
    }
}
