// Stand-in for the Unity engine (see the README): a part attached to a GameObject.
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The components of type T on this object and everything below it.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.Components.OfType<T>()
                .Concat(transform.children.SelectMany(x => x.GetComponentsInChildren<T>())).ToArray();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }
}
