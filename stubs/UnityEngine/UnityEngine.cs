// stand-in for the Unity engine, not the engine itself: only the members src/PlayerScript.cs
// calls, plus what example/ needs to play the engine's part (add a component, read whether an
// object is active, set the keys of the frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
        public static readonly Vector2 zero = new Vector2(0f, 0f);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        //unit length in the same direction; too short a vector becomes zero
        public Vector2 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y);
                return length > 1e-5f ? new Vector2(x / length, y / length) : zero;
            }
        }
    }

    public class GameObject
    {
        public bool activeSelf = true; //read by the engine's part; set with SetActive
        private List<Component> components = new List<Component>();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public string tag;
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public static class Input
    {
        private static HashSet<string> keys = new HashSet<string>(); //keys held and pressed this frame

        //the engine's part sets the keys of each frame
        public static void SetKeys(IEnumerable<string> frameKeys)
        {
            keys = new HashSet<string>(frameKeys);
        }

        //unity's default axes: a/d and left/right, s/w and down/up
        public static float GetAxisRaw(string axis)
        {
            bool negative = axis == "Horizontal" ? keys.Contains("a") || keys.Contains("left") : keys.Contains("s") || keys.Contains("down");
            bool positive = axis == "Horizontal" ? keys.Contains("d") || keys.Contains("right") : keys.Contains("w") || keys.Contains("up");
            return (positive ? 1f : 0f) - (negative ? 1f : 0f);
        }

        public static bool GetKeyDown(string key)
        {
            return keys.Contains(key);
        }
    }
}
