// Stand-in for the Unity engine (UnityEngine): objects, components and the lifecycle that Unity
// runs on them (Awake, OnEnable, Start, OnDisable, OnDestroy). Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject gameObject)
                return (T)(Object)gameObject.Clone(null);
            throw new NotSupportedException("The stand-in instantiates GameObjects only.");
        }

        public static Object FindObjectOfType(Type type)
        {
            // Returns the first match in creation order among active objects; Unity does not
            // promise which match it returns.
            foreach (GameObject gameObject in GameObject.scene)
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components)
                        if (type.IsInstanceOfType(component))
                            return component;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        // Unity destroys at the end of the frame; there are no frames here, so it happens at once.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                gameObject.DestroyNow();
            else if (obj is Component component && !component.destroyed)
            {
                component.Disable();
                component.Call("OnDestroy");
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool isAsset;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy =>
            active && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            HierarchyChanged(was);
        }

        // Runs the lifecycle when a change to this object or its parents activates or deactivates it.
        internal void HierarchyChanged(bool wasActive)
        {
            // Start runs here, within the same call, as soon as all woken components have had
            // Awake and OnEnable; Unity delays Start until just before that component's first
            // Update.
            if (!wasActive && activeInHierarchy)
            {
                var woken = new List<Component>();
                Activate(woken);
                foreach (Component component in woken)
                    component.StartOnce();
            }
            else if (wasActive && !activeInHierarchy)
                Deactivate();
        }

        void Activate(List<Component> woken)
        {
            foreach (Component component in components.ToArray())
                if (activeInHierarchy)
                    component.Wake(woken);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeInHierarchy)
                    child.gameObject.Activate(woken);
        }

        void Deactivate()
        {
            foreach (Component component in components.ToArray())
                component.Disable();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.Deactivate();
        }

        internal void DestroyNow()
        {
            if (destroyed)
                return;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            if (activeInHierarchy)
                Deactivate();
            foreach (Component component in components.ToArray())
                Destroy(component);
            transform.parent?.children.Remove(transform);
            scene.Remove(this);
            destroyed = true;
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { active = false };
            copy.transform.SetParent(parent);
            foreach (Component component in components)
                if (!(component is Transform))
                    copy.components.Add(component.CopyFor(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            copy.SetActive(active);
            return copy;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
                if (type.IsInstanceOfType(component))
                    return component;
            return null;
        }

        // Components on inactive objects are left out, as with Unity's includeInactive = false.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy)
                return;
            foreach (Component component in components)
                if (component is T match)
                    found.Add(match);
            foreach (Transform child in transform.children)
                child.gameObject.CollectInChildren(found);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(require.m_Type0) == null)
                    AddComponent(require.m_Type0);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Awake, OnEnable and Start all run before AddComponent returns; Unity runs Awake and
            // OnEnable there but runs Start only later, before the component's first Update.
            if (activeInHierarchy)
                component.WakeAndStart();
            return component;
        }
    }

    public class Component : Object
    {
        bool awake, enabledCalled, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal virtual bool isEnabled => true;

        internal void Wake(List<Component> woken)
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (isEnabled && !enabledCalled && gameObject.activeInHierarchy)
            {
                enabledCalled = true;
                Call("OnEnable");
                woken.Add(this);
            }
        }

        // A component that comes to life on an object already active: Awake, OnEnable, then Start.
        internal void WakeAndStart()
        {
            Wake(new List<Component>());
            StartOnce();
        }

        internal void StartOnce()
        {
            if (!started && enabledCalled && !destroyed)
            {
                started = true;
                Call("Start");
            }
        }

        internal void Disable()
        {
            if (enabledCalled)
            {
                enabledCalled = false;
                Call("OnDisable");
            }
        }

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awake = copy.enabledCalled = copy.started = false;
            return copy;
        }

        // Unity finds the message methods by name, private ones and those of base classes included.
        internal void Call(string message)
        {
            if (!awake && message == "OnDestroy")
                return;
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Behaviour : Component
    {
        bool isOn = true;
        internal override bool isEnabled => isOn;

        public bool enabled
        {
            get => isOn;
            set
            {
                if (isOn == value)
                    return;
                isOn = value;
                if (!value)
                    Disable();
                else if (gameObject.activeInHierarchy)
                    WakeAndStart();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            gameObject.HierarchyChanged(was);
        }

        // A direct child by name, inactive ones included.
        public Transform Find(string childName)
        {
            // Only a direct child's exact name matches, so a path such as a/b gives null; Unity's
            // Transform.Find follows such a path down the hierarchy.
            foreach (Transform child in children)
                if (child.gameObject.name == childName)
                    return child;
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
