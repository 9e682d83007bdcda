/*
 * Maps a filter value key to a replacement string through a static dictionary, and is reached
 * through a singleton that is created on first use. Transform throws when the key is missing or
 * when it maps to a null or empty string.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class FilterValueMapper
    {
        private static FilterValueMapper _mapper;
        private static IDictionary<string, string> _DicData;

        public static FilterValueMapper Instance
        {
            get
            {
                // The instance is created on first access, with no locking.
                if (_mapper == null)
                {
                    _mapper = new FilterValueMapper();
                }
                return _mapper;
            }
        }

        public string Transform(string key)
        {
            string value = null;
            _DicData.TryGetValue(key, out value);
            // A key that is missing and a key mapped to an empty string both end in the exception.
            if (string.IsNullOrEmpty(value))
            {
                throw new Exception("FilterValue: input key is not in the defined dic data: input key: " + key);
            }
            return value;
        }


        private FilterValueMapper()
        {
            _Init();
        }

        private void _Init()
        {
        }
    }
}
