/*
 * Finds or creates the operator named in incoming test data and returns its cached form. The
 * lookup goes to the app cache first, then to the operator table by code, and only then adds a new
 * operator. The cache is refreshed whenever the operator came from the database or was just
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using PocFramework = global::Cytebex.POC.Framework;
namespace Cytebex.POC.DM.TestResultsManagement
{
    public class OperatorPersister
    {
        public static OperatorPersister Instance()
        {
            return _instance;
        }

        /// <summary>
        /// One shared instance, reached through Instance().
        /// </summary>
        private static readonly OperatorPersister _instance = new OperatorPersister();

        public CachedOperatorDTO Save(PocFramework.OperatorInputDTO operatorDTO, DataAccessor da, long deviceModelPKID)
        {
            // A cache hit returns at once, with no database query.
            var cachedOp = AppCacheMgr.GetInstance().GetCachedOperatorDTOList().Where(c => c.OperatorID == operatorDTO.OperatorID)
                        .FirstOrDefault();

            if (cachedOp == null)
            {
                // The incoming OperatorID is matched against the stored operator's Code.
                var op = da.LoadQuery<PocFramework.OperatorDO>().
                    Where(c => c.Code == operatorDTO.OperatorID).FirstOrDefault();

                if (op != null)
                {
                    AppCacheMgr.GetInstance().RefreshOperatorCache();
                    cachedOp = new CachedOperatorDTO(op.ID, op.FirstName, op.LastName, op.Code, op.HomelocationPKID);
                }
            }
            if (cachedOp == null)
            {
                // A new operator gets the "Unassigned" home location, the "USER" role and only the
                // given device model.
                var opMgr = new OperatorManagement.OperatorMgr();
                var opInfo = new OperatorInformationDTO();
                opInfo.OperatorID = operatorDTO.OperatorID;
                opInfo.FirstName = operatorDTO.FirstName;
                opInfo.MiddleName = operatorDTO.MiddleInitial;
                opInfo.LastName = operatorDTO.LastName;
                opInfo.HomeLocationID = Convert.ToInt64(AppCacheMgr.GetInstance().GetCachedLocationDTOList().Where(c => c.Name == "Unassigned")
                    .FirstOrDefault().ID);
                var role = AppCacheMgr.GetInstance().GetCachedRoleByName("USER");
                opInfo.RoleID = Convert.ToInt64(role.ID);
                opInfo.DeviceModelIDs = new List<string>();
                opInfo.DeviceModelIDs.Add(deviceModelPKID.ToString());
                // With no expiry date given, the operator expires today.
                opInfo.ExpirationDate = operatorDTO.ExpiryDate.HasValue? operatorDTO.ExpiryDate.ToString(): DateTime.Today.ToString();
                // The new operator is added with "System" as its creator.
                var op = opMgr.Add(opInfo, da, "System");

                cachedOp = new CachedOperatorDTO(op.ID, op.FirstName, op.LastName, op.Code, op.HomelocationPKID);
                // The newly built entry is passed to the refresh, so a later lookup by this ID can
                // find it in the cache.
                AppCacheMgr.GetInstance().RefreshOperatorCache(cachedOp);
            }
            return cachedOp;
        }
    }
}
