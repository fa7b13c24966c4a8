// Stand-in for the Unity engine, not the engine: the components the scripts use. Nothing is drawn or heard:
// a camera maps positions, a body moves, a collider is a circle, a renderer holds a colour and a size.
namespace UnityEngine
{
    // Orthographic, looking along z: viewport (0,0) is the bottom left, (1,1) the top right.
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - centre.x) / (2 * orthographicSize * aspect) + 0.5f, (position.y - centre.y) / (2 * orthographicSize) + 0.5f, position.z - centre.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, centre.y + (position.y - 0.5f) * 2 * orthographicSize, centre.z + position.z);
        }
    }

    // Moved by velocity each physics step; no gravity.
    public class Rigidbody2D : Component
    {
        public Vector3 velocity;
    }

    // A circle: two that begin to overlap each get OnTriggerEnter2D.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public struct RaycastHit2D
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
