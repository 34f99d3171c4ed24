// Stand-in for the Unity engine's UI, events, scene loading and event system, as the game's scripts call them;
// the host taps a button through its onClick, builds the scene last asked for, and sets what the pointer is over.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            this.listeners += call;
        }

        public void Invoke()
        {
            this.listeners?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public Image image => base.GetComponent<Image>();

        public bool interactable { get; set; } = true;

        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for last, by name or build index, for the host to build.
        public static object requested { get; set; }

        public static void LoadScene(string sceneName)
        {
            SceneManager.End(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            SceneManager.End(sceneBuildIndex);
        }

        private static void End(object scene)
        {
            SceneManager.requested = scene;
            foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
            {
                if (!gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current => Object.FindObjectOfType<EventSystem>();

        public bool pointerOverGameObject { get; set; }

        public GameObject currentSelectedGameObject { get; set; }

        public bool IsPointerOverGameObject() => this.pointerOverGameObject;
    }
}
