// Stand-in for Unity's plain 2-D physics (UnityEngine): bodies stepped in scaled time, box
// colliders whose overlaps send trigger messages, the point raycast and layers. No collision
// response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float drag { get; set; }

        /// <summary>
        /// Force mode adds force times deltaTime with no mass, where Unity divides by the body's
        /// mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }

        /// <summary>
        /// Runs once per frame with scaled deltaTime, unlike Unity's fixed-step physics, and pulls
        /// down with a fixed 9.81 rather than Physics2D.gravity.
        /// </summary>
        internal void Step(float dt)
        {
            velocity += new Vector2(0f, -9.81f * gravityScale * dt);
            velocity *= 1f / (1f + drag * dt);
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        Vector2 center { get { return transform.position; } }

        internal bool Overlaps(Collider2D other)
        {
            return Math.Abs(center.x - other.center.x) < (size.x + other.size.x) / 2f
                && Math.Abs(center.y - other.center.y) < (size.y + other.size.y) / 2f;
        }

        internal bool Holds(Vector2 point)
        {
            return Math.Abs(point.x - center.x) <= size.x / 2f && Math.Abs(point.y - center.y) <= size.y / 2f;
        }
    }

    public struct Ray2D
    {
        public Vector2 origin;
        public Vector2 direction;

        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        // Only the zero direction is served: the collider under the point, on a layer in the mask.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return World.Raycast(origin, layerMask);
        }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "Item", 8 }, { "Touch", 9 },
        };

        public int value;

        public static int NameToLayer(string layerName) { return layers.TryGetValue(layerName, out int layer) ? layer : -1; }

        public static implicit operator int(LayerMask mask) { return mask.value; }

        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }
}
