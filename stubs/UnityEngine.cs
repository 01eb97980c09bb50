// Stands in for the Unity engine: only the members that the game's scripts call, plain. Nothing is rendered
// and no physics runs. Microphone and Input.gyro stand in for the phone's devices; the host sets Input and Time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;

    public static Object Instantiate(Object original)
    {
        GameObject copy = ((GameObject)original).Copy(null);
        copy.name += "(Clone)";
        return copy;
    }

    public static void Destroy(Object obj)
    {
        // Removes the object and its children from the scene at once; Unity destroys at the end of
        // the frame and also takes components, which this cast refuses.
        foreach (Transform t in ((GameObject)obj).GetComponentsInChildren<Transform>())
        {
            GameObject.Scene.Remove(t.gameObject);
        }
    }
}

public class GameObject : Object
{
    // Every live GameObject, in the order made: the host updates them each frame.
    public static readonly List<GameObject> Scene = new List<GameObject>();
    public readonly List<Component> components = new List<Component>();
    public Transform transform;
    public int layer;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Scene.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActiveRecursively(bool state)
    {
        activeSelf = state;
        transform.children.ForEach(c => c.gameObject.SetActiveRecursively(state));
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Includes inactive children, unlike Unity, whose default skips them.
    /// </summary>
    public T[] GetComponentsInChildren<T>() where T : Component =>
        components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this, name = name };
        components.Add(c);
        return c;
    }

    internal GameObject Copy(Transform parent)
    {
        GameObject copy = new GameObject(name) { layer = layer, activeSelf = activeSelf };
        copy.transform.parent = parent;
        copy.transform.localPosition = transform.localPosition;
        foreach (Component c in components.Where(c => !(c is Transform)))
        {
            copy.components.Add(c.CopyTo(copy));
        }
        transform.children.ForEach(c => c.gameObject.Copy(copy.transform));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Animation animation => GetComponent<Animation>();

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject go)
    {
        Component c = (Component)MemberwiseClone();
        c.gameObject = go;
        return c;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    private Transform parentTransform;
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Vector3 eulerAngles;

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform = value;
            // The old parent keeps this transform among its children; Unity removes it when
            // reparenting.
            value?.children.Add(this);
        }
    }

    public Vector3 position
    {
        // Adds offsets only; Unity also applies the parents' rotation and scale.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0f)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
}

public class Camera : Behaviour
{
    public static Camera main;
    public float fieldOfView = 60f;

    // The screen is the world's x/y plane, one unit a pixel; rays run along z.
    public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
}

public struct Ray
{
    public Vector3 origin;
}

public struct RaycastHit
{
    public Vector3 point;
    public Transform transform;
    public Rigidbody rigidbody;
}

public static class Physics
{
    // The nearest active BoxCollider, on a layer in the mask, whose box holds the ray's point.
    public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
    {
        // distance is ignored here; Unity stops the ray there.
        BoxCollider box = GameObject.Scene
            .Where(g => g.activeInHierarchy && (layerMask >> g.layer & 1) != 0)
            .Select(g => g.GetComponent<BoxCollider>())
            .Where(b => b != null && Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2
                && Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2)
            .OrderBy(b => b.transform.position.z).FirstOrDefault();
        hit = new RaycastHit { point = ray.origin, transform = box?.transform, rigidbody = box?.GetComponent<Rigidbody>() };
        hit.point.z = box?.transform.position.z ?? 0f;
        return box != null;
    }
}

public class Rigidbody : Component
{
    public bool isKinematic;
}

public class SpringJoint : Component
{
    public Rigidbody connectedBody;
}

public class BoxCollider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);
}

public class Renderer : Component
{
    public bool enabled = true;
}

public class Animation : Behaviour
{
    /// <summary>
    /// Every clip lasts this long here, whatever its name; Unity uses each clip's own length.
    /// </summary>
    public const float ClipLength = 2f;
    // The clip played last; it has played through once ClipLength has passed.
    public string current;
    private float started;

    public bool isPlaying => enabled && current != null && Time.time - started < ClipLength;

    public void Play(string clip)
    {
        current = clip;
        started = Time.time;
    }

    /// <summary>
    /// Switches at once; Unity's CrossFade blends over a fade time.
    /// </summary>
    public void CrossFade(string clip) => Play(clip);
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;
    private bool playing;
    private float started;

    public bool isPlaying => playing && (loop || Time.time - started < clip.length);

    public void Play()
    {
        playing = clip != null;
        started = Time.time;
    }

    public void Stop() => playing = false;
}

public class Gyroscope
{
    public Vector3 rotationRate;
}

public static class Input
{
    // The finger is mouse button 0: pressed this frame, held, released this frame.
    public static bool mouseDown, mouseHeld, mouseUp;
    public static Vector3 mousePosition;
    public static readonly Gyroscope gyro = new Gyroscope();

    public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
}

public static class Microphone
{
    private static float until;

    public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
    {
        // loop and frequency are ignored: recording always ends after lengthSec, while Unity with
        // loop set keeps recording until stopped.
        until = Time.time + lengthSec;
        return new AudioClip { name = "Recording", length = lengthSec };
    }

    public static bool IsRecording(string deviceName) => Time.time < until;
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Random
{
    private static readonly System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Mathf
{
    public const float Rad2Deg = 57.29578f;

    public static float Abs(float f) => Math.Abs(f);
    public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    public static int RoundToInt(float f) => (int)Math.Round(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
