// Stand-in for Unity written for this project, not Unity's code: physics, particle, sound, animation
// and mesh components that hold their values. No physics, rendering or audio is done here.
using System.Collections.Generic;

namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    /// <summary>
    /// AddForce changes velocity at once as if the mass were 1; Unity applies the force in the next
    /// physics step and divides by the body's mass.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        // A force over one fixed step changes the velocity of a unit mass.
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
    }

    public class Collider : Component { }

    public class MeshCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float suspensionDistance;
        public float motorTorque;

        /// <summary>
        /// Gives the collider's own transform pose; Unity gives the wheel's pose after suspension
        /// travel and steering.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Collision
    {
        public Collider other;
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int particleCount;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { particleCount += count; }
    }

    public class ParticleEmitter : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        int playedFrame = -1;

        // Placeholder clips are silent: a source plays until the next frame.
        public bool isPlaying { get { return playedFrame == Time.frameCount; } }
        public void Play() { playedFrame = Time.frameCount; }
    }

    public class Animator : Behaviour
    {
        public string state;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
        public void Play(string stateName) { state = stateName; }
        public void Stop() { state = null; }
    }

    public class MeshRenderer : Behaviour { }

    public class Canvas : Behaviour { }

    public class Material : Object
    {
        public Color color;
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])points.Clone(); }
            set { points = (Vector3[])value.Clone(); }
        }

        /// <summary>
        /// Empty here; Unity recomputes these from the vertices.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        bool owned;

        // Each object gets its own copy of the mesh.
        public Mesh mesh
        {
            get
            {
                if (!owned)
                {
                    sharedMesh = new Mesh { name = sharedMesh.name, vertices = sharedMesh.vertices };
                    owned = true;
                }
                return sharedMesh;
            }
        }
    }
}
