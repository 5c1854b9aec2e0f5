// Stand-in for Unity's 2D rendering types (not Unity; nothing is drawn): plain state holders.
namespace UnityEngine
{
    public class Sprite : Object
    {
        protected Sprite() { }
        // Blank placeholder art under a name (the host's way to make sprites; not Unity's signature).
        public static Sprite Create(string name) { return new Sprite { name = name }; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        [SerializeField] bool playing = true;
        [SerializeField] float rateOverTimeMultiplier = 1;

        public bool isPlaying { get { return playing && go.activeInHierarchy; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        // A struct that refers back to its system, so writes through a copy reach the system (as in Unity).
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public float rateOverTimeMultiplier
            {
                get { return system.rateOverTimeMultiplier; }
                set { system.rateOverTimeMultiplier = value; }
            }
        }
    }
}
