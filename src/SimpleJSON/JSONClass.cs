using UnityEngine;
using System.Collections.Generic;

namespace SimpleJSON
{
    /// <summary>
    /// A JSON object; a key it does not hold gives an empty node.
    /// </summary>
    public class JSONClass : JSONNode
    {
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                return m_Dict.TryGetValue(aKey, out node) ? node : new JSONNode();
            }
            set { m_Dict[aKey] = value; }
        }
    }
}
