// Stand-in for the Unity engine (see the README): the base of scene objects, with the static
// find, copy and destroy calls that the scripts make.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The first component of type T on an active object, enabled or not.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(x => x.activeInHierarchy).SelectMany(x => x.Components).OfType<T>().ToArray();
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroyed.Add((GameObject)obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            ((GameObject)obj).Remove();
        }

        /// <summary>
        /// Copies the object with its children and components; a reference in the copy to a part of
        /// the original points at the copy's own part.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = original.Copy(parent, copies);

            foreach (var component in copies.Values.OfType<Component>())
            {
                foreach (var field in component.GetType().GetFields())
                {
                    if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var part))
                    {
                        field.SetValue(component, part);
                    }
                }
            }

            return copy;
        }
    }
}
