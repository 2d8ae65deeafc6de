// Stand-in for the Unity engine (see the README): an object of the scene, holding components and
// children through its transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> Components = new List<Component>();
        internal bool Destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Public list and event fields start empty, not null, as Unity's serializer leaves them.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };

            foreach (var field in typeof(T).GetFields())
            {
                if (!field.IsStatic && field.FieldType.IsGenericType && field.GetValue(component) == null)
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }

            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // Only sets the flag in this stub; Unity also runs OnEnable or OnDisable on its
            // components.
            activeSelf = value;
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copies[this] = copy;
            copies[transform] = copy.transform;

            foreach (var component in Components.Skip(1))
            {
                var clone = component.Clone();
                copy.Components.Add(clone);
                copies[component] = clone;
            }

            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform, copies);
            }

            return copy;
        }

        internal void Remove()
        {
            transform.parent = null;

            foreach (var part in transform.GetComponentsInChildren<Transform>())
            {
                part.gameObject.Destroyed = true;
                Engine.Objects.Remove(part.gameObject);
            }
        }
    }
}
