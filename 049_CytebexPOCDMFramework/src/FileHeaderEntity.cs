/*
 * Describes one column of a file header: its label, the property it maps to, whether it is
 * required, its order and length, and its data type.
 */
namespace Cytebex.POC.DM.Framework
{
    public class FileHeaderEntity
    {
        /// <summary>
        /// The numbers are set explicitly, so reordering the members keeps stored values unchanged.
        /// </summary>
        public enum DataType
        {
            ST = 0,
            DTT = 1,
            INT = 2,
            // the operator certificate template's text columns
            String = 3
        }
        public string Label { get; set; }
        public string ObjectPropertyName { get; set; }
        public bool IsRequired { get; set; }
        public int DisplayOrder { get; set; }
        public int ColumnLength { get; set; }
        public DataType ColumnDataType { get; set; }
    }
}
