/*
 * Resolves the operator named on an incoming reading to a cached operator entry, creating one when
 * needed. Save looks first in the application cache, then in the database through the caller's
 * DataAccessor. Only when both miss does it add a new operator through OperatorMgr, with a default
 * location, role and device model. The database and create branches both refresh the operator
 * cache, so later readings with the same operator ID are found in the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Cytebex.POC.Framework;
using System.Transactions;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekOperatorPersister
    {
        /// <summary>
        /// One shared instance is handed out by Instance; the class has no fields of its own, so
        /// calls share only the application cache.
        /// </summary>
        private static readonly AccuChekOperatorPersister _instance = new AccuChekOperatorPersister();

        public static AccuChekOperatorPersister Instance()
        {
            return _instance;
        }
        public CachedOperatorDTO Save(OperatorInputDTO operatorDTO, DataAccessor da, long deviceModelPKID)
        {
            //Check if the record exists in the Cache
            CachedOperatorDTO cachedOperatorDTO = AppCacheMgr.GetInstance().GetCachedOperatorDTOList().Where(c => c.OperatorID == operatorDTO.OperatorID).FirstOrDefault();

            // On a cache miss the database is queried, and OverwriteChanges makes the query reload
            // the row's values rather than keep any already tracked by the accessor.
            if (cachedOperatorDTO == null)
            {
                //If not found in Cache, check if the record in DB
                OperatorDO operatorDAO = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where
                                             (c => c.Code == operatorDTO.OperatorID).FirstOrDefault();


                //if the record exists in the DB, then refresh the Cache first, and then continue to Test Result Management
                if (operatorDAO != null)
                {
                    //Refresh Cache
                    AppCacheMgr.GetInstance().RefreshOperatorCache();

                    //Prepare DTO
                    cachedOperatorDTO = new CachedOperatorDTO(operatorDAO.ID, operatorDAO.FirstName, operatorDAO.LastName,
                                                                operatorDAO.Code, operatorDAO.HomelocationPKID);

                }
            }

            //If it's truly a new operator record, then, persist this record now
            if (cachedOperatorDTO == null)
            {
                OperatorMgr operatorMgr = new OperatorMgr();

                OperatorInformationDTO operatorDTOToCreate = new OperatorInformationDTO();
                operatorDTOToCreate.OperatorID = operatorDTO.OperatorID;
                operatorDTOToCreate.FirstName = operatorDTO.FirstName;
                operatorDTOToCreate.MiddleName = operatorDTO.MiddleInitial;
                operatorDTOToCreate.LastName = operatorDTO.LastName;

                //Give a default unassigned Location
                operatorDTOToCreate.HomeLocationID = Convert.ToInt64(AppCacheMgr.GetInstance().GetCachedLocationDTOList().Where(
                                                                          c => c.Name == "Unassigned").FirstOrDefault().ID);

                //Give a default role - USER
                CachedItemDTO cachedUserROLEItem = AppCacheMgr.GetInstance().GetCachedRoleByName("USER");
                // A new operator gets the role cached under the name USER and the location named
                // Unassigned, set just above.
                operatorDTOToCreate.RoleID = Convert.ToInt64(cachedUserROLEItem.ID);

                // The new operator is linked only to the device model of the reading that
                // introduced it, passed as a string ID.
                operatorDTOToCreate.DeviceModelIDs = new List<string>();
                operatorDTOToCreate.DeviceModelIDs.Add(deviceModelPKID.ToString());

                // Without an expiry date on the input, the expiration becomes today's date, the
                // day the operator is created.
                operatorDTOToCreate.ExpirationDate = operatorDTO.ExpiryDate.HasValue ? operatorDTO.ExpiryDate.ToString() : DateTime.Today.ToString();

                // The operator is written through the caller's DataAccessor, with System as the
                // acting user.
                OperatorDO newOperator = operatorMgr.Add(operatorDTOToCreate, da, "System");

                cachedOperatorDTO = new CachedOperatorDTO(newOperator.ID, newOperator.FirstName, newOperator.LastName,
                                                            newOperator.Code, newOperator.HomelocationPKID);

                // The cache is refreshed with the new entry so the next reading with this operator
                // ID is found there instead of in the database.
                AppCacheMgr.GetInstance().RefreshOperatorCache(cachedOperatorDTO);
            }

            return cachedOperatorDTO;
        }



    }
}
