using UnityEngine;

namespace RENNOTIA
{
    /// <summary>
    /// What an event or a net message carries to its listeners.
    /// </summary>
    public class EventParameter
    {
        public string p1;
        public object p2;
        public object[] objParameters;
        public GameObject gameobject;
        public proto.RootMsg.RootMessage wp;
    }
}
