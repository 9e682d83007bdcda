// Stand-in for DevExpress XtraReports (a report renderer no registry serves): the object data
// source a report designer places on a report. Set to a type it only describes the data's shape
// and holds no rows; set to an object or a list it hands that on to the report.
using System.ComponentModel;

namespace DevExpress.DataAccess.ObjectBinding
{
    public class ObjectDataSource : Component, ISupportInitialize
    {
        public ObjectDataSource(IContainer container)
        {
            container.Add(this);
        }

        public object DataSource { get; set; }
        public string Name { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
