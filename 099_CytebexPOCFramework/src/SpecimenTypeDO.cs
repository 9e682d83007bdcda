/*
 * Specimen type record with an enable flag, a creation time and two related collections, analyte
 * universal codes and per-device-model entries; its other members come from BaseDO.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class SpecimenTypeDO : BaseDO
    {
        #region Properties
        private ICollection<AnalyteUniversalCodeDO> _analyteUniversalCodes;

        public virtual bool Enable { get; set; } 

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; } 

        /// <summary>
        /// The setter stores a collection only when it is a different instance, so assigning the
        /// same one, or null when already null, changes nothing. The reference is stored, not
        /// copied, so the caller and this object share one collection.
        /// </summary>
        public virtual ICollection<AnalyteUniversalCodeDO> AnalyteUniversalCodes
        { 
            get
            {
                return _analyteUniversalCodes;
            }
            set
            { 
                if (!object.ReferenceEquals(_analyteUniversalCodes, value))
                {
                    _analyteUniversalCodes = value;
                }
            }
        } 
        private ICollection<SpecimenTypeByDevicemodelDO> _specimenTypeByDevicemodels;

        /// <summary>
        /// Uses the same reference check as AnalyteUniversalCodes.
        /// </summary>
        public virtual ICollection<SpecimenTypeByDevicemodelDO> SpecimenTypeByDevicemodels
        { 
            get
            {
                return _specimenTypeByDevicemodels;
            }
            set
            { 
                if (!object.ReferenceEquals(_specimenTypeByDevicemodels, value))
                {
                    _specimenTypeByDevicemodels = value;
                }
            }
        } 
        #endregion

    }
}
