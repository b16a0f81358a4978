// Stand-in for Unity's 2D rendering types (CanvasGroup, Sprite, Material, renderers, Camera, SortingGroup, SpriteAtlas): they keep their values and draw nothing.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class Sprite : Object
    {
    }

    public class Material : Object
    {
        public void SetFloat(string name, float value) { }
        public void SetTextureOffset(string name, Vector2 value) { }
    }

    public class Renderer : Component
    {
        Material m_Material;

        public bool enabled { get; set; } = true;
        public Material material { get { return m_Material ?? (m_Material = new Material { name = name + " (Instance)" }); } set { m_Material = value; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        public int positionCount { get { return positions.Length; } set { System.Array.Resize(ref positions, Mathf.Max(0, value)); } }
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public Gradient colorGradient { get; set; } = new Gradient();

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        // The first enabled camera tagged "MainCamera", as Unity.
        public static Camera main
        {
            get
            {
                foreach (Camera cam in FindObjectsOfType<Camera>())
                    if (cam.enabled && cam.CompareTag("MainCamera")) return cam;
                return null;
            }
        }

        // Screen and world map 1:1 in x and y; z is kept as given.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        // Art is not here: every name gives a blank sprite of that name.
        public Sprite GetSprite(string name) { return new Sprite { name = name }; }
    }
}
