// Stand-in for Unity's cameras and physics, without projection: a pixel maps onto the camera's
// plane, and colliders are axis-aligned boxes at their object's position.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects)
                    if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera camera) return camera;
                return null;
            }
        }

        // World units a pixel spans; the screen's centre is at the camera.
        public float pixelSize => 2f * orthographicSize / Screen.height;

        // A pixel on the camera's x-y plane.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - Screen.width / 2f) * pixelSize, at.y + (position.y - Screen.height / 2f) * pixelSize, at.z + position.z);
        }

        // A ray straight down onto the x-z plane, from the camera's height.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 at = transform.position;
            Vector3 origin = new Vector3(at.x + (position.x - Screen.width / 2f) * pixelSize, at.y, at.z + (position.y - Screen.height / 2f) * pixelSize);
            return new Ray(origin, Vector3.down);
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics
    {
        // Only rays pointing straight down, as ScreenPointToRay makes them.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (BoxCollider box in Engine.Active<BoxCollider>())
            {
                Vector3 scale = box.transform.lossyScale;
                Vector3 middle = box.transform.position + Vector3.Scale(scale, box.center);
                Vector3 half = Vector3.Scale(scale, box.size) * 0.5f;
                float distance = ray.origin.y - (middle.y + half.y);
                bool under = System.Math.Abs(ray.origin.x - middle.x) <= half.x && System.Math.Abs(ray.origin.z - middle.z) <= half.z;
                if (under && distance >= 0f && distance <= maxDistance && (hitInfo.collider == null || distance <= hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = distance };
            }
            return hitInfo.collider != null;
        }
    }

    public static class Physics2D
    {
        // A zero direction is a point test: the box containing the point, lowest z first, then the
        // newest.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            BoxCollider2D best = null;
            foreach (BoxCollider2D box in Engine.Active<BoxCollider2D>())
            {
                Vector3 at = box.transform.position, scale = box.transform.lossyScale;
                bool inside = System.Math.Abs(origin.x - at.x) <= box.size.x * scale.x / 2f && System.Math.Abs(origin.y - at.y) <= box.size.y * scale.y / 2f;
                if (inside && (best == null || at.z < best.transform.position.z || at.z == best.transform.position.z && box.order > best.order))
                    best = box;
            }
            return new RaycastHit2D { collider = best };
        }
    }
}
