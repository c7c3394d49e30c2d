// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform). It is not the engine: it keeps objects in one list and lets
// EngineHost send them the engine's messages. Only the members that src/ calls are here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => EngineHost.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => EngineHost.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object Instantiate(Object original) => EngineHost.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineHost.Clone(original, position, rotation);

        public static Object FindObjectOfType(Type type) =>
            EngineHost.Active().SelectMany(go => go.components).FirstOrDefault(c => type.IsInstanceOfType(c));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab, active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Attach(new Transform());
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && !prefab && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            var before = Tree().Where(go => go.activeInHierarchy).ToList();
            active = value;
            foreach (var go in Tree().ToList())
            {
                if (go.activeInHierarchy && !before.Contains(go)) EngineHost.Activate(go);
                else if (!go.activeInHierarchy && before.Contains(go)) EngineHost.Deactivate(go);
            }
        }

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() =>
            Tree().Where(go => go == this || go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            if (component is Transform replacement)
            {
                // A RectTransform takes the place of the plain Transform, as on UI objects.
                replacement.localPosition = transform.localPosition;
                replacement.children.AddRange(transform.children);
                foreach (var child in replacement.children) child.parentTransform = replacement;
                replacement.parentTransform = transform.parentTransform;
                replacement.parentTransform?.children.Insert(replacement.parentTransform.children.IndexOf(transform), replacement);
                replacement.parentTransform?.children.Remove(transform);
                components.Remove(transform);
            }
            Attach(component);
            if (activeInHierarchy) EngineHost.Wake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (component is Transform t) transform = t;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => EngineHost.Active().FirstOrDefault(go => go.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.Active().FirstOrDefault(go => go.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Active().Where(go => go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        // Called on the copy that Instantiate makes, and when the object becomes active.
        internal virtual void Cloned() { }
        internal virtual void Activated() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;

        internal override void Cloned() { awoken = started = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName) => EngineHost.StartCoroutine(this, methodName);
        public void StopCoroutine(string methodName) => EngineHost.routines.ForEach(r => r.done |= r.owner == this && r.name == methodName);
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.calls.Add(new EngineHost.Call { owner = this, name = methodName, at = Time.now + time, repeat = repeatRate });
        public void CancelInvoke() => EngineHost.calls.RemoveAll(c => c.owner == this);
        public void CancelInvoke(string methodName) => EngineHost.calls.RemoveAll(c => c.owner == this && c.name == methodName);
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        Vector3 LossyScale() => parentTransform is null ? localScale : Vector3.Scale(parentTransform.LossyScale(), localScale);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.LossyScale(), localPosition);
            set => localPosition = parentTransform is null ? value : Vector3.Unscale(value - parentTransform.position, parentTransform.LossyScale());
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void SetAsLastSibling()
        {
            if (parentTransform is null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
