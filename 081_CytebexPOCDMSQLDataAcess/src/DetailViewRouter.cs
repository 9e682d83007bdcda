using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DetailViewRouter
    {
        //After controller application is up, there will be only a small number
        //partition tables: 8 by default or up to 16. So we don't clean resouce anyway!

        //Only those partition tables who v_ prefix can have record detail view, the view is like this:
        // For a table named: DM_TestItem_2004_11, the view is like this:
        // v_DM_TestItem_2004_11;

        #region singleton
        private static readonly DetailViewRouter _Mgr = new DetailViewRouter();
        /// <summary>
        /// _Init runs only from the private constructor, so this flag is always false when checked
        /// there.
        /// </summary>
        private bool _INITED = false;
        /// <summary>
        /// This is 0 at startup, so the first FindView asks the detector with a count of 0 and may
        /// reload the map that the constructor has just loaded.
        /// </summary>
        private static int _CurrentPartCount=0;

        #region public interface
        public static DetailViewRouter Instance
        {
            get
            {
                return _Mgr;
            }
        }
        #endregion //public interface

        #endregion //singleton

        #region Cache
        private IDictionary<string, DetailDataView> _DetailViewMap = 
                                        new Dictionary<string, DetailDataView>();

        #endregion //Cache

        #region Methods
        private DetailViewRouter()
        {
            _Init();
        }

        /// <summary>
        /// These fixed views are added under the schema "IVISDM" regardless of partitions, so
        /// FindView finds them only when that schema name is passed in.
        /// </summary>
        protected IDictionary<string, string> GetPrimaryDetailViews()
        {
            //the case here is there is no need to create a table.
            //there is v_TableName for theATableName. This is the primary initial design
            //which do not has a table to refer to.
            return new Dictionary<string,string>
            {
                {
                    //functy = record detail test type
                    FunctionTypeDef.RecordDetail_TestItem,
                    "DM_V_TestItem"
                },
                {
                    FunctionTypeDef.RecordDetail_Annotation,
                    "DM_V_TestAnnotation"
                },
                {
                    FunctionTypeDef.RecordDetail_RecordFlag,
                    "DM_V_TestRecordFlag"
                },
                {
                    FunctionTypeDef.RecordDetail_CriticalNote,
                    "DM_V_CriticalNotification"
                },
                {
                    FunctionTypeDef.RecordDetail_InternalSIM,
                    "DM_V_InternalSim4DF"
                },
                {
                    FunctionTypeDef.RecordDetail_ExtraItem,
                    "DM_V_ExtraItem"
                },
                {
                    FunctionTypeDef.RecordDetail_RepetSet,
                    "DM_V_RepeatRecordSet"
                },
                {
                    FunctionTypeDef.RecordDetail_RecordTransfer,
                    "DM_V_RecordTransfer"
                },
                {
                    FunctionTypeDef.FuncTypeAuditTrail,
                    "DM_V_AuditTrail"
                }
            };
        }
        //case-sensitive 'string' pk
        private void _LoadData()
        {
            // Clearing first makes a reload replace the map instead of adding to it; Add throws if
            // two partition views share a schema and function.
            this._DetailViewMap.Clear();

            DataAccessor dataAccessor = new DataAccessor();
                        
            // Only partition views of type "S" are loaded, matched case-sensitively.
            IQueryable<PartitionViewDO> PVDOs =
                dataAccessor.LoadQuery<PartitionViewDO>(System.Data.Objects.MergeOption.OverwriteChanges).
                Where(c=>c.Type=="S");

            foreach (PartitionViewDO PVDO in PVDOs)
            {
                string schemaName = PVDO.TablePartition.SchemaName;
                DetailDataView ddv =
                    new DetailDataView(schemaName, PVDO.FunctionName, PVDO.Name);
                this._DetailViewMap.Add(ddv.Key, ddv);
            }

            //also add primaty detail view which wont create table
            {
                var dic = this.GetPrimaryDetailViews();
                foreach (string funType in dic.Keys)
                {
                    //just for convenience, use a fixed schemaName
                    string viewName = dic[funType];
                    DetailDataView ddv = new DetailDataView("IVISDM", funType, viewName);
                    // Add throws if a partition view already used IVISDM with the same function
                    // type.
                    this._DetailViewMap.Add(ddv.Key, ddv);
                }
            }

        }
        
        #region utilities
        private string _ComposeViewKey(string schemaName, string funcName)
        {
            // The key must match the one DetailDataView builds, as "IVISDM~" plus the function
            // type, or lookups miss.
            return schemaName + "~" + funcName;
        }
        #endregion //utilities
        #endregion //Methods

        #region Init

        private void _Init()
        {
            if(!_INITED)
            {
                _LoadData();
            }

            _INITED=true;
        }

        #endregion //Init

        #region interface
        public string FindView(string schemaName,string funcName)
        {
            //asume to refresh cache:
            //only the partition counts is diff from previous one we are crrent in cache.

            int newPartCount = 0;

            // The map reloads only when the partition count changes; the reload and the lookup
            // run under a lock on the map.
            string key = _ComposeViewKey(schemaName, funcName);
            string viewName = "";

            DetailDataView ddv = null;
            lock (this._DetailViewMap)
            {
                if ( NewPartitionDetector.HasNewParition(DetailViewRouter._CurrentPartCount,out newPartCount))
                {
                    DetailViewRouter._CurrentPartCount = newPartCount;
                    this._LoadData();
                }

                this._DetailViewMap.TryGetValue(key, out ddv);
            }

            if (ddv != null)
            {
                viewName = ddv.ViewName;
            }


            // An unknown schema and function pair returns an empty string, not null.
            return viewName;
        }
        #endregion //interface

    }
}
