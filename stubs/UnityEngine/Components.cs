// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): physics bodies and contacts,
// sprites, textures, the camera, sound and UI text. Nothing is drawn; a sound prints one line.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;

        internal void Step(float deltaTime)
        {
            // Gravity here is a fixed -9.81 on y, with no gravityScale, drag or collisions to
            // change the move; Unity's Rigidbody2D uses Physics2D.gravity times gravityScale.
            if (bodyType == RigidbodyType2D.Dynamic) velocity.y += -9.81f * deltaTime;
            transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0) * deltaTime;
        }
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public struct WebCamDevice
    {
        public string name;
    }

    /// <summary>The host's camera: its size and angle are the ones the host answered with.</summary>
    public class WebCamTexture : Texture
    {
        public int videoRotationAngle;

        public WebCamTexture()
        {
            width = Host.cameraWidth;
            height = Host.cameraHeight;
            videoRotationAngle = Host.cameraAngle;
        }

        /// <summary>
        /// This stub always lists exactly one camera, whereas Unity lists the real devices, and
        /// that list can be empty.
        /// </summary>
        public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "host camera" } }; } }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { Debug.Log("sound: Play " + clip?.name); }

        public void Stop() { Debug.Log("sound: Stop " + clip?.name); }

        public void PlayOneShot(AudioClip oneShot) { Debug.Log("sound: PlayOneShot " + oneShot?.name); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public Color color;
    }
}
