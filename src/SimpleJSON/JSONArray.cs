using UnityEngine;
using System.Collections.Generic;

namespace SimpleJSON
{
    /// <summary>
    /// A JSON array; an index past its end gives an empty node.
    /// </summary>
    public class JSONArray : JSONNode
    {
        private List<JSONNode> m_List = new List<JSONNode>();

        public int Count
        {
            get { return m_List.Count; }
        }

        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < m_List.Count ? m_List[aIndex] : new JSONNode(); }
        }

        public void Add(JSONNode aItem)
        {
            m_List.Add(aItem);
        }
    }
}
