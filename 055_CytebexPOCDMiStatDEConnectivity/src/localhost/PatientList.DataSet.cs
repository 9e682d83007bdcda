/*
 * Builds the DataSet for the DMI patient list by hand, with one table named Patient that has seven
 * columns in a fixed order. The nested table class creates its columns in its constructor and
 * keeps a reference to each one, so callers can fill rows by column instead of by name string.
 */
namespace Cytebex.POC.DM.iStatDEConnectivity.localhost
{
    using System;
    using System.Data;

    /// <summary>
    /// The DMI's patient list: a DataSet with one Patient table, sent whole by SetPatientsAll.
    /// </summary>
    public partial class PatientList : DataSet
    {
        private PatientDataTable tablePatient;

        /// <summary>
        /// The names set here, "PatientList" and "Patient", appear as the element names when the
        /// DataSet is written as XML.
        /// </summary>
        public PatientList()
        {
            this.DataSetName = "PatientList";
            this.tablePatient = new PatientDataTable();
            this.Tables.Add(this.tablePatient);
        }

        public PatientDataTable Patient
        {
            get { return this.tablePatient; }
        }

        public class PatientDataTable : DataTable
        {
            /// <summary>
            /// Column order is fixed by this sequence, which also sets the ordinal position of each
            /// value in a row's ItemArray.
            /// </summary>
            public PatientDataTable() : base("Patient")
            {
                this.InstitutionColumn = this.Columns.Add("Institution", typeof(string));
                this.IDColumn = this.Columns.Add("ID", typeof(string));
                this.FNameColumn = this.Columns.Add("FName", typeof(string));
                this.MIColumn = this.Columns.Add("MI", typeof(string));
                this.LNameColumn = this.Columns.Add("LName", typeof(string));
                // DOB is typed DateTime, so a row accepts only DateTime values or DBNull there;
                // strings are rejected.
                this.DOBColumn = this.Columns.Add("DOB", typeof(DateTime));
                this.GenderColumn = this.Columns.Add("Gender", typeof(string));
            }

            /// <summary>
            /// Set once in the constructor; the private setters keep callers from swapping in
            /// another column.
            /// </summary>
            public DataColumn InstitutionColumn { get; private set; }

            public DataColumn IDColumn { get; private set; }

            public DataColumn FNameColumn { get; private set; }

            public DataColumn MIColumn { get; private set; }

            public DataColumn LNameColumn { get; private set; }

            public DataColumn DOBColumn { get; private set; }

            public DataColumn GenderColumn { get; private set; }
        }
    }
}
