// Stand-in for the Unity engine: game objects, components and the few engine classes that the
// game's scripts call. It is not Unity: there is no rendering, physics or sound.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        private List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string value) { return tag == value; }

        /// <summary>
        /// Unlike Unity, which runs Awake inside AddComponent on an active object, this stub only
        /// registers the behaviour. Its Awake waits for the next SceneManager.Update.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                SceneManager.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
            {
                if (component is T)
                {
                    return component as T;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive) where T : class
        {
            if (!includeInactive && !active)
            {
                return;
            }
            foreach (var component in components)
            {
                if (component is T)
                {
                    found.Add(component as T);
                }
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        /// <summary>Copies the object with its components and children; the copy has no parent.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Unlike Unity, the copy keeps the original's name without a "(Clone)" suffix. Its
            // behaviours are also not awoken during the call; they wait for the next
            // SceneManager.Update.
            return original.Copy(null);
        }

        private GameObject Copy(Transform parent)
        {
            var copy = (GameObject)MemberwiseClone();
            copy.components = new List<Component>();
            foreach (var component in components)
            {
                copy.Attach(component.Copy());
            }
            copy.transform = (Transform)copy.components[0];
            copy.transform.children = new List<Transform>();
            copy.transform.parent_ = null;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal Transform parent_;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parent_; } }

        /// <summary>World position: the stand-in adds up local positions and ignores rotation and scale.</summary>
        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            if (parent_ != null)
            {
                parent_.children.Remove(this);
            }
            parent_ = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public RenderTexture targetTexture;
    }

    public class MeshRenderer : Component
    {
        /// <summary>World bounds of the blank placeholder mesh: a unit cube at the object's position.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public class AudioSource : Behaviour
    {
    }

    public class Sprite
    {
        public string name;
    }

    public class Texture
    {
        public int width, height;
    }

    public class RenderTexture : Texture
    {
        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }
    }

    public static class LayerMask
    {
        /// <summary>The project's layer names (its settings), by layer number.</summary>
        public static string[] LayerNames = new string[32];

        public static int NameToLayer(string layerName) { return Array.IndexOf(LayerNames, layerName); }
    }

    public static class Resources
    {
        /// <summary>The art is missing: every prefab is a blank placeholder with one unit-size mesh.</summary>
        public static T Load<T>(string path) where T : class
        {
            // Unity returns null for a path with no asset. For a GameObject this stub never
            // returns null and builds a new placeholder on every call.
            var placeholder = new GameObject(path);
            placeholder.AddComponent<MeshRenderer>();
            return placeholder as T;
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}
