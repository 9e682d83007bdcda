/*
 * Holds a column name and a descending flag. The parameterless constructor leaves the name null
 * and the flag false until the properties are set.
 */
namespace Cytebex.POC.DM.DataTrimming
{
    public class IndexColumnDTO
    {
        private bool _isDescending;
        private string _colName;

        public IndexColumnDTO(bool isDescending, string colName)
        {
            this._isDescending = isDescending;
            this._colName = colName;
        }

        public IndexColumnDTO()
        {

        }

        public bool IsDescending { get => _isDescending; set => _isDescending = value; }
        public string ColName { get => _colName; set => _colName = value; }
    }
}
