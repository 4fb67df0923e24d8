// Stand-in for the Unity engine: an orthographic camera (one screen pixel is one world unit) and
// ray casts against axis-aligned box colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Screen x and y come back unchanged here, ignoring the camera's x, y and orthographic
        /// size, unlike Unity, which maps them through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, transform.position.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 96 in this stub, where Unity reports the device's dpi.
        /// </summary>
        public static float dpi { get { return 96f; } }
    }

    public static class LayerMask
    {
        private static readonly List<string> layers = new List<string> { "Default" };

        /// <summary>
        /// An unknown name is added here as a new layer, where Unity returns -1 for it.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames) mask |= 1 << NameToLayer(layerName);
            return mask;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);
        }

        /// <summary>Nearest enabled box of an active object on the mask; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                {
                    // Only BoxColliders are hit, as axis-aligned boxes with rotation ignored,
                    // while Unity also tests other collider types and rotated boxes.
                    if (!(c is BoxCollider box) || !box.enabled) continue;
                    Vector3 center = go.transform.position;
                    Vector3 half = Vector3.Scale(box.size, go.transform.lossyScale) / 2;
                    float[] lo = { center.x - Math.Abs(half.x), center.y - Math.Abs(half.y), center.z - Math.Abs(half.z) };
                    float[] hi = { center.x + Math.Abs(half.x), center.y + Math.Abs(half.y), center.z + Math.Abs(half.z) };
                    float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                    bool inside = true;
                    for (int a = 0; a < 3; a++)
                    {
                        inside &= o[a] > lo[a] && o[a] < hi[a];
                        if (d[a] == 0)
                        {
                            if (o[a] < lo[a] || o[a] > hi[a]) exit = float.NegativeInfinity;
                            continue;
                        }
                        float t1 = (lo[a] - o[a]) / d[a], t2 = (hi[a] - o[a]) / d[a];
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        exit = Math.Min(exit, Math.Max(t1, t2));
                    }
                    if (inside || exit < enter || enter < 0 || enter > maxDistance || enter >= nearest) continue;
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
