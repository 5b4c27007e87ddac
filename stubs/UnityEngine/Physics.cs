// Stand-in for Unity's engine (part: physics bodies and colliders, not simulated), so the game's scripts run without Unity.
using System;

namespace UnityEngine
{
    // Keeps velocity and constraints; forces change the velocity as one physics step would.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { angularVelocity += new Vector3(x, y, z) * (0.02f / mass); }
    }

    [Flags]
    public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112 }

    public enum ForceMode { Force = 0 }

    public class Collider : Component
    {
        public bool enabled = true;
        public PhysicMaterial sharedMaterial;
        public PhysicMaterial material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class SphereCollider : Collider { }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
    public class Collider2D : Component { }
    public class Rigidbody2D : Component { }
    public class PhysicMaterial : Object { }

    // The host makes one to deliver OnCollisionEnter: new Collision(theOtherCollider).
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Cloth : Component
    {
        public bool enabled = true;
        public ClothSphereColliderPair[] sphereColliders = new ClothSphereColliderPair[0];
    }

    public struct ClothSphereColliderPair
    {
        public SphereCollider first, second;
        public ClothSphereColliderPair(SphereCollider first) { this.first = first; second = null; }
    }

    // Nothing is simulated: rays hit nothing and spheres overlap nothing.
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default; return false; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => new Collider[0];
    }
}
