using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// filter type definition 
    /// </summary>
    /// update the filter framework for logic new requirement.
    public interface IFilterDef
    {
        /// <summary>
        /// filter defination -- text search types
        /// </summary>
        FilterDO[] TextSearchTypes { get; set; }

        /// <summary>
        ///  filter defination --- combo fitler Configs
        /// </summary>
        ComboFilterConfigDO ComboFilterConfig { get; set; }
    }
}
