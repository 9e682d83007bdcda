/*
 * Builds FilterDO query filters and looks up criteria categories, sub categories and operators for
 * the tracker manager. Every filter factory gives a FilterDO whose Name and Description are the
 * same fixed field name, with a Multiple UI control, LoadOutboudData off, and ItemValues holding
 * the caller's value as text. The long overloads mark the value Int64, and most string overloads
 * mark it DropDownList. The category lookups load their whole table once through the shared
 * DataAccessor and then search that cached list by code. Operator lookups query on every call.
 */
#region namespace
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
#endregion

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
		
        #region Global Variables

        Cytebex.POC.DM.AudiTrailMgmt.AuditTrailMgr _auditMgr;
        IList<OCMOprCmpTrackerDDO> _allUnGroupedTrackers;
        /// <summary>
        /// Shared accessor created with the instance; the parameterless lookups and both category
        /// caches read through it, while the two-argument GetOprDOById can use a caller's accessor
        /// instead.
        /// </summary>
        DataAccessor da = new DataAccessor();
        IList<OCMProfileDO> _allProfiles;
        IList<OCMOprCmpTrackerDDO> _allGroupedTrackers;
        IList<OCMOperatorCompetencyDO> _allOperatorCmps;

        #endregion

        #region Filter
        /// <summary>
        /// String overload: the text goes into ItemValues unchanged and is typed DropDownList,
        /// while the long overload types it Int64; both target the same LocationPKID field.
        /// </summary>
        internal FilterDO LocationPKIDFilter(string locationId)
        {
            FilterDO locationFlt = new FilterDO
            {
                Name = "LocationPKID",
                Description = "LocationPKID",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = locationId
            };

            return locationFlt;
        }
        internal FilterDO LocationPKIDFilter(long locationId)
        {
            FilterDO locationFlt = new FilterDO()
            {
                Name = "LocationPKID",
                Description = "LocationPKID",
                DataType = FilterDataType.Int64,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = locationId.ToString()
            };

            return locationFlt;
        }

        /// <summary>
        /// ItemValues holds the enum member's name from ToString(), not its numeric value, so
        /// whatever reads the filter must match on names.
        /// </summary>
        internal FilterDO CertPhaseFilter(CertificationPhase certPhase)
        {
            FilterDO certPhaseFlt = (new FilterDO()
            {
                Name = "CertPhase",
                Description = "CertPhase",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = certPhase.ToString()
            });

            return certPhaseFlt;
        }

        /// <summary>
        /// Same shape as ProfileSourceFilter below; only Name and Description differ, so picking
        /// the wrong one filters a different field.
        /// </summary>
        internal FilterDO RecertProfileSourceFilter(string profileSource)
        {
            FilterDO profileSourceFlt = new FilterDO
            {
                Name = "RecertProfileSource",
                Description = "RecertProfileSource",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = profileSource
            };

            return profileSourceFlt;

        }

        internal FilterDO ProfileSourceFilter(string profileSource)
        {
            FilterDO profileSourceFlt = new FilterDO
            {
                Name = "ProfileSource",
                Description = "ProfileSource",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = profileSource
            };

            return profileSourceFlt;

        }

        /// <summary>
        /// Calling ToString() on a string returns the same text, and a null deviceModelId throws
        /// NullReferenceException here.
        /// </summary>
        internal FilterDO DeviceModelPKIDFilter(string deviceModelId)
        {
            FilterDO deviceModelPKIDFlt = new FilterDO()
            {
                Name = "DeviceModelPKID",
                Description = "DeviceModelPKID",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = deviceModelId.ToString()
            };

            return deviceModelPKIDFlt;
        }

        /// <summary>
        /// Int64 counterpart of the string overload above; a value of 15 becomes ItemValues "15".
        /// </summary>
        internal FilterDO DeviceModelPKIDFilter(long deviceModelId)
        {
            FilterDO deviceModelPKIDFlt = new FilterDO()
            {
                Name = "DeviceModelPKID",
                Description = "DeviceModelPKID",
                DataType = FilterDataType.Int64,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = deviceModelId.ToString()
            };

            return deviceModelPKIDFlt;
        }

        /// <summary>
        /// Int64 typed filter; the long becomes its decimal text, so 1024 gives "1024".
        /// </summary>
        internal FilterDO OperatorPKIDFilter(long OperatorPKID)
        {
            FilterDO OperatorPKIDFlt = new FilterDO()
            {
                Name = "OperatorPKID",
                Description = "OperatorPKID",
                DataType = FilterDataType.Int64,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = OperatorPKID.ToString()
            };

            return OperatorPKIDFlt;
        }

        /// <summary>
        /// DropDownList typed variant; a null argument throws NullReferenceException at the
        /// ToString() call.
        /// </summary>
        internal FilterDO OperatorPKIDFilter(string OperatorPKID)
        {
            FilterDO OperatorPKIDFlt = new FilterDO()
            {
                Name = "OperatorPKID",
                Description = "OperatorPKID",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = OperatorPKID.ToString()
            };

            return OperatorPKIDFlt;
        }

        /// <summary>
        /// Starts as a String filter and switches to DropDownList only for an empty string.
        /// </summary>
        internal FilterDO RecertProfilePKIDFilter(string recertProfilePKID)
        {
            FilterDO recertProfileFlt = (new FilterDO()
            {
                Name = "RecertProfilePKID",
                Description = "RecertProfilePKID",
                DataType = FilterDataType.String,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = recertProfilePKID
            });

            // "" matches and becomes DropDownList, while "42" stays String; null is not equal to
            // String.Empty, so a null argument also stays String.
            if (recertProfilePKID == String.Empty)
            {
                recertProfileFlt.DataType = FilterDataType.DropDownList;
            }
            return recertProfileFlt;
        }

        /// <summary>
        /// Int64 typed filter with no empty-value special case, unlike the string overload.
        /// </summary>
        internal FilterDO RecertProfilePKIDFilter(long recertProfilePKID)
        {
            FilterDO recertProfileFlt = (new FilterDO()
            {
                Name = "RecertProfilePKID",
                Description = "RecertProfilePKID",
                DataType = FilterDataType.Int64,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = recertProfilePKID.ToString()
            });

            return recertProfileFlt;
        }

        /// <summary>
        /// Int64 typed filter; 7 becomes ItemValues "7".
        /// </summary>
        internal FilterDO OprCmpPKIDFilter(long oprCmpPKID)
        {
            FilterDO oprCmpPKIDFlt = new FilterDO
            {
                Name = "OprCmpPKID",
                Description = "OprCmpPKID",
                DataType = FilterDataType.Int64,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = oprCmpPKID.ToString()
            };

            return oprCmpPKIDFlt;
        }

        /// <summary>
        /// DropDownList typed variant of the filter above; a null argument throws at ToString().
        /// </summary>
        internal FilterDO OprCmpPKIDFilter(string oprCmpPKID)
        {
            FilterDO oprCmpPKIDFlt = new FilterDO
            {
                Name = "OprCmpPKID",
                Description = "OprCmpPKID",
                DataType = FilterDataType.DropDownList,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = oprCmpPKID.ToString()
            };

            return oprCmpPKIDFlt;
        }

        /// <summary>
        /// The only filter typed CommaSeperatedText; the string goes into ItemValues as given, with
        /// no splitting or checking here.
        /// </summary>
        internal FilterDO TrackerIDFilter(string ddoId)
        {
            FilterDO tracker = new FilterDO
            {
                Name = "TrackerID",
                Description = "TrackerID",
                DataType = FilterDataType.CommaSeperatedText,
                UIControlType = FilterUIControlType.Multiple,
                LoadOutboudData = false,
                ItemValues = ddoId
            };


            return tracker;

        }
        #endregion

        #region Query

        /// <summary>
        /// Loads every category on first use and keeps the list for later calls. Categories added
        /// to the store afterwards are not seen by this instance, because nothing here reloads the
        /// list.
        /// </summary>
        public OCMCriteriaCategoryDO GetCriteriaCatByCode(string code)
        {
            if (_allCategories == null)
            {
                // OverwriteChanges makes the query replace values on entities the context already
                // tracks with what the store holds.
                _allCategories = da.LoadQuery<OCMCriteriaCategoryDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
            }

            if (_allCategories != null)
            {
                // Linear scan with case-sensitive string equality; returns the first match when
                // codes repeat, and null when none match.
                return _allCategories.Where(n => n.Code == code).FirstOrDefault();
            }
            return null;

        }

        /// <summary>
        /// Same lazy load and first-match search as GetCriteriaCatByCode, over the sub category
        /// list instead.
        /// </summary>
        public OCMCriteriaSubCategoryDO GetCriteriaSubCatByCode(string code)
        {
            if (_allSubCategories == null)
            {
                _allSubCategories = da.LoadQuery<OCMCriteriaSubCategoryDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
            }

            if (_allSubCategories != null)
            {
                return _allSubCategories.Where(n => n.Code == code).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// No cache: every call runs a query through the instance accessor, and it returns null
        /// when no operator has that ID.
        /// </summary>
        public OperatorDO GetOprDOById(long oprId)
        {
            return da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(n => n.ID == oprId).FirstOrDefault();
        }

        /// <summary>
        /// Passing an accessor runs the lookup in that accessor's context, so the result belongs
        /// with the caller's other loaded objects. A null accessor falls back to the instance's
        /// own.
        /// </summary>
        public OperatorDO GetOprDOById(DataAccessor da, long oprId)
        {
            if (da != null)
            {
                return da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(n => n.ID == oprId).FirstOrDefault();
            }
            else
            {
                return GetOprDOById(oprId);
            }
        }
        #endregion
    }
}
