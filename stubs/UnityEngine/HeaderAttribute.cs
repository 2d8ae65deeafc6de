// Stand-in for the Unity engine (see the README): a heading for the inspector, which is not rebuilt.
using System;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}
