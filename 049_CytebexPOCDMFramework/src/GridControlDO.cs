/*
 * Describes a data grid for XML serialization: page size, dimensions, a paging flag, column names,
 * per-column image flags and full column definitions in ColumnDO.
 */
using System;
using System.Xml.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    [Serializable()]
    public class GridControlDO
    {
        /// <summary>
        /// The property names are lowercase and carry no XmlElement attribute, so the serialized
        /// element names are exactly these names, and renaming a property changes the XML.
        /// </summary>
        public int pagerowcount { get; set; }
        public string height { get; set; }
        public string width { get; set; }
        public bool ispaging { get; set; }
        /// <summary>
        /// XmlArrayItem sets the element name of each array entry, here colnames; isimagelist
        /// entries are written as colnamestype.
        /// </summary>
        [XmlArrayItem("colnames")]
        public string[] colnames { get; set; }
        [XmlArrayItem("colnamestype")]
        public bool[] isimagelist { get; set; }

        [XmlArrayItem("ColumnDO")]
        public ColumnDO[] ColumnList { get; set; }

        /// <summary>
        /// The grid's sort and format types of a column, by name.
        /// </summary>
        public enum ColumnType { text, date, datetime }

        [Serializable()]
        public class ColumnDO
        {
            public string align { get; set; }
            public string name { get; set; }
            public string index { get; set; }
            /// <summary>
            /// Nullable flags let a column leave an option unset, which is distinct from an
            /// explicit false.
            /// </summary>
            public bool? editable { get; set; }
            public bool? hidden { get; set; }
            public string edittype { get; set; }
            public string sorttype { get; set; }
            public string datefmt { get; set; }
            public string datatype { get; set; }
            public string order { get; set; }
            public bool? sortable { get; set; }
            public string width { get; set; }
            public bool? resizable { get; set; }
            public string formatter { get; set; }
            public Formatoption formatoptions { get; set; }

            public class Formatoption
            {
                public string srcformat { get; set; }
                public string newformat { get; set; }
                public bool? disabled { get; set; }
            }
        }

    }
}
