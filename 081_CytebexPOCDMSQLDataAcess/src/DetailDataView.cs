/*
 * Pairs a view name with a key built from a schema name and a function name joined by a tilde;
 * schema IVISDM and function QC give the key IVISDM~QC.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DetailDataView
    {
        private string _Key;
        private string _ViewName;

        public DetailDataView(string schemaName, string funcName, string viewName)
        {
            _Key = CreateKey(schemaName, funcName);
            _ViewName = viewName;

        }

        public string Key
        {
            get { return _Key; }
        }

        public string ViewName
        {
            get { return _ViewName; }
        }

        public string CreateKey(string schemaName, string funcName)
        {
            return schemaName + "~" + funcName;
        }


    }
}
