/*
 * Editable settings for one reagent cartridge type: its key and name, the count threshold before
 * an exchange prompt, and the warning email recipients. The threshold is a string, so nothing here
 * checks that it is numeric.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CartridgeEditTypeDTO
    {
        ///<summary>
        ///reagent cartridge class primary key
        ///</summary>
        public Int64 CartridgeTypePKID { get; set; }

        ///<summary>
        ///cartridge type name
        ///</summary>
        public String CartridgeType { get; set; }

        ///<summary>
        ///Reagent count/QC before Cartridge Exchange Prompt
        ///</summary>
        public String OverallQuantityThreshold { get; set; }

        ///<summary>
        ///Email addresses of personnel who should be emailed automatically when count is hit for this Reagent Cartridge type
        ///</summary>
        public String WarningEmails { get; set; }

    }
}
