// Stand-in for Unity's built-in components: Camera (a plain orthographic camera looking along +z),
// Physics raycasts against each collider's box, Rigidbody, Collider and the collision data the host
// builds, and sound, particles, animation and meshes with nothing played or drawn.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5f;

        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => GameObject.scene
            .Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3(
            (position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, 0), new Vector3(0, 0, 1));
    }

    public record struct Ray(Vector3 origin, Vector3 direction);

    public record struct RaycastHit(Transform transform, Collider collider, float distance);

    public static class Physics
    {
        /// <summary>The active colliders whose box the ray (along +z, as the camera casts it) goes through, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray) => Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>()
            .Where(c => System.Math.Abs(ray.origin.x - c.transform.position.x) <= c.size.x / 2
                && System.Math.Abs(ray.origin.y - c.transform.position.y) <= c.size.y / 2
                && c.transform.position.z + c.size.z / 2 >= ray.origin.z)
            .Select(c => new RaycastHit(c.transform, c, System.Math.Max(0, c.transform.position.z - c.size.z / 2 - ray.origin.z)))
            .OrderBy(h => h.distance).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            RaycastHit[] hits = RaycastAll(ray);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public record struct ContactPoint(Vector3 point);

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioListener : Behaviour { }

    /// <summary>No particles are simulated, so a system is never playing.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying => false;
        public void Play() { }
    }

    public record struct AnimatorStateInfo(float normalizedTime);

    /// <summary>No clips: every state ends at once (normalized time 1).</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(1);
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }
}
