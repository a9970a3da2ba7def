/*
 * Stand-in for the Unity engine, not the engine itself: plain rigid bodies and colliders. Forces
 * and torques change the velocities (unit mass and inertia); nothing moves bodies or detects
 * contacts: the host reports contacts through Engine.Trigger and Engine.Collide.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum RigidbodyConstraints { None }
    public enum RigidbodyInterpolation { None, Interpolate }
    public enum CollisionDetectionMode { Discrete, ContinuousDynamic }

    public struct RaycastHit { }

    public class Collision { }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        Vector3 spin;
        public Vector3 velocity;
        public float maxAngularVelocity = 7f;
        public bool isKinematic, freezeRotation;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;

        /// <summary>Never faster than maxAngularVelocity.</summary>
        public Vector3 angularVelocity
        {
            get => spin.magnitude > maxAngularVelocity ? spin * (maxAngularVelocity / spin.magnitude) : spin;
            set => spin = value;
        }

        public Vector3 position => transform.position;
        public Quaternion rotation => transform.rotation;

        // An impulse counts at once, a force over one fixed step.
        static Vector3 Change(Vector3 v, ForceMode mode) => mode == ForceMode.Impulse ? v : v * Time.fixedDeltaTime;

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic && !freezeRotation)
                angularVelocity += Change(torque, mode);
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic)
                return;
            var change = Change(force, mode);
            velocity += change;
            if (!freezeRotation)
                angularVelocity += Vector3.Cross(position - this.position, change);
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        /// <summary>
        /// Pairs can only be added, never removed. Unity's IgnoreCollision takes a third argument,
        /// and false enables contacts between the pair again.
        /// </summary>
        public static void IgnoreCollision(Collider a, Collider b) => ignored.Add((a, b));

        public static void IgnoreLayerCollision(int a, int b, bool ignore = true)
        {
            if (ignore)
                ignoredLayers.Add((a, b));
            else
                ignoredLayers.Remove((a, b));
        }

        internal static bool Ignored(Collider a, Collider b) => ignored.Contains((a, b)) || ignored.Contains((b, a));
    }

    public static class LayerMask
    {
        /// <summary>
        /// This is a fixed table of three layer names. Unity reads the names from the project's
        /// layer settings, though it also gives -1 for a name it does not know.
        /// </summary>
        public static int NameToLayer(string layerName)
            => layerName == "Default" ? 0 : layerName == "Motorcycle" ? 8 : layerName == "Ragdoll" ? 9 : -1;
    }
}
