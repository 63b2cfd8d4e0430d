// Stand-in for Unity (not served by any registry): the built-in components the scripts use. No physics
// simulation, rendering or sound device: each sound that starts prints one line, as the speakers would sound it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        // No gravity: a force over one fixed step, or an impulse, changes the velocity of a unit mass.
        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += mode == ForceMode.Impulse ? force : force * 0.02f;
        public void MovePosition(Vector3 position) => this.position = position;
        public void MoveRotation(Quaternion rotation) => this.rotation = rotation;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) => gameObject = other;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public Dictionary<string, object> parameters { get; } = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void EnableKeyword(string keyword) { }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.GetValueOrDefault(name);
        public override string ToString() => name + " " + string.Join(", ", colors);
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material { name = "material" };
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        double end;

        public bool isPlaying => Engine.realtime < end;

        public void Play()
        {
            if (clip == null) return;
            Sound(name, clip);
            end = Engine.realtime + clip.length;
        }

        public void Stop() => end = 0;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Sound(name, clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Sound("One shot audio", clip);

        static void Sound(string source, AudioClip clip)
        {
            if (clip != null) Console.WriteLine($"audio: {source} plays {clip.name}");
        }
    }
}
