using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
     #region Call Command

    /// <summary>
    /// Commands sent from the inventory screens. Each value is tied by its Command attribute to a
    /// method path and to the factory that creates the handler. The method path string must stay in
    /// step with the handler method name, and renaming a value does not update it.
    /// </summary>
    public enum InventoryUICommand
    { 
        /// <summary>
        /// Inventory List  Display All cartridge lots
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadAllCartridgeLot",typeof(InventoryUICommandFactory))]
        LoadAllCartridgeLot,

        /// <summary>
        /// Add Cartridge Lot
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.AddCartridgeLot",typeof(InventoryUICommandFactory))]
        AddCartridgeLot,
       
        /// <summary>
        /// Update Carttridge Lot
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.UpdateCartridgeLot", typeof(InventoryUICommandFactory))]
        UpdateCartridgeLot,

        /// <summary>
        /// Update Carttridge Lot RCM
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.UpdateCartridgeLotRCM", typeof(InventoryUICommandFactory))]
        UpdateCartridgeLotRCM,

        /// <summary>
        /// Update Carttridge Type
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.UpdateCartridgeType", typeof(InventoryUICommandFactory))]
        UpdateCartridgeType,

        /// <summary>
        /// Load Details by selected Id
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadDetailbySelectedID",typeof(InventoryUICommandFactory))]
        LoadDetailbySelectedID,

        /// <summary>
        /// Save Control Config For Cartridge
        /// </summary>        
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.SaveControlConfig4Cartridge", typeof(InventoryUICommandFactory))]
        SaveControlConfig4Cartridge,

        /// <summary>
        /// Load Combo filter Configuration
        /// </summary>        
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadComboFilterConfig", typeof(InventoryUICommandFactory))]
        LoadComboFilterConfig,

        /// <summary>
        /// Apply Combo Filter
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.ApplyComboFilter", typeof(InventoryUICommandFactory))]
        ApplyComboFilter,

        /// <summary>
        /// Save Combo Filter
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.SaveComboFilter", typeof(InventoryUICommandFactory))]
        SaveComboFilter,

        /// <summary>
        /// Apply Saved Combo Filter
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.ApplySavedComboFilter", typeof(InventoryUICommandFactory))]
        ApplySavedComboFilter,

        /// <summary>
        /// Delete Saved Combo Filter
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.DeleteSavedComboFilter", typeof(InventoryUICommandFactory))]
        DeleteSavedComboFilter,

        /// <summary>
        /// Load RCM Configuration
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadRCMConfiguration", typeof(InventoryUICommandFactory))]
        LoadRCMConfiguration,

        /// <summary>
        /// Save RCM Configuration
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.SaveRCMConfiguration", typeof(InventoryUICommandFactory))]
        SaveRCMConfiguration,
        
        /// <summary>
        /// Load QC History
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadQCHistory", typeof(InventoryUICommandFactory))]
        LoadQCHistory,
        
        /// <summary>
        /// Load QC Tracking Information
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadQCTracking", typeof(InventoryUICommandFactory))]
        LoadQCTracking,

        /// <summary>
        /// Load QC canned comment list
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadCannedCommentsList", typeof(InventoryUICommandFactory))]
        LoadCannedCommentsList,
        
        /// <summary>
        /// Update/Insert canned comment
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.UpdateInsertCannedComment", typeof(InventoryUICommandFactory))]
        UpdateInsertCannedComment,
 
        /// <summary>
        /// load qc tracking comment list
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadCommentsList", typeof(InventoryUICommandFactory))]
        LoadCommentsList,

        /// <summary>
        /// Load All Record pulled from Server
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadAllControl", typeof(InventoryUICommandFactory))]
        LoadAllControl,

        /// <summary>
        /// Delete Control lot from  Server
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.DeleteLot", typeof(InventoryUICommandFactory))]
        DeleteLot,

        /// <summary>
        /// Edit Control lot from  Server
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.EditLot", typeof(InventoryUICommandFactory))]
        EditLot,

        /// <summary>
        /// Add Control lot from  Server
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.AddLot", typeof(InventoryUICommandFactory))]
        AddLot,

        /// <summary>
        /// Load Control lot details from  Server
        /// </summary>
        [Command("Cytebex.POC.DM.InventoryUIService.InventoryUIService.LoadLotDetails", typeof(InventoryUICommandFactory))]
        LoadLotDetails


    }
    #endregion
}
