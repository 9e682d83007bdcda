using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Dictionary of query parameters carried by IS messages and query commands (for example
    /// "QueryMRN", "Count"); serializable so it travels with the message.
    /// </summary>
    [Serializable]
    public class CDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public CDictionary()
        { }

        protected CDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
