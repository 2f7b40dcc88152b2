// Stands in for Unity's Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only whole GameObjects can be destroyed here; passing a component throws
            // InvalidCastException, where Unity removes just that component.
            GameObject go = (GameObject)obj;
            Engine.destroys[go] = MathF.Min(Engine.destroys.GetValueOrDefault(go, float.MaxValue), Time.time + t);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Fields are copied memberwise, so a copied script still references the original's
            // objects and components; Unity's Instantiate repoints references inside the cloned
            // object to the copy.
            copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf) Send(value ? "OnEnable" : "OnDisable");
            activeSelf = value;
        }

        // Sends a message to the behaviours of this object: all of them, or those that are awake and enabled.
        internal void Send(string message, object argument = null, bool awakeAndEnabled = true)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !awakeAndEnabled || b.awake && b.enabled).ToList())
            {
                b.Send(message, argument);
            }
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Objects.Find(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            if (c is MonoBehaviour b) b.awake = b.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (value != on && this is MonoBehaviour b && b.awake && gameObject.activeSelf) b.Send(value ? "OnEnable" : "OnDisable");
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        // Calls the script's own method of that name, public or private, as Unity sends its messages.
        internal void Send(string message, object argument = null)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, argument == null ? null : [argument]);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 eulerAngles => new Vector3(0f, 0f, rotation.angle);
        public Vector3 right => new Vector3(MathF.Cos(rotation.angle * MathF.PI / 180f), MathF.Sin(rotation.angle * MathF.PI / 180f), 0f);
    }

    public class SerializeField : Attribute;

    public class RequireComponent(Type requiredComponent) : Attribute
    {
        internal readonly Type type = requiredComponent;
    }
}
