// Stand-in for Unity's engine (part: materials, renderers, sprites, camera), so the game's scripts run without Unity.
namespace UnityEngine
{
    // Nothing is drawn: shader values are taken and dropped; color is kept.
    public class Material : Object
    {
        public Color color = Color.white;
        public void SetFloat(string name, float value) { }
        public void SetColor(string name, Color value) { }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get => mat ??= new Material { name = name + " (Instance)" }; set => mat = value; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        // The enabled, active camera tagged "MainCamera"; null when there is none.
        public static Camera main
        {
            get
            {
                foreach (var g in Host.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = transform.position, direction = Vector3.forward };
    }

    public struct Ray { public Vector3 origin, direction; }
    public struct RaycastHit { public Collider collider; }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) => layerName == "Ball" ? 8 : -1;
    }
}
