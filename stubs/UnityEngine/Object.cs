// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only what the game, the player and the tests call. Messages are found by name on
// every MonoBehaviour of an object, private ones included; Engine.cs runs the frame that sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => original.Clone(position);

        // A GameObject goes at the end of the frame; anything else (a texture) at once.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Engine.doomed.Add(gameObject);
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(GameObject target) => target.dontDestroy = true;

        /// <summary>
        /// Searches GameObjects only, so a component type such as MonoBehaviour gives an empty
        /// array here, unlike Unity, which finds components of that type.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.Where(g => g.activeInHierarchy).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool prefab, dontDestroy;
        bool active = true;

        public GameObject(string name) : this(name, false) { }

        // A prefab belongs to no scene: never updated, found or hit.
        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            if (!prefab) Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value && !prefab) Engine.Activated(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (!prefab) Engine.Added(component);
            return component;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Message(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>
        /// Matches the whole name only, where Unity also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal bool IsUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));

        // Field values are copied; a field that points at this object or one of its components
        // points at the clone's.
        internal GameObject Clone(Vector3 position)
        {
            GameObject copy = new GameObject(name + "(Clone)", true) { tag = tag, active = active };
            var map = new Dictionary<object, object> { [this] = copy, [transform] = copy.transform };
            // Only this object's own components are copied, not its children, unlike Unity's
            // Instantiate, which copies the whole hierarchy.
            foreach (Component component in components.Skip(1))
            {
                Component clone = component.CloneFor(copy);
                map[component] = clone;
            }
            foreach (Component clone in copy.components.Skip(1)) clone.Remap(map);
            copy.transform.position = position;
            copy.prefab = false;
            Engine.objects.Add(copy);
            foreach (Component clone in copy.components) Engine.Added(clone);
            return copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneFor(GameObject copy)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
            return clone;
        }

        internal void Remap(Dictionary<object, object> map)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value != null && !field.FieldType.IsValueType && map.TryGetValue(value, out object clone)) field.SetValue(this, clone);
                }
        }
    }

    // Positions only: no rotation or scale.
    public class Transform : Component
    {
        internal Transform parent { get; private set; }
        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent = newParent;
            position = world;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        public static void print(object message) => Debug.Log(message);

        // Calls the method of that name if this behaviour has one; a method with no parameter is
        // called even when a value is sent. An exception is logged and the game goes on, as in Unity.
        internal bool Message(string name, object value)
        {
            if (!methods.TryGetValue((GetType(), name), out MethodInfo method))
            {
                method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(GetType(), name)] = method;
            }
            if (method == null) return false;
            try
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            return true;
        }
    }

    public class WaitForEndOfFrame { }
}
