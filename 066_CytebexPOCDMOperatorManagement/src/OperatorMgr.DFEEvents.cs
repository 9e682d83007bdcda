#region NameSpaces

using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserServerUIService;
using System.Linq;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.TemplateService;

#endregion

namespace Cytebex.POC.DM.OperatorManagement
{
    #region Class Description
    /// <summary>
    /// This class provides core logic of all required methods 
    /// to implement actions on operator related activities.
    /// </summary>

    #endregion

    public partial class OperatorMgr : IOperatorMgr
    {       
        #region IOperatorMgr Related Methods
        #region Timing Model Events

        /// <summary>
        /// Processes the operator DFE events.
        /// </summary>
        /// <param name="dfeList">The DFE list.</param>
        public void ProcessOperatorDFEEvents(List<DFEEntryDTO> dfeList, long deviceModelID)
        {
            //Create DataAccessor            
            DataAccessor da = null;
            OCMManagement.TrackerMgr trackMgr = new OCMManagement.TrackerMgr();

            try
            {
                da = new DataAccessor();

                OCMCriteriaCategoryDO fromInstrumentOCMCat = trackMgr.GetCriteriaCatByCode(EventDataSource.InstrumentEvent);

                //Process each DFE entry
                foreach (DFEEntryDTO dfe in dfeList)
                {
                    //Check if an operator record exists, if not create a new operator.
                    if (dfe.Code.ToUpper() == EventDataType.AOP && dfe.OperatorInput != null)
                    {
                        #region Create Operator

                        OperatorMgr opMgr = new OperatorMgr();
                        //Create an Operator DTO 
                        OperatorInformationDTO opDTO = new OperatorInformationDTO();

                        opDTO.OperatorID = dfe.OperatorInput.OperatorID;
                        opDTO.FirstName = dfe.OperatorInput.FirstName;
                        opDTO.MiddleName = dfe.OperatorInput.MiddleInitial;
                        opDTO.LastName = dfe.OperatorInput.LastName;       
                       
                        #region USER ROLE

                        //At this point, new operator is recognized.  Create the operator with Home Location
                        //of "Unassigned" with default role of "USER"

                        opDTO.HomeLocationID = Convert.ToInt64(AppCacheMgr.GetInstance()
                            .GetCachedLocationDTOList().Where(c=>c.Name=="Unassigned").FirstOrDefault().ID);

                        IQueryable<OperatorDO> on = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code.Equals(opDTO.OperatorID));

                        if (on.Count<OperatorDO>() <= 0)
                        {
                            CachedItemDTO defaultRole = null;

                            //Use the role from the DFE.
                            if (!string.IsNullOrEmpty(dfe.OperatorInput.Permission))
                            {
                                defaultRole = AppCacheMgr.GetInstance().GetCachedRoleByName(dfe.OperatorInput.Permission);

                                //THE ROLE IS NOT in the DB, use the default USER
                                if (defaultRole == null)
                                {
                                    defaultRole = AppCacheMgr.GetInstance().GetCachedRoleByName("USER");
                                }
                            }
                            else
                            {
                                //No Role information in the DFE, use the default USER
                                defaultRole = AppCacheMgr.GetInstance().GetCachedRoleByName("USER");
                            }

                            opDTO.RoleID = Convert.ToInt64(defaultRole.ID);

                            opMgr.Add(opDTO, da, "System");
                       
                            AppCacheMgr.GetInstance().RefreshOperatorCache();
                        }

                        #endregion                        
                        #endregion
                    }

                    CachedOperatorDTO cachedOp = null;

                    if(dfe.OperatorInput != null)
                    {
                        cachedOp = AppCacheMgr.GetInstance().GetCachedOperatorDTOList()
                                                .Where(c => c.OperatorID 
                                                    == dfe.OperatorInput.OperatorID)
                                                .FirstOrDefault();
                    }
                        //Save Operator Event
                    trackMgr.SaveDFEAsOperatorEvent(dfe, deviceModelID, cachedOp, fromInstrumentOCMCat);
                }
                
                //Check the operator conditions
                trackMgr.AutoCertifyOperators(deviceModelID);  
            }
            catch(Exception ex)
            {                
                DMExceptionMgr.DispatchError(ex);
            }
        }

        #endregion
        #endregion

    }

    #region UI Helper Classes

    /// <summary>
    /// This class represents search criteria for operator search
    /// </summary>
    public class SearchCriteria
    {
        #region Properties
        /// <summary>
        /// Gets or sets the last name to view for a selected operator.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName { get; set; }
        #endregion
    }

    public class GridData
    {

        public DataStr datastr { get; set; }
    }
    public class DataStr
    {

        public string page { get; set; }

        public string total { get; set; }

        public string records { get; set; }

        public Cell[] rows { get; set; }
    }

    public class DataItem
    {
        public string ID { get; set; }

        public string Description { get; set; }
    }


    #endregion


    #region Operator Event arguments
    /// <summary>
    /// Operator Event Type
    /// </summary>
    public enum OperatorEventChangeType
    {
        /// <summary>
        /// Value for Operator object
        /// </summary>
        Opertor,

        /// <summary>
        /// Value for Operator List object
        /// </summary>
        OperatorList,

        /// <summary>
        /// value for Operator Event facility.
        /// </summary>
        Facility,

        /// <summary>
        /// value for Operator Certification.
        /// </summary>
        Certification,

        /// <summary>
        /// Value for Operator  Delivered Instrument Timing Model.
        /// </summary>
        OperatorDLTime,
    }

    /// <summary>
    /// Operator event handler delegate
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void OperatorEventHandler(object sender, OperatorEventArgs e);


    #endregion
}
