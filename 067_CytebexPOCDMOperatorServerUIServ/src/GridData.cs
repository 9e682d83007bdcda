/*
 * Bundles one page of grid rows with the column names and column models used to render them, as a
 * data contract for the client grid. The rows are of type T, which must derive from BaseDTO and
 * have a parameterless constructor. ToString flattens rows, column names and column models into
 * one block of text.
 */
using System;
using Cytebex.POC.DM.Framework;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    [Serializable]
    [DataContract]
    public class GridData<T> where T : BaseDTO, new()
    {
        /// <summary>
        /// These fields are the values the datatype, sortname and sortorder properties return by
        /// default.
        /// </summary>
        private string _datatype = "jsonstring";
        private string _sortname = "firstname";
        private string _sortorder = "acs";
        [DataMember(IsRequired = true, Name = "colNames")]
        public string[] colNames { get; set; }
        [DataMember(IsRequired = true, Name = "colModel")]
        public GridControlDO.ColumnDO[] colModel { get; set; }
        [DataMember(IsRequired = true, Name = "datastr")]
        public DataPage<T> datastr { get; set; }
        [DataMember(IsRequired = true, Name = "datatype")]
        public string datatype 
        { 
            get 
            { 
                return _datatype; 
            } 
            set
            { 
                value = _datatype; 
            }
        }
        [DataMember(IsRequired = true, Name = "sortname")]
        public string sortname { get 
                                { 
                                    return _sortname; 
                                } 
                                set { _sortname = value; } 
                                }
        [DataMember(IsRequired = true, Name = "sortorder")]
        public string sortorder { get { return _sortorder; } 
                                set { value = _sortorder; } 
                                }

        /// <summary>
        /// Output is each row's ToString, then a blank line, then each column name and each column
        /// model, with every entry followed by ",\n". For example, one row "Ann" and one column
        /// "Name" give "Ann,\n\nName,\n" followed by the column models. datastr, colNames and
        /// colModel must all be non-null, or the loops throw.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;

            foreach (T item in this.datastr.rows)
            {
                result += item.ToString() + ",\n";
            }
            result += "\n";
            foreach (string item in this.colNames)
            {
                result += item + ",\n";
            }
            foreach (GridControlDO.ColumnDO item in this.colModel)
            {
                result += item.ToString() + ",\n";
            }

            return result;
        }
    }
}
