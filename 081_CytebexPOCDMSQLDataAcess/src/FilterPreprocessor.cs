/*
 * Base preprocessing of search filters, where each inner list stands for one filter through its
 * first FilterDO and known names are rewritten by FilterTransformer delegates. PreProcessFilter
 * first runs _ProcessQCControlIDFilter, which renames proficiency, calibration-verification and
 * sample ID filters to SampleID and appends a matching test-type filter. Each filter then goes
 * through its registered handler or the empty-date rule. The constructor's _Init must run first,
 * since it builds the handler table and loads test-type keys and the flag cache from the database.
 * The test-type filters and flag cache are static, so each new instance reloads them for all.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class FilterPreprocessor : DefaultFilterPreProcessor
    {
        /// <summary>
        /// Test-type filters are shared by all instances. _Init overwrites them on each
        /// construction, and _ProcessQCControlIDFilter appends these same objects to its results.
        /// </summary>
        private static FilterDO _ControlTestTypeFilter = null;
        private static FilterDO _ProficiencyTestTypeFilter = null;
        private static FilterDO _CalverTestTypeFilter = null;
        /// <summary>
        /// Static list that each constructor refreshes, holding one entry per cached flag.
        /// </summary>
        protected static List<CachedItemDTO> _FlagCachedItems = new List<CachedItemDTO>();
        /// <summary>
        /// Per-instance guard, so _Init registers handlers once per object. Dictionary.Add would
        /// throw if a name were registered a second time.
        /// </summary>
        private bool _Inited = false;
        /// <summary>
        /// Maps a filter Name to the transform that PreProcessFilter applies to a copy of that
        /// filter.
        /// </summary>
        private IDictionary<string, FilterTransformer.Transform> _FilterName2Handler =
            new Dictionary<string, FilterTransformer.Transform>();

        public FilterPreprocessor()
        {
            _Init();
        }

        /// <summary>
        /// The result starts as a new outer list holding the same inner lists, so renaming a filter
        /// here also shows in the result. Example: [[ProficiencyID with no value]] becomes
        /// [[SampleID = "-1~1"], [proficiency test-type filter]]. Names with no test-type match add
        /// nothing.
        /// </summary>
        protected List<List<BaseDO>> _ProcessQCControlIDFilter(List<List<BaseDO>> filterList)
        {
            List<List<BaseDO>> resultList = new List<List<BaseDO>>();
            resultList.AddRange(filterList);
            foreach (var lst in filterList)
            {
                FilterDO diffFilter = null;
                var filterDO = lst.FirstOrDefault();
                FilterDO tmpFilterDO = null;
                if (filterDO != null)
                {
                    diffFilter = (FilterDO)filterDO;
                    if (diffFilter.Name.Equals("ProficiencyID"))
                    {
                        tmpFilterDO = _ProficiencyTestTypeFilter;
                    }
                    else if (diffFilter.Name.Equals("CalVerKitNum"))
                    {
                        tmpFilterDO = _CalverTestTypeFilter;
                    }
                    else if (diffFilter.Name.Equals("SampleID"))
                    {
                        tmpFilterDO = _ControlTestTypeFilter;
                    }
                    if (tmpFilterDO != null)
                    {
                        List<BaseDO> tmpLst = new List<BaseDO>();
                        // All three matched ID names are rewritten to SampleID, so later steps see
                        // a single name.
                        diffFilter.Name = "SampleID";
                        tmpLst.Add(tmpFilterDO);
                        resultList.Add(tmpLst);
                    }
                    if (tmpFilterDO != null && String.IsNullOrEmpty(diffFilter.ItemValues))
                    {
                        diffFilter.ItemValues = "-1~1";
                    }
                }

            }
            return resultList;

        }

        /// <summary>
        /// Each kept filter ends up in its own inner list. Handled names run on a new FilterDO
        /// holding only Name, DataType and ItemValues, so the caller's object stays as it was. Such
        /// a filter is dropped if its handler leaves ItemValues empty. Empty date filters are
        /// changed in place instead, and lists starting with null are dropped.
        /// </summary>
        public override List<List<BaseDO>> PreProcessFilter(List<List<BaseDO>> filterListInput)
        {

            var filterList = _ProcessQCControlIDFilter(filterListInput);

            List<List<BaseDO>> resultList = new List<List<BaseDO>>();

            if (filterList.Count == 0)
            {
                return filterList;
            }

            // clone a copy
            foreach (var lst in filterList)
            {
                var aFilter = lst.FirstOrDefault();
                if (aFilter != null)
                {
                    var recordFilter = aFilter as FilterDO;
                    FilterDO itemFilter = new FilterDO()
                    {
                        Name = recordFilter.Name,
                        DataType = recordFilter.DataType,
                        ItemValues = recordFilter.ItemValues
                    };
                    if (itemFilter.Name.Equals("OperatorFullName"))
                    {
                        // An empty operator full name becomes "0" first, so
                        // TransformOprFullName2PKID always receives a non-empty value.
                        if(string.IsNullOrEmpty(itemFilter.ItemValues))
                            itemFilter.ItemValues = "0";
                        FilterTransformer.Transform handler = _FilterName2Handler[itemFilter.Name];
                        handler(itemFilter);
                        // TransformOprFullName2PKID operates on itemFilter
                        if (!String.IsNullOrEmpty(itemFilter.ItemValues))
                        {
                            List<BaseDO> transFormedFilter = new List<BaseDO>();
                            transFormedFilter.Add(itemFilter);
                            resultList.Add(transFormedFilter);
                        }

                    }
                    else if (_FilterName2Handler.Keys.Contains(recordFilter.Name))
                    {
                        FilterTransformer.Transform handler = _FilterName2Handler[recordFilter.Name];
                        handler(itemFilter);
                        if (!String.IsNullOrEmpty(itemFilter.ItemValues))
                        {
                            List<BaseDO> transFormedFilter = new List<BaseDO>();
                            transFormedFilter.Add(itemFilter);
                            resultList.Add(transFormedFilter);
                        }
                    }
                    else if (recordFilter.DataType == FilterDataType.Date && String.IsNullOrEmpty(recordFilter.ItemValues))
                    {
                        recordFilter.ItemValues = DefaultFilterPreProcessor._InvalidDTTDef;
                        resultList.Add(lst);
                    }
                    else
                    {
                        resultList.Add(lst);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Default hook that returns the list unchanged, so a subclass can override it.
        /// </summary>
        protected virtual List<List<BaseDO>> _ProcessDDOBasedFilter(List<List<BaseDO>> filterListInput)
        {
            return filterListInput;
        }


        /// <summary>
        /// Handlers are registered before the database is read. First throws if no test type is
        /// named PROFICIENCY, CALVER_CONTROL or CONTROL, which makes construction fail. Each key is
        /// stored as text, so ID 7 becomes "7".
        /// </summary>
        protected void _Init()
        {
            if (_Inited == false)
            {
                _FilterName2Handler.Add("OperatorID", new FilterTransformer.Transform(FilterTransformer.TransformOperatorIDFilter));
                _FilterName2Handler.Add("OperatorName", new FilterTransformer.Transform(FilterTransformer.TransformOperatorNameFilter));
                _FilterName2Handler.Add("OperatorFullName",
                    new FilterTransformer.Transform(FilterTransformer.TransformOprFullName2PKID));
                _FilterName2Handler.Add("QCFileDefPKID",
                    new FilterTransformer.Transform(FilterTransformer.TransformQCFileLotNum));
                _FilterName2Handler.Add("CartridgeLotNum",
                    new FilterTransformer.Transform(FilterTransformer.TransformCartridgeLotNum));
                _FilterName2Handler.Add("Status", new FilterTransformer.Transform(FilterTransformer.TransformQCStatusFilter));

                DataAccessor _DataAccessor = new DataAccessor();
                long proficiency = -1;
                long calverTestTypePKID = -1;
                long controlId = -1;
                var testTypeLst = _DataAccessor.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
                proficiency = testTypeLst.Where(c => c.Name == "PROFICIENCY").First().ID;
                calverTestTypePKID = testTypeLst.Where(c => c.Name == "CALVER_CONTROL").First().ID;
                controlId = testTypeLst.Where(c => c.Name == "CONTROL").First().ID;
                // A fresh QCRecordFilterDef is made for each of the three test types before its
                // TestTypePKID filter is taken.
                QCRecordFilterDef filter = new QCRecordFilterDef();
                _ControlTestTypeFilter = filter.TestTypePKID;
                _ControlTestTypeFilter.ItemValues = controlId + "";
                filter = new QCRecordFilterDef();
                _ProficiencyTestTypeFilter = filter.TestTypePKID;
                _ProficiencyTestTypeFilter.ItemValues = proficiency + "";
                filter = new QCRecordFilterDef();
                _CalverTestTypeFilter = filter.TestTypePKID;
                _CalverTestTypeFilter.ItemValues = calverTestTypePKID + "";

                // Only active flags named FlagDef.OPERATOR_CERT_EXPIRED are cached. Removing any
                // entry with the same key first keeps one entry per name in the static list,
                // however many instances are built.
                var flags = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true);

                foreach (var flagDO in flags)
                {
                    if (flagDO.Name == FlagDef.OPERATOR_CERT_EXPIRED)
                    {
                        _FlagCachedItems.RemoveAll(i => i.Key == flagDO.Name);
                        _FlagCachedItems.Add(new CachedItemDTO() { Key = flagDO.Name, ID = flagDO.ID + "" });
                    }

                }
                _Inited = true;

            }


        }
    }

}
