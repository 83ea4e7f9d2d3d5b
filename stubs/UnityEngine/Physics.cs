// Stand-in for Unity's physics queries and cameras: rays against sphere colliders, nearest hit first,
// and a camera that casts rays through screen points. No renderer is rebuilt: Render draws nothing.
using System;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        /// <summary>
        /// Unlike Unity's Ray, the direction is not normalized, so ScreenPointToRay gives longer
        /// directions for points away from the screen centre.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            var direction = N.Vector3.Normalize(ray.direction.ToNumerics());
            foreach (var sphere in Host.Components<SphereCollider>().Where(s => s.enabled))
            {
                var toCentre = (sphere.transform.position - ray.origin).ToNumerics();
                float along = N.Vector3.Dot(toCentre, direction);
                float inside = sphere.radius * sphere.radius - (toCentre.LengthSquared() - along * along);
                if (inside < 0f) continue;
                float distance = along - MathF.Sqrt(inside);
                // When the origin is inside the sphere, the far side counts as the hit, whereas
                // Unity's Raycast reports no collider that the ray starts inside.
                if (distance < 0f) distance = along + MathF.Sqrt(inside);
                if (distance >= 0f && (hit.transform is null || distance < hit.distance)) hit = new RaycastHit { transform = sphere.transform, distance = distance };
            }
            return hit.transform is not null;
        }
    }

    public class Camera : Behaviour
    {
        public static Action<Camera> onPostRender;

        public float fieldOfView = 60f;
        // The size of the screen, or of the camera's part of it, in pixels: the host sets it.
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;
        public RenderTexture targetTexture;

        public static Camera main => Host.Components<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            var local = new Vector3((2f * pos.x / pixelWidth - 1f) * tan * pixelWidth / pixelHeight, (2f * pos.y / pixelHeight - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / local.z / tan * pixelHeight / pixelWidth + 1f) * pixelWidth / 2f, (local.y / local.z / tan + 1f) * pixelHeight / 2f, local.z);
        }

        public void Render() => onPostRender?.Invoke(this);
    }
}
