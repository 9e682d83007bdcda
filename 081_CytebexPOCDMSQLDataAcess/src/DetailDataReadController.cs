/*
 * Dispatches detail reads for a test record. Static handler objects each bind a function name to a
 * DetailDataReader method. On first use, _Init builds two tables: one from record type name to an
 * ordered handler list, and one from function name to a single handler. Handle either walks the
 * list for the record's runtime type or looks up each requested function. It resolves the view
 * through DetailViewRouter from the schema and function name, then calls the reader on the
 * caller's connection.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

using TestRecordDDO = Cytebex.POC.DM.Framework.TestRecordDDO;
using CRecords = Cytebex.POC.DM.Framework.CommonTestRecordDDO;
using DataLogTestRecordDDO = Cytebex.POC.DM.Framework.DataLogTestRecordDDO;
using FailedTestRecordDDO = Cytebex.POC.DM.Framework.FailedTestRecordDDO;
using DFFailedTestRecordDDO = Cytebex.POC.DM.Framework.DFFailedTestRecordDDO;
using QCRecordPKID = Cytebex.POC.DM.Framework.QCTestRecordDDO;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DetailDataReadController : IDetailDataHandler
    {
        /// <summary>
        /// Signature every DetailDataReader method matches so it can be stored in a handler; each
        /// fills part of the record in place from the named view over the caller's open connection.
        /// </summary>
        internal delegate void ReadDataItem(CRecords ddo,
            string viewName, SqlConnection conn);

        /// <summary>
        /// Keyed by the unqualified runtime type name (Type.Name), so the lookup depends on the
        /// record's exact class name.
        /// </summary>
        static IDictionary<string, List<DetailDataItemHandler>> _MapDDO2Handlers = null;
        /// <summary>
        /// Keyed by FunctionTypeDef strings; requested functions are looked up by their ToString()
        /// text, so that text has to equal these strings to find a handler.
        /// </summary>
        static IDictionary<string, IDetailDataHandler> _MapFunc2Handlers = null;

        /// <summary>
        /// Set once both tables are built; until the first Handle call runs _Init, both tables are
        /// null.
        /// </summary>
        static bool _INITED = false;

        #region  DataItems
        /// <summary>
        /// Handlers are shared static instances: the same object sits in several type lists and in
        /// the function table, so a change to one affects every path that uses it.
        /// </summary>
        static DetailDataItemHandler _TestItemHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_TestItem,
            DataReader = DetailDataReader.ReadTestItems
        };
        static DetailDataItemHandler _AnnotationHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_Annotation,
            DataReader = DetailDataReader.ReadTestAnnotations
        };
        static DetailDataItemHandler _ExtraItemHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_ExtraItem,
            DataReader = DetailDataReader.ReadExtraItems
        };
        static DetailDataItemHandler _RecordFlagtemHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_RecordFlag,
            DataReader = DetailDataReader.ReadTestRecordFlags
        };
        static DetailDataItemHandler _RepeatTestHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_RepetSet,
            DataReader = DetailDataReader.ReadRepeatRecordSet
        };
        static DetailDataItemHandler _CriticalNoteHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_CriticalNote,
            DataReader = DetailDataReader.ReadCriticalNotes
        };

        static DetailDataItemHandler _InternalSIMHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.RecordDetail_InternalSIM,
            DataReader = DetailDataReader.ReadInternalSIM
        };

        /// <summary>
        /// Keyed by the audit-trail function type rather than a RecordDetail constant, yet it is in
        /// every type list.
        /// </summary>
        static DetailDataItemHandler _AuditTrailHandler = new DetailDataItemHandler
        {
            FuncName = FunctionTypeDef.FuncTypeAuditTrail,
            DataReader = DetailDataReader.ReadAuditTrail
        };
        #endregion

        /// <summary>
        /// Each entry's ToString() text serves both as the handler key and as the function name
        /// given to the view router, so one string picks both the reader and its view; entries run
        /// in list order.
        /// </summary>
        public virtual void Handle(CRecords ddo, string schemaName,
                List<Cytebex.POC.Framework.DetailFunctionType> funcNames, SqlConnection conn)
        {
            _Init();

            DetailViewRouter router = DetailViewRouter.Instance;
            foreach (var f in funcNames)
            {
                IDetailDataHandler handler = null;
                _MapFunc2Handlers.TryGetValue(f.ToString(), out handler);
                // For a DetailDataItemHandler, this overload calls its reader delegate with the
                // resolved view name.
                handler.Handle(ddo, router.FindView(schemaName, f.ToString()), conn);
            }
        }
        /// <summary>
        /// Loads every detail kind registered for the record's runtime type, in the order of that
        /// type's list, giving each reader the view the router finds for the schema and the
        /// handler's FuncName.
        /// </summary>
        public virtual void Handle(CRecords ddo, string schemaName, SqlConnection conn)
        {
            _Init();

            DetailViewRouter router = DetailViewRouter.Instance;
            string ddoName = ddo.GetType().Name;
            List<DetailDataItemHandler> handlers = null;
            _MapDDO2Handlers.TryGetValue(ddoName, out handlers);
            foreach(var h in handlers)
            {
                var viewName = router.FindView(schemaName, h.FuncName);
                h.DataReader.Invoke(ddo, viewName, conn);
            }
        }

        /// <summary>
        /// Builds the tables lazily; both Handle overloads call it first because the tables start
        /// out null.
        /// </summary>
        private static void _Init()
        {
            if (!_INITED)
            {
                // Failed and DF-failed records share the data-log handler set; each Get…Handlers
                // call creates a new list, so no two type entries share a list object.
                _MapDDO2Handlers = new Dictionary<string, List<DetailDataItemHandler>>
                {
                    {typeof(TestRecordDDO).Name , GetPatientTestHandlers()},
                    {typeof(QCTestRecordDDO).Name , GetQCHandlers()},
                    {typeof(DataLogTestRecordDDO).Name,GetdataLogHandlers()},
                    {typeof(FailedTestRecordDDO).Name,GetFailedTestHandlers()},
                    {typeof(DFFailedTestRecordDDO).Name,GetFailedTestHandlers()}
                };

                _MapFunc2Handlers = new Dictionary<string, IDetailDataHandler>
                {
                    {FunctionTypeDef.RecordDetail_TestItem, _TestItemHandler},
                    {FunctionTypeDef.RecordDetail_Annotation, _AnnotationHandler},
                    {FunctionTypeDef.RecordDetail_RecordFlag, _RecordFlagtemHandler},
                    {FunctionTypeDef.RecordDetail_CriticalNote, _CriticalNoteHandler },
                    {FunctionTypeDef.RecordDetail_InternalSIM, _InternalSIMHandler },
                    {FunctionTypeDef.RecordDetail_ExtraItem, _ExtraItemHandler},
                    {FunctionTypeDef.RecordDetail_RepetSet, _RepeatTestHandler},
                    {FunctionTypeDef.FuncTypeAuditTrail, _AuditTrailHandler}
                };

                _INITED = true;
            }
        }

        /// <summary>
        /// Patient records get all eight detail kinds, including repeat-test sets, which appear
        /// only here and in the detail-and-history list.
        /// </summary>
        private static List<DetailDataItemHandler> GetPatientTestHandlers()
        {
            var handlers = new List<DetailDataItemHandler>
                                            {_TestItemHandler
                                             ,_AnnotationHandler
                                             ,_ExtraItemHandler
                                             ,_RecordFlagtemHandler
                                             ,_RepeatTestHandler
                                             ,_CriticalNoteHandler
                                             ,_InternalSIMHandler
                                             ,_AuditTrailHandler
                                            };

            return handlers;
        }

        /// <summary>
        /// Same handlers in the same order as the patient list, open to subclasses;
        /// DetailAndHistoryReadController uses it without going through _Init or the type table.
        /// </summary>
        protected static List<DetailDataItemHandler> _GetPatientDetailAndHistoryHandlers()
        {
            var handlers = new List<DetailDataItemHandler>
                                            {_TestItemHandler
                                             ,_AnnotationHandler
                                             ,_ExtraItemHandler
                                             ,_RecordFlagtemHandler
                                             ,_RepeatTestHandler
                                             ,_CriticalNoteHandler
                                             ,_InternalSIMHandler
                                             ,_AuditTrailHandler
                                            };

            return handlers;
        }

        /// <summary>
        /// QC records leave out the repeat-test set and read the audit trail before critical notes
        /// and internal simulators.
        /// </summary>
        private static List<DetailDataItemHandler> GetQCHandlers()
        {
            var handlers = new List<DetailDataItemHandler>
                                            {_TestItemHandler
                                             ,_AnnotationHandler
                                             ,_ExtraItemHandler
                                             ,_RecordFlagtemHandler
                                             ,_AuditTrailHandler
                                             ,_CriticalNoteHandler
                                             ,_InternalSIMHandler
                                            };

            return handlers;
        }

        /// <summary>
        /// Data-log records read test items, annotations, extra items, audit trail and internal
        /// simulators, with no flags, critical notes or repeat sets.
        /// </summary>
        private static List<DetailDataItemHandler> GetdataLogHandlers()
        {
            var handlers = new List<DetailDataItemHandler>
                                            {_TestItemHandler
                                             ,_AnnotationHandler
                                             ,_ExtraItemHandler
                                             ,_AuditTrailHandler
                                             ,_InternalSIMHandler
                                            };

            return handlers;
        }

        /// <summary>
        /// Failed records reuse the data-log set as a fresh list.
        /// </summary>
        private static List<DetailDataItemHandler> GetFailedTestHandlers()
        {
            return GetdataLogHandlers();
        }
    }
}
