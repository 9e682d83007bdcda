/*
 * Base entry for cached lookup data: a string ID, a key and an untyped value, all freely settable.
 * Subclasses fill ID from a numeric key and add their own read-only fields. The parameterless
 * constructor leaves everything null, Options included.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class CachedItemDTO
    {
        private String _ID;
        private String _Key;
        private Object _Value;

        public CachedItemDTO() { }

        /// <summary>
        /// Arguments come as key, id, value, with key first, which differs from the property order.
        /// </summary>
        public CachedItemDTO(String k,String id, Object v)
        {
            _Key = k;
            _Value = v;
            _ID = id;
        }

        /// <summary>
        /// The unique identifier in string type.
        /// </summary>
        public String ID { get { return _ID; } set { _ID = value; } }

        public String Key { get { return _Key; } set { _Key = value; } }
        public Object Value { get { return _Value; } set { _Value = value; } }

        ///<summary>
        /// This attribute is used by rick clients only. It is purposed to hold the options for this cached item.
        ///</summary>
        public List<CachedItemOption> Options { get; set; }
    }
}
