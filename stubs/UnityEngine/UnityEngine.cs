// Stand-in for the Unity engine: what the scripts and the host call; nothing draws or plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public class Object
{
    public string name;

    // Copies the object and all in it into the scene, and points the copies' fields at copies.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        Dictionary<object, object> copies = new();
        GameObject Copy(GameObject original)
        {
            // The copy keeps the original's name, unlike Unity, which appends (Clone) to it.
            GameObject copy = (GameObject)original.MemberwiseClone();
            copies[original] = copy;
            SceneManager.objects.Add(copy);
            copy.components = original.components.ConvertAll(component => (Component)(copies[component] = component.MemberwiseClone()));
            copy.children = original.children.ConvertAll(Copy);
            return copy;
        }
        GameObject copy = Copy(original as GameObject);
        foreach (object clone in copies.Values)
        {
            foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(clone) is object value && copies.TryGetValue(value, out object mapped))
                {
                    field.SetValue(clone, mapped);
                }
            }
        }
        // The rotation argument is ignored here, while Unity applies it to the copy.
        copy.transform.position = position;
        return copy as T;
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public List<Component> components = new();
    public List<GameObject> children = new();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        foreach (Type type in components.Prepend(typeof(Transform)))
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            this.components.Add(component);
        }
        SceneManager.objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Unity returns an AsyncOperation here, but this stub returns nothing and only records the
    /// name.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    // Calls the method, private ones too, on each component of an active object.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in activeSelf ? components : new())
        {
            // A component without the method is skipped silently, unlike Unity, which by default
            // reports an error when no receiver is found.
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 eulerAngles;

    public Vector3 forward
    {
        get
        {
            float pitch = eulerAngles.x * MathF.PI / 180, yaw = eulerAngles.y * MathF.PI / 180;
            return new(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
        }
    }

    /// <summary>
    /// Angles are summed and never wrapped, unlike Unity, which rotates about local axes and
    /// reports eulerAngles within 0 to 360.
    /// </summary>
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new(xAngle, yAngle, zAngle));
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Material : Object
{
}

public class Renderer : Component
{
    public Material material;
}

public class Collider : Component
{
}

public class Collision
{
    public Collider collider;
}

public class AudioSource : Component
{
    public int plays;
    public void Play() => plays++;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record struct Color(float r, float g, float b, float a);

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}

public static class Time
{
    /// <summary>
    /// The frame time is a fixed quarter second, unlike Unity, which measures each frame.
    /// </summary>
    public static float deltaTime = 0.25f;
}

public enum KeyCode
{
    Space,
    Escape
}

// Reads the frame's line of input.
public static class Input
{
    public static string[] words;
    public static bool GetKeyDown(KeyCode key) => key.ToString().ToLower() == words[0];
    public static float GetAxis(string axisName) => words[0] == "mouse" ? float.Parse(words[axisName == "Mouse X" ? 1 : 2]) : 0;
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}
