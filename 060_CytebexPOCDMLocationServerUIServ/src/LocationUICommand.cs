using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{

    /// <summary>
    /// Represents location server UI commands
    /// </summary>
    public enum LocationUICommand
    {
        /// <summary>
        /// Initialize Location
        /// </summary>
        InitializeLocation,
        /// <summary>
        /// TreeView command
        /// </summary>
        TreeView, 
        /// <summary>
        /// Get Global Tree
        /// </summary>
        GlobalTreeView,
        /// <summary>
        /// Get Device Location Tree
        /// </summary>
        DeviceLocationTreeView, 
        /// <summary>
        /// Get Report Location Tree
        /// </summary>
        ReportLocationTreeView,
        /// <summary>
        /// Get Two Level Locations Tree
        /// </summary>
        TwoLevelLocationsTreeView,
        /// <summary>
        /// Language
        /// </summary>
        Language,
        /// <summary>
        /// Load command
        /// </summary>
        Load,
        /// <summary>
        /// specified location type
        /// </summary>
        FindLocationType,
        /// <summary>
        /// specified location name
        /// </summary>
        FindLocationName,
        /// <summary>
        /// Edit command
        /// </summary>
        Edit,
        /// <summary>
        /// Add command
        /// </summary>
        Add,
        /// <summary>
        /// Update command
        /// </summary>
        Update,
        /// <summary>
        /// Delete command
        /// </summary>
        Delete,
        /// <summary>
        /// Load Reference:OcmProfiles,DeviceModels
        /// </summary>
        LoadProfileReference,
        /// <summary>
        /// Add location editor
        /// </summary>
        LoadAddLocationEditor
    }
}
