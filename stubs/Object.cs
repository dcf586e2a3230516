/*
 * Stand-in for Unity (UnityEngine), which these machines do not have: the scene's objects and
 * their components, with only the members that the project and its example call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || IsNull(a) && IsNull(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localScale = original.transform.localScale;
            // Only the original's own components are copied, and the child objects are not;
            // Unity's Instantiate also clones the whole hierarchy under the original.
            foreach (var component in original.components)
            {
                if (!(component is Transform))
                {
                    clone.Add(component.Clone());
                }
            }

            return clone;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var clone = Instantiate(original, parent);
            clone.transform.position = position;
            return clone;
        }

        // Any other object, such as a Mesh, is only marked as gone.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                obj.destroyed = true;
            }
        }

        // Takes the object, its components and its children out of the scene at once.
        public static void Destroy(GameObject gameObject)
        {
            if (IsNull(gameObject))
            {
                return;
            }

            // Unity delays destruction until after the current Update loop. Here the object reads
            // as null right after the call, and PlayerLoop skips its behaviours for the rest of
            // the frame.
            gameObject.destroyed = true;
            foreach (var child in gameObject.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }

            gameObject.transform.parent = null;
            PlayerLoop.objects.Remove(gameObject);
            foreach (var component in gameObject.components)
            {
                component.destroyed = true;
                (component as MonoBehaviour)?.Call("OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            PlayerLoop.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public T GetComponent<T>() where T : Component
        {
            return components.Find(c => c is T) as T;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.behaviours.Add(behaviour);
                behaviour.Call("Awake");
            }

            return component;
        }

        // A path such as "Parent/Child" is looked up from the scene's root objects down.
        public static GameObject Find(string path)
        {
            GameObject found = null;
            foreach (var part in path.Split('/'))
            {
                // A name with no slash is matched only among root objects here; Unity's Find
                // searches the whole hierarchy for it.
                var candidates = found == null
                    ? PlayerLoop.objects.FindAll(o => o.transform.parent == null)
                    : found.transform.children.ConvertAll(t => t.gameObject);
                found = candidates.Find(o => o.name == part);
                if (found == null)
                {
                    return null;
                }
            }

            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Unity finds these messages (Awake, Start, Update, LateUpdate, OnDestroy) by name.
        internal void Call(string message)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(message, flags, Type.EmptyTypes)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal override Component Clone()
        {
            var clone = (MonoBehaviour)base.Clone();
            clone.started = false;
            return clone;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position adds only the parents' positions; Unity also applies each parent's
            // rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                // Reparenting keeps localPosition, so the world position moves with the new
                // parent; Unity's parent setter keeps the world position instead.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
