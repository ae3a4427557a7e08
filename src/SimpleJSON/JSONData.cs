using UnityEngine;

namespace SimpleJSON
{
    /// <summary>
    /// A string, number, true, false or null, kept as its text (null for JSON null).
    /// </summary>
    public class JSONData : JSONNode
    {
        private string m_Data;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        public override string Value
        {
            get { return m_Data; }
        }
    }
}
