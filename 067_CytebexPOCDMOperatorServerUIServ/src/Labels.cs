/*
 * Defines the set of on-screen label and tooltip texts that is exchanged as a data contract, with
 * every member marked required, and gives it a readable text dump.
 */
using System;
using System.Runtime.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    #region <<Screen Labels>>
    [Serializable]
    [DataContract]
    public class Labels
    {
        [DataMember(Name = "ControlTitle", IsRequired = true)]
        public String ControlTitle { get; set; }

        [DataMember(Name = "PrintToDoTooltip", IsRequired = true)]
        public String PrintToDoTooltip { get; set; }

        [DataMember(Name = "SettingsTooltip", IsRequired = true)]
        public String SettingsTooltip { get; set; }

        [DataMember(Name = " FiltersTitle", IsRequired = true)]
        public String FiltersTitle { get; set; }

        [DataMember(Name = "FiltersOnLabel", IsRequired = true)]
        public String FiltersOnLabel { get; set; }

        [DataMember(Name = "FiltersOffLabel", IsRequired = true)]
        public String FiltersOffLabel { get; set; }        
        /// <summary>
        /// Builds one "Name=value" line per label, in declaration order, for logging or debugging;
        /// any label left null shows as empty text after its "=".
        /// </summary>
        public override string ToString()
        {
            String data = String.Empty;            
            data = String.Format("ControlTitle={0}\nPrintToDoTooltip={1},\n SettingsTooltip={2},\nFiltersTitle={3},\nFiltersOnLabel={4},\nFiltersOffLabel={5}", ControlTitle, PrintToDoTooltip, SettingsTooltip, FiltersTitle, FiltersOnLabel, FiltersOffLabel);
            return data;
        }
    }

    #endregion <<Screen Labels>>

}
