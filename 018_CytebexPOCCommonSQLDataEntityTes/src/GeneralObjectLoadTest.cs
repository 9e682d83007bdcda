/*
 * Checks that entity types can be queried through DataAccessor and reports how many rows each type
 * returns. The report is printed to the console and also returned to the caller. There are two
 * routes. TestLoadObject2 walks a fixed array of typed LoadQuery calls built by GetData.
 * TestLoadObjects takes runtime types from the objs array and calls the generic LoadQuery by
 * reflection. Both ask for MergeOption.OverwriteChanges, so any entity the context already tracks
 * gets the values the database holds, and each report line has the form "className=X<tabs>row
 * count loaded=N".
 */
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Linq;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class GeneralObjectLoadTest
    {
        /// <summary>
        /// Sample instances whose runtime types decide which entity sets TestLoadObjects queries.
        /// Only GetType is used on them, so adding a type to that test means adding an instance of
        /// it here.
        /// </summary>
        private static BaseDO[] objs = new BaseDO[]
        {
            new AnalyteDO(),new TestItemDO(),new OperatorDO(),new DeviceModelDO(),new MethodDO()
        };

        /// <summary>
        /// Walks the queries from GetData and runs each one. For each it appends a line with the
        /// trimmed element type name and the row count, then prints and returns the whole report.
        /// </summary>
        public static string TestLoadObject2()
        {
            DataAccessor da = DataAccessor.GetInstance();
            da.LoadQuery<TestItemDO>(MergeOption.OverwriteChanges);
            

            StringBuilder sb = new StringBuilder();
            foreach (var query in GetData())
            {
                // FirstOrDefault runs the query for at most one row; a null result means the set
                // returned no rows.
                var firstItem = query.FirstOrDefault();
                // ElementType is the entity type the query yields, and its short name labels the
                // report line.
                string className = query.ElementType.Name;
                if (firstItem == null)
                {
                    sb.Append(String.Format("className={0}\t\trow count loaded={1}\n\r", className, "No data"));
                }
                // Cuts the name at its first underscore, so "AnalyteDO_X" becomes "AnalyteDO". A
                // name with no underscore, or one that starts with "_", is kept as it is, because
                // IndexOf returns -1 or 0 there and the test needs a value above 0.
                if (className.IndexOf("_") > 0)
                {
                    className = className.Substring(0, className.IndexOf("_"));
                }
                // Count runs as a separate query from FirstOrDefault above, so each pass of the
                // loop goes to the data source twice.
                int loadedCount = query.Count();
                sb.Append(String.Format("className={0}\t\trow count loaded={1}\n\r", className, loadedCount));
            }

            Console.WriteLine(sb.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Reports row counts for the types in objs without writing a LoadQuery&lt;T&gt; call for
        /// each one. Each type is found at run time and the generic method is closed over it by
        /// reflection. One report line is appended per type, then the text is printed and returned.
        /// </summary>
        public static string TestLoadObjects()
        {
            StringBuilder sb = new StringBuilder();
            foreach (BaseDO obj in objs)
            {
                Type type = obj.GetType();
                Activator.CreateInstance(type);
                DataAccessor accessor = DataAccessor.GetInstance();
                // Picks the open generic LoadQuery overload whose only parameter is a MergeOption.
                // First throws InvalidOperationException if no method matches, so renaming
                // LoadQuery or changing that signature breaks this lookup at run time, not at
                // compile time.
                var loadMethod = accessor.GetType().GetMethods().First(m => m.Name == "LoadQuery" && m.IsGenericMethodDefinition
                    && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(MergeOption));
                // MakeGenericMethod closes LoadQuery over the runtime type, so AnalyteDO gives
                // LoadQuery<AnalyteDO>. The "as" cast gives null rather than an exception when the
                // returned object is not an IQueryable<BaseDO>.
                var query = loadMethod.MakeGenericMethod(type).Invoke(accessor, new object[] { MergeOption.OverwriteChanges }) as IQueryable<BaseDO>;
                // A null query and an empty one are both reported as "No data". The ||
                // short-circuits, so FirstOrDefault is never called on a null query.
                if (query == null || query.FirstOrDefault() == null)
                {
                    sb.Append(String.Format("className={0}\t\trow count loaded={1}\n\r", type.Name, "No data"));
                }
                else
                {
                    // This is reached only after FirstOrDefault found a row, so any number
                    // reported here is at least 1.
                    int loadedCount = query.Count();
                    sb.Append(String.Format("className={0}\t\trow count loaded={1}\n\r", type.Name, loadedCount));
                }
            }

            Console.WriteLine(sb.ToString());
            return sb.ToString();
        }

        
        /// <summary>
        /// Builds one OverwriteChanges query per listed entity type, each typed as
        /// IQueryable&lt;BaseDO&gt; so they fit in one array. The order of this list is the order
        /// of lines in TestLoadObject2's report.
        /// </summary>
        private static IQueryable<BaseDO>[] GetData()
        {
            IQueryable<BaseDO>[] result = new IQueryable<BaseDO>[]
            {
                    DataAccessor.GetInstance().LoadQuery<AddressDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteByCartridgeTypeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteByOrderDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteByPanelDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteGroupDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteRangeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteRangeLimitDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<AnalyteUnitConfigDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CartridgeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CertAdminConfigDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CertAutoCriteriaDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CertificationAuditLogDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CertificationDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CertTestDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CertTestOptionDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ClinicalCommentDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<CollectionSiteDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ConsumptionDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ConsumptionTypeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ContactDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<DataDownLoadDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<DeviceCommentDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ExceptionDefDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ExceptionDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ExtraItemDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<FlagDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<FlagTypeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<FunctionDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ImageCommentDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<InventoryAdminDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<InventoryEventDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<LocationInventoryByEventDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<LocationInventoryDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<LogMessageDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<MaintenanceDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<MaintenanceTypeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<MaterialDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<MethodDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperationLogDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorByLocationDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorGroupByOperatorDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorGroupDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorNoteDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorUIPreferenceDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OrderDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PanelByRoleDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PanelDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PasswordHisDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PasswordPolicyDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PatientContactDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PatientDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<PrivilegeDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<ProcessingStatusDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<QCLockoutStatusDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<QCRecordDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<QCRecordGroupDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<RecordTransferDO>(MergeOption.OverwriteChanges),
                    DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges)
            };
            // The queries are run by the caller's FirstOrDefault and Count calls.
            return result;
        }
    }
}
