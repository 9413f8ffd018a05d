// Stand-in for the Unity engine: UI, pointer events, the navigation agent and scene loading.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // Overlay canvas: the screen point in the rectangle's own space, about its pivot.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }

        public Camera pressEventCamera { get; set; }
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.AI
{
    // Walks in a straight line towards its destination at its speed while enabled: no navigation mesh.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;

        public Vector3 destination { get; set; }

        internal void Mover(float dt)
        {
            Vector3 falta = destination - transform.position;
            float paso = speed * dt;
            transform.position = falta.magnitude <= paso ? destination : transform.position + falta.normalized * paso;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The host builds the named scene here, as Unity loads it from its file.
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // Drops the scene's objects at the end of the frame and builds the named one.
        public static void LoadScene(string sceneName)
        {
            if (Engine.En_Frame)
            {
                Engine.escena_pendiente = sceneName;
                return;
            }
            Engine.escena_pendiente = null;
            Engine.Vaciar();
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Only named by a using of src/.
    internal interface ISocialPlatform { }
}
