// Stand-in for Unity's built-in components that the scripts use: Camera, Animator (with the clip
// events the example gives it), Renderer, BoxCollider, ParticleSystem, AudioSource and Canvas.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public int cullingMask = -1;
        public float fieldOfView = 60;
        public float aspect = 16f / 9f;

        /// <summary>x and y run from 0 to 1 across the view; z is the distance in front.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = orthographic ? orthographicSize : local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(0.5f + local.x / (2 * halfHeight * aspect), 0.5f + local.y / (2 * halfHeight), local.z);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>Clip events: when the bool turns true, the method is sent to this object's behaviours after the time.</summary>
        public List<(string boolName, float time, string method)> clipEvents = new List<(string, float, string)>();

        public void AddEvent(string boolName, float time, string method) => clipEvents.Add((boolName, time, method));

        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was)
                foreach (var e in clipEvents.Where(e => e.boolName == name))
                    Engine.Later(e.time, this, true, () => { if (GetBool(name)) Engine.Message(gameObject, e.method); });
        }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>World boxes: position plus center, sized by size times the lossy scale; rotation is ignored.</summary>
        internal bool Overlaps(BoxCollider other)
        {
            Vector3 d = transform.position + center - other.transform.position - other.center;
            Vector3 s = Vector3.Scale(size, transform.lossyScale), o = Vector3.Scale(other.size, other.transform.lossyScale);
            return Math.Abs(d.x) * 2 < Math.Abs(s.x) + Math.Abs(o.x)
                && Math.Abs(d.y) * 2 < Math.Abs(s.y) + Math.Abs(o.y)
                && Math.Abs(d.z) * 2 < Math.Abs(s.z) + Math.Abs(o.z);
        }
    }

    /// <summary>No particles are simulated; the system only keeps whether it plays.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;

        public void Clear() { }
    }

    public class AudioClip : Object { }

    /// <summary>Keeps what it plays and prints each sound a listener would hear.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            if (!AudioListener.pause)
                Console.WriteLine($"sound: {clip?.name} (volume {volume:0.##}, pitch {pitch:0.##})");
        }

        public void Stop() => isPlaying = false;
    }

    public class Canvas : Behaviour { }
}
