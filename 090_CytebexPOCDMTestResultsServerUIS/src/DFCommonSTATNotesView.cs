/*
 * Turns the annotations of one test record into flat, ordered display elements for a notes detail
 * view. Three properties each filter the record's ResultNote annotations by input phase (PRE, DUR,
 * PST) and map them to groups 1, 2 and 3. A subclass hook then adds test-type elements after them,
 * and GetDataElements joins all of these in that fixed order into one array. Subclass constructors
 * must set _DDO before any member is read, because every property reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    public abstract class DFCommonSTATNotesView<T> where T : CommonTestRecordDDO
    {
        /// <summary>
        /// Set by each subclass constructor. If it is null, reading any note property throws.
        /// </summary>
        protected T _DDO = null;

        /// <summary>
        /// Number of display groups the view exposes. Every subclass shown returns 3.
        /// </summary>
        public abstract int GetGroupCount();

        /// <summary>
        /// Hook for test-type elements that are appended after the note groups. It may return null
        /// or an empty list.
        /// </summary>
        protected abstract List<DataElement> GetTestTypeElements();

        /// <summary>
        /// A group with nothing to show returns null and is skipped. A record with no annotations
        /// and no test-type elements therefore yields an empty array, not null.
        /// </summary>
        public virtual DataElement[] GetDataElements()
        {
            List<DataElement> dataElements = new List<DataElement>();

            if (SampleNotes != null)
            {
                dataElements.AddRange(SampleNotes);
            }

            if (Notes != null)
            {
                dataElements.AddRange(Notes);
            }

            if (ResultNotes != null)
            {
                dataElements.AddRange(ResultNotes);
            }

            // The hook is called twice, once for the check and once for the data. An override
            // rebuilds its list on each call, so both calls must return the same content.
            if (GetTestTypeElements() != null)
            {
                dataElements.AddRange(GetTestTypeElements());
            }

            return dataElements.ToArray();
        }

        public List<DataElement> SampleNotes
        {
            get
            {
                // Null or empty annotations give null rather than an empty list, and
                // GetDataElements treats null as an absent group.
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    // Matching uses case-sensitive string equality, so a Type or InputPhase that
                    // differs only in case is left out.
                    var SampleNotes = _DDO.TestAnnotations.Where(c => c.Type == "ResultNote" && c.InputPhase == "PRE").ToList();

                    if (SampleNotes != null && SampleNotes.Count > 0)
                    {
                        List<DataElement> dataElements = new List<DataElement>();
                        // DisplayOrder starts at 1 within the group and follows annotation order,
                        // so three PRE notes get 1, 2 and 3.
                        int displayOrder = 0;
                        foreach (TestAnnotationDDO item in SampleNotes)
                        {
                            displayOrder = displayOrder + 1;
                            DataElement dataElement = new DataElement()
                            {
                                Label = item.Name,
                                Value = item.Value, 
                                DisplayOrder = displayOrder,
                                GroupNum = 1,
                                Category = "SampleNotes",
                                CategoryDisplayOrder = 1,
                                CategoryLabel = string.Empty
                            };
                            dataElements.Add(dataElement);
                        }             
                        return dataElements;
                    }                
                }
                return null;
            }
            // Assigned values are discarded, and the getter always rebuilds from the record.
            set
            {
            }
        }

        public List<DataElement> Notes
        {
            get
            {
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    // Same filtering as SampleNotes for phase DUR, placed in group 2 under the
                    // STAT notes label.
                    var Notes = _DDO.TestAnnotations.Where(c => c.Type == "ResultNote" && c.InputPhase == "DUR").ToList();

                    if (Notes != null && Notes.Count > 0)
                    {
                        List<DataElement> dataElements = new List<DataElement>();
                        int displayOrder = 0;
                        foreach (TestAnnotationDDO item in Notes)
                        {
                            displayOrder = displayOrder + 1;
                            // Only a PTM note with a non-empty value has its decimal point
                            // localized through NumberUtil. All other values pass through
                            // unchanged.
                            DataElement dataElement = new DataElement()
                            {
                                Label = item.Name,
                                Value = ((item.Code == "PTM" && !string.IsNullOrEmpty(item.Value)) ? NumberUtil.LocalizeDecimalPoint(item.Value) : item.Value),
                                DisplayOrder = displayOrder,
                                GroupNum = 2,
                                Category = "Notes",
                                CategoryDisplayOrder = 1,
                                CategoryLabel = TestRecordLabelConstants.STATNotes
                            };
                            dataElements.Add(dataElement);
                        }
                        return dataElements;
                    }


                }
                return null;
            }
            set
            {
            }
        }

        public List<DataElement> ResultNotes
        {
            get
            {
                if (_DDO.TestAnnotations != null && _DDO.TestAnnotations.Count > 0)
                {
                    // Phase PST notes form group 3. In the Patient and Training views, the
                    // critical callback category shares this group with CategoryDisplayOrder 2.
                    var ResultNotes = _DDO.TestAnnotations.Where(c => c.Type == "ResultNote" && c.InputPhase == "PST").ToList();

                    if (ResultNotes != null && ResultNotes.Count > 0)
                    {
                        List<DataElement> dataElements = new List<DataElement>();
                        int displayOrder = 0;
                        foreach (TestAnnotationDDO item in ResultNotes)
                        {
                            displayOrder = displayOrder + 1;
                            DataElement dataElement = new DataElement()
                            {
                                Label = item.Name,
                                Value = item.Value,
                                DisplayOrder = displayOrder,
                                GroupNum = 3,
                                Category = "ResultNotes",
                                CategoryDisplayOrder = 1,
                                CategoryLabel = TestRecordLabelConstants.ResultNotes
                            };
                            dataElements.Add(dataElement);
                        }
                        return dataElements;
                    }

                }
                return null;
            }
            set
            {
            }
        }
    }
}
