// Stand-in for Unity's engine (UnityEngine), written for this project: time, random numbers, saved
// settings, resources with blank placeholders for missing art, and the plain components (renderers,
// camera, canvas, a silent audio source, particle state) that the scripts touch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        internal static float time;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random(1);

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    /// <summary>
    /// Kept for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(GameObject));

        /// <summary>
        /// The asset that the host put at that path; any other path gives a blank placeholder of
        /// the asked type, named after the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset)) {
                return asset;
            }
            Object blank = systemTypeInstance == typeof(GameObject) ? new GameObject(path) { isAsset = true } : (Object)Activator.CreateInstance(systemTypeInstance);
            blank.name = path;
            assets.TryAdd(path, blank);
            return blank;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>
        /// Each renderer has its own material.
        /// </summary>
        public Material material
        {
            get => own ??= new Material();
            set => own = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        const float ScreenWidth = 1280, ScreenHeight = 720, FieldOfView = 60;

        /// <summary>
        /// The active camera named as Unity names its main camera.
        /// </summary>
        public static Camera main => GameObject.all.Where(g => g.name == "Main Camera" && g.inScene && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// A perspective projection: screen pixels x and y, z units in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * MathF.Tan(FieldOfView * MathF.PI / 360);
            float x = (position.x / ScreenWidth * 2 - 1) * halfHeight * ScreenWidth / ScreenHeight;
            float y = (position.y / ScreenHeight * 2 - 1) * halfHeight;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    /// <summary>
    /// Silent: it keeps the clips it was asked to play.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public List<AudioClip> played { get; } = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    /// <summary>
    /// State only: whether the effect plays and loops.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool loop = true;

        internal bool isPlaying = true;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
