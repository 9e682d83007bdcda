/*
 * A key paired with an untyped value. Callers must cast Value to its real type, and neither member
 * is checked for null.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class SysConfigItemDTO
    {
        public SysConfigItemDTO(string key, Object value)
        {
            _Key = key;
            _Value = value;
        }

        private string _Key;

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private Object _Value;

        public Object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }
}
