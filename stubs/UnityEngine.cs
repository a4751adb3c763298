// A plain stand-in of the Unity engine, not the engine: only the members that the puzzle scripts
// call, plus what a host (the tests, the example) needs to play the engine's part. There is no
// rendering, physics or scene loading; the host builds the objects and sends the messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The stand-in's one vector type: positions and the mouse position are 2D.</summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    /// <summary>The host sets the mouse position and which button went down this frame.</summary>
    public static class Input
    {
        public static Vector2 mousePosition;
        /// <summary>The button that went down this frame, or -1 for none.</summary>
        public static int mouseButtonDown = -1;

        public static bool GetMouseButtonDown(int button)
        {
            return button == mouseButtonDown;
        }
    }

    /// <summary>A position in its parent's space: no rotation, no scale.</summary>
    public class Transform
    {
        private Transform parent;
        private readonly List<Transform> children = new List<Transform>();

        public Vector2 localPosition { get; set; }

        public Vector2 position
        {
            get
            {
                if (parent == null) return localPosition;
                Vector2 origin = parent.position;
                return new Vector2(origin.x + localPosition.x, origin.y + localPosition.y);
            }
            set
            {
                Vector2 origin = parent == null ? new Vector2(0, 0) : parent.position;
                localPosition = new Vector2(value.x - origin.x, value.y - origin.y);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }
    }

    public class GameObject
    {
        public string name;
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the parameterless method of that name, private or public, on each component;
        /// does nothing while the object is inactive.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (!activeSelf) return;
            foreach (MonoBehaviour component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method != null) method.Invoke(component, null);
            }
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }
}
