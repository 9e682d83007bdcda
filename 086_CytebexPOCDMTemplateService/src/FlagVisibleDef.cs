using System;
namespace Cytebex.POC.DM.TemplateService
{
   /// <summary>
   /// Holds only the filter type names; the flag visibility strings in the format below are stored
   /// elsewhere and keyed by these names.
   /// </summary>
   public class FlagVisibleDef
    {
        // FlagVisibleList is used for FilterHeader labels only. 
        // 	Each Filter Type MUST have its own Flag visibilities

        // The Format of the FlagVisibilityDef is:  xxx|FlagID;Flag_Label_ID|FlagValueDataSetID;FlagValueDataSet_V_ValueColumn|FlagValueDatasetColumn_L_LabelColumn;FlagValueDefault;   --- ,|

        // Filter Type:
        //   They are exposed here for ease of change when using the Search by Records/Search by Items in Reports
        public const string FlagVisibleType_Record = "Record";
        /// <summary>
        /// These values are compared as plain strings, so changing one breaks every stored
        /// definition that uses the old text.
        /// </summary>
        public const string FlagVisibleType_Item = "Item";
        public const string FlagVisibleType_QC = "QC";
    }
}
