// A stand-in for the Unity engine: its objects, components and behaviours, with only the
// members that the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // False for null and for what has been destroyed, as in the engine.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        // Copies a game object with its components and their field values into the scene; a
        // component passed in copies its object and returns the copy's component.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                // Each component is a shallow copy, so arrays and lists in its fields stay shared
                // with the original. Unity instead gives the clone its own copies of serialized
                // arrays and lists.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Player.destroying.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public void SetActive(bool value)
        {
            // Only the flag changes here, unlike Unity, whose SetActive also calls OnEnable or
            // OnDisable on the object's scripts.
            activeSelf = value;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
        public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public Component AddComponent(string className) => Add((Component)Activator.CreateInstance(typeof(GameObject).Assembly.GetType("UnityEngine." + className)));

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Active objects of the scene only.
        public static GameObject Find(string name) => Player.objects.Find(g => g.activeSelf && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public Component[] GetComponents(Type type) => gameObject.GetComponents(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Player.invokes.Add((this, methodName, Player.time + time, 0));
        }

        // The engine refuses a repeat rate that is not above 0.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0)
                throw new System.ArgumentException("Invoke repeat rate has to be larger than 0");
            Player.invokes.Add((this, methodName, Player.time + time, repeatRate));
        }

        // Runs to the first yield now, then a step each frame after Update.
        public void StartCoroutine(IEnumerator routine)
        {
            // This stub returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine
            // handle.
            if (routine.MoveNext())
                Player.coroutines.Add((this, routine));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Messages are found by name, as the engine does.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public void LookAt(Transform target)
        {
            LookAt(target, new Vector3(0, 1, 0));
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(target.position - position, worldUp);
        }

        public Vector3 TransformPoint(float x, float y, float z) => position + rotation * new Vector3(x * localScale.x, y * localScale.y, z * localScale.z);
    }
}
