/*
 * Holds an index name and type as two settable strings. The two-argument constructor takes the
 * name first and the type second.
 */
using System;

namespace Cytebex.POC.DM.DataTrimming
{
    public class IndexDTO
    {
        private string _indexType;
        private string _indexName;

        public IndexDTO(string name, string type)
        {
            this._indexType = type;
            this._indexName = name;
        }

        public IndexDTO()
        {

        }

        public string Type { get => _indexType; set => _indexType = value; }
        public string Name { get => _indexName; set => _indexName = value; }
    }
}
