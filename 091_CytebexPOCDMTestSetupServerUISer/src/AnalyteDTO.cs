/*
 * Carries one analyte's name, description, units, group, numeric ID, value type and active flag.
 * Every constructor leaves the strings non-null and the unit list allocated, so callers can read
 * and append without null checks.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteDTO
    {
        public string AnalyteName { get; set; }
        public string Description { get; set; }
        public List<string> ApplicableUnits { get; set; }
        public string AnalyteGroup { get; set; }
        public int AnalyteID { get; set; }
        public string ValueType { get; set; }
        public bool Active { get; set; }

        public AnalyteDTO()
        {
            AnalyteName = string.Empty;
            Description = string.Empty;
            ApplicableUnits = new List<string>();
            AnalyteGroup = string.Empty;
            AnalyteID = 0;
            ValueType = string.Empty;
            Active = false;
        }

        public AnalyteDTO(string analyteName)
        {
            AnalyteName = analyteName;
            Description = string.Empty;
            ApplicableUnits = new List<string>();
            AnalyteGroup = string.Empty;
            AnalyteID = 0;
            ValueType = string.Empty;
            Active = false;
        }

        /// <summary>
        /// Copies each field but builds a new unit list, so adding or removing units on the copy
        /// leaves dto's list as it was. A null dto or a null ApplicableUnits throws.
        /// </summary>
        public AnalyteDTO(AnalyteDTO dto)
        {
            AnalyteName = dto.AnalyteName;
            Description = dto.Description;
            ApplicableUnits = new List<string>();
            foreach (string unit in dto.ApplicableUnits)
            {
                ApplicableUnits.Add(unit);
            }
            AnalyteGroup = dto.AnalyteGroup;
            AnalyteID = dto.AnalyteID;
            ValueType = dto.ValueType;
            Active = dto.Active;
        }
    }
}
