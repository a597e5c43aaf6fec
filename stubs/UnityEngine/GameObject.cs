// Stand-in for the Unity engine: GameObject, with its components, tag, active state and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _activeSelf = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Host.scene.Add(this);
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (var type in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform)))
                AddComponent(type);
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy)
                Host.OnActivationChanged(this, !wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components a RequireComponent attribute names first; a Transform subclass
        /// replaces the object's transform.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null)
                    AddComponent(required.m_Type0);
            }

            var component = (Component)Activator.CreateInstance(type, true);
            if (component is Transform newTransform)
            {
                newTransform.CopyFrom(transform);
                components.Remove(transform);
                components.Insert(0, newTransform);
                newTransform.gameObject = this;
                transform = newTransform;
                return newTransform;
            }

            Attach(component);
            if (component is Behaviour behaviour)
                Host.OnBehaviourAdded(behaviour);
            return component;
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Host.scene.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.scene.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }

        /// <summary>Calls the method of that name on every behaviour of this object that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Host.Send(behaviour, methodName, value);
        }

        internal override void DestroyNow()
        {
            foreach (var child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            foreach (var component in components.ToArray())
                component.DestroyNow();
            transform.SetParent(null);
            Host.scene.Remove(this);
            base.DestroyNow();
        }
    }
}
