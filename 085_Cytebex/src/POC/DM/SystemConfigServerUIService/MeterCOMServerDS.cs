/*
 * Backs the meter COM server configuration screen: it lists active servers, proposes the next COM
 * ID, and creates, edits and deactivates servers. Each server's links to locations are kept as
 * separate MeterCOMServerByFacilityDO rows. Each method creates its own DataAccessor and saves
 * every object with its own SaveChanges call, so a server and its links are written one after
 * another. Deletion only clears Active, and LoadGridData shows only active rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class MeterCOMServerDS
    {
        /// <summary>
        /// Proposes the next COM ID as one more than the highest among all rows, inactive ones
        /// included. For example, existing IDs 100 and 105 give 106, and an empty table gives 100.
        /// </summary>
        public int GetMaxMeterCOMID()
        {
            DataAccessor da = new DataAccessor();

            List<MeterCOMServerDO> query = da.LoadQuery<MeterCOMServerDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();

            int ID;
            if (query != null && query.Count > 0)
            {
                ID = query.Max(c => c.MeterCOMID);
                ID = ID + 1;
            }
            else
            {
                ID = 100;
            }

            return ID;
        }

        public List<MeterCOMServerDTO> LoadGridData()
        {
            DataAccessor da = new DataAccessor();

            // Only Active rows are listed, so servers removed by DeleteMeterCOMServer drop out of
            // the grid while their rows stay in the store.
            List<MeterCOMServerDO> query = da.LoadQuery<MeterCOMServerDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Active == true).ToList();

            List<MeterCOMServerDTO> result = new List<MeterCOMServerDTO>();
            if (query != null && query.Count > 0)
            {
                foreach (MeterCOMServerDO MeterCOMServerDO in query)
                {
                    result.Add(DOtoDTO(MeterCOMServerDO));
                }
            }

            return result;
        }

        public MeterCOMServerDTO DOtoDTO(MeterCOMServerDO data)
        {
            return new MeterCOMServerDTO()
            {
                ID = data.ID,
                MeterCOMID = data.MeterCOMID,
                Name = data.Name
            };
        }

        public void SaveMeterCOMServer(string meterCOMID, string meterCOMName, List<string> locIDs)
        {
            DataAccessor da = new DataAccessor();

            MeterCOMServerDO meterCOMServerDO = new MeterCOMServerDO();
            // Convert.ToInt32 throws FormatException on a non-numeric ID and returns 0 for null.
            meterCOMServerDO.MeterCOMID = Convert.ToInt32(meterCOMID);
            meterCOMServerDO.Name = meterCOMName;
            meterCOMServerDO.CommSvcActive = false;
            meterCOMServerDO.CacheUpdateSvcActive = false;
            meterCOMServerDO.Active =true;
            meterCOMServerDO.CreateTime = DateTime.Now;
            meterCOMServerDO.SequenceNum = Guid.Empty;
            // The server is saved here, before the loop below creates one link row per location ID
            // that references it.
            meterCOMServerDO.SetState(DOState.New, true);
            da.SaveChanges(meterCOMServerDO);

            if (locIDs != null && locIDs.Count > 0)
            {
                foreach (string locID in locIDs)
                {
                    MeterCOMServerByFacilityDO obj = new MeterCOMServerByFacilityDO();
                    obj.MeterCOMServer = meterCOMServerDO;
                    long locid = Convert.ToInt64(locID);
                    // Each location is looked up by its numeric ID; an ID that matches no row
                    // leaves Location null on the link.
                    LocationDO locDO = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == locid);
                    obj.Location = locDO;
                    obj.CreateTime = DateTime.Now;
                    obj.SequenceNum = Guid.Empty;
                    obj.SetState(DOState.New, true);
                    da.SaveChanges(obj);
                }
            }
        }

        public MeterCOMServerDTO GetMeterCOMDataByID(string id)
        {
            long MeterCOMServerPKID = Convert.ToInt64(id);
            DataAccessor da = new DataAccessor();
            MeterCOMServerDO MeterCOMServerDO = da.LoadQuery<MeterCOMServerDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == MeterCOMServerPKID);
            // When no server matches, an empty DTO is returned rather than null. Locations stays
            // unset when the server has no links.
            MeterCOMServerDTO result = new MeterCOMServerDTO();

            if (MeterCOMServerDO != null)
            {
                result.ID = MeterCOMServerDO.ID;
                result.MeterCOMID = MeterCOMServerDO.MeterCOMID;
                result.Name = MeterCOMServerDO.Name;
                // UpdateDTT is formatted through DateUtilities.FormatTestTime, or sent as an empty
                // string when the column is null.
                result.UpdateDTT = MeterCOMServerDO.UpdateDTT.HasValue ? DateUtilities.FormatTestTime(MeterCOMServerDO.UpdateDTT.Value) : string.Empty;

                if (MeterCOMServerDO.MeterCOMServerByFacilities != null && MeterCOMServerDO.MeterCOMServerByFacilities.Count > 0)
                {
                    result.Locations = new List<LocationNodeDTO>();
                    foreach (MeterCOMServerByFacilityDO obj in MeterCOMServerDO.MeterCOMServerByFacilities)
                    {
                        LocationNodeDTO dto = new LocationNodeDTO();
                        dto.ID = obj.Location.ID.ToString();
                        dto.Name = obj.Location.Name;
                        result.Locations.Add(dto);
                    } 
                }
            }
            return result;
        }

        public void EditMeterCOMServer(string pkid, string meterCOMName, List<string> locIDs)
        {
            long MeterCOMServerPKID = Convert.ToInt64(pkid);
            DataAccessor da = new DataAccessor();
            MeterCOMServerDO MeterCOMServerDO = da.LoadQuery<MeterCOMServerDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == MeterCOMServerPKID);

            // A pkid with no matching server makes the edit a no-op.
            if (MeterCOMServerDO != null)
            {
                // Only the name changes; the COM ID keeps its saved value.
                MeterCOMServerDO.Name = meterCOMName;

                MeterCOMServerDO.SetState(DOState.Update, true);
                da.SaveChanges(MeterCOMServerDO);

                // Location links are replaced rather than merged: every existing link is deleted,
                // then one is created for each ID in locIDs, so a null or empty list leaves the
                // server with none. For example, links {1,2} edited with ["2","3"] end as {2,3},
                // with link 2 recreated.
                List<MeterCOMServerByFacilityDO> query = da.LoadQuery<MeterCOMServerByFacilityDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.MeterCOMServer.ID == MeterCOMServerPKID).ToList();
                foreach (MeterCOMServerByFacilityDO MeterCOMServerByFacilityDO in query)
                {
                    MeterCOMServerByFacilityDO.SetState(DOState.Deleted, true);
                    da.SaveChanges(MeterCOMServerByFacilityDO);
                }

                if (locIDs != null && locIDs.Count > 0)
                {
                    foreach (string locID in locIDs)
                    {
                        MeterCOMServerByFacilityDO obj = new MeterCOMServerByFacilityDO();
                        obj.MeterCOMServer = MeterCOMServerDO;
                        long locid = Convert.ToInt64(locID);
                        LocationDO locDO = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == locid);
                        obj.Location = locDO;
                        obj.CreateTime = DateTime.Now;
                        obj.SequenceNum = Guid.Empty;
                        obj.SetState(DOState.New, true);
                        da.SaveChanges(obj);
                    }
                }
            }
        }

        public void DeleteMeterCOMServer(string pkid)
        {
            long MeterCOMServerPKID = Convert.ToInt64(pkid);
            DataAccessor da = new DataAccessor();
            MeterCOMServerDO MeterCOMServerDO = da.LoadQuery<MeterCOMServerDO>(System.Data.Objects.MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == MeterCOMServerPKID);

            if (MeterCOMServerDO != null)
            {
                // Deletion is soft: the row and its location links stay, and only Active is
                // cleared.
                MeterCOMServerDO.Active = false;
                MeterCOMServerDO.SetState(DOState.Update, true);
                da.SaveChanges(MeterCOMServerDO);
            }
        }
    }
}
