/*
 * Builds a list of T from a DataTable by creating one T per row and copying in each column whose
 * name matches a public property of T.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    ///     Converts data table rows into typed objects.
    /// </summary>
    public class Converters<T>
    {
        /// <summary>
        /// All or nothing: if any property lacks a matching column or rejects the column's value
        /// type, the error is logged and null is returned instead of a partial list. An empty table
        /// gives an empty list.
        /// </summary>
        public List<T> FromDataTableToList(DataTable dataTable)
        {
            List<T> list = new List<T>();
            Type type = typeof(T);
            PropertyInfo[] properties = type.GetProperties();

            foreach (DataRow row in dataTable.Rows)
            {
                // Activator.CreateInstance needs a public parameterless constructor on T and
                // throws otherwise; that exception is not caught here.
                object model = Activator.CreateInstance(type);

                foreach (PropertyInfo property in properties)
                {
                    try
                    {
                        object value = row[property.Name];
                        // DBNull cells are skipped, so the property keeps whatever value the
                        // constructor gave it.
                        if (value != DBNull.Value)
                        {
                            property.SetValue(model, value, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceLog.LogInfo(ObjectName.DECategory, "Error converting table to class: " + property.Name + ": " + ex.ToString());
                        return null;
                    }
                }

                T newRow = (T) model;
                list.Add(newRow);
            }

            return list;
        }
    }
}
