/*
 * Builds the option lists for a combined filter after a cartridge type and a device model are
 * picked. It reads four positional request parameters. It loads cartridge lots for that cartridge
 * type, and cartridge types, devices and QC file definitions for that device model. It looks up
 * the combined filter config for the filter type and lets FilterMgr fill every filter's outbound
 * data, then replaces that data for four key filters with entries built from the loaded rows. All
 * of this runs inside DMExceptionMgr.Process, and the status it fills decides whether the response
 * carries the config or a failure text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class CartridgeTypeChangeHandler : BaseHandler
    {
        #region Overrides of BaseHandler
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
           
            // Parameter parsing, the queries and the config lookup all run inside this lambda; the
            // status object passed alongside is read afterwards to tell success from failure.
            DMExceptionMgr.Process(() =>
            {
                // Parameters are positional: 0 is a filter id, 1 the filter type name used for the
                // config lookup, 2 the cartridge type id and 3 the device model id; fewer than
                // four entries makes indexing fail inside the guarded body.
                string filterId = request.Parameters[0].Value;
                string filterTypeString = request.Parameters[1].Value;


                // Convert.ToInt64 throws on text that is not a whole number, and a null value
                // yields 0, so the queries would then look for records whose related ID is 0.
                long cartridgeTypeId = Convert.ToInt64(request.Parameters[2].Value);
                long deviceModelId = Convert.ToInt64(request.Parameters[3].Value);

                List<DataElement> cartridgeLotIdOutboundDataItems = null;
                List<DataElement> cartridgeTypeIdOutboundDataItems = null;
                List<DataElement> deviceIdOutboundDataItems = null;
                List<DataElement> qcFileDefIdOutboundDataItems = null;
                DataAccessor accessor = new DataAccessor();

                // OverwriteChanges makes loaded entities take the stored values even if they were
                // already tracked with edits; lots are matched on cartridge type, while the next
                // three queries match on device model.
                List<CartridgeLotDO> cartridgeLotList = accessor.LoadQuery<CartridgeLotDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.CartridgeType.ID == cartridgeTypeId).ToList();

                List<CartridgeTypeDO> cartridgeTypes = accessor.LoadQuery<CartridgeTypeDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == deviceModelId).ToList();

                List<DeviceDO> deviceList = accessor.LoadQuery<DeviceDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == deviceModelId).ToList();  

                // All four lists are loaded up front, whether or not the looked-up config contains
                // a filter that uses them.
                List<QCFileDefDO> qcFileDefList = accessor.LoadQuery<QCFileDefDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == deviceModelId).ToList();


                IFilterMgr filterMgr = new FilterMgr();
                ComboFilterConfigDO comboFilterConfigDo = FilterConstants.LookupFilterConfigByFilterType(filterTypeString);
                // FilterMgr fills every filter's outbound data first; the loop runs afterwards so
                // its assignments replace that data for the key filters, and reversing the order
                // would lose them.
                filterMgr.LoadFilterOutboundData(comboFilterConfigDo.CombFilters.ToList<FilterDO>());

                foreach (FilterDO filterDo in comboFilterConfigDo.CombFilters)
                {
                    // Names are upper-cased before comparing, so a filter named CartridgeLotPkId
                    // also matches; filters with any other name keep what FilterMgr loaded.
                    if (filterDo.Name.ToUpper() == "CARTRIDGELOTPKID")
                    {
                        // When no rows match, the assignment is skipped and the filter keeps the
                        // data FilterMgr loaded instead of being emptied.
                        if (cartridgeLotList != null && cartridgeLotList.Count > 0)
                        {
                            cartridgeLotIdOutboundDataItems = new List<DataElement>();
                            foreach (CartridgeLotDO cartridgeLot in cartridgeLotList)
                            {


                                DataElement entry = new DataElement()
                                {
                                    ID = Convert.ToInt32(cartridgeLot.ID).ToString(),
                                    Label = cartridgeLot.LotNum
                                };

                                cartridgeLotIdOutboundDataItems.Add(entry);
                            }
                            filterDo.OutboundDataItems =
                               cartridgeLotIdOutboundDataItems.ToArray();

                        }
                    }
                    else if (filterDo.Name.ToUpper() == "CARTRIDGETYPEPKID")
                    {
                        if (cartridgeTypes != null && cartridgeTypes.Count > 0)
                        {
                            cartridgeTypeIdOutboundDataItems = new List<DataElement>();
                            string labelValue = "";
                            foreach (CartridgeTypeDO cartridgeType in cartridgeTypes)
                            {
                                // The label falls back to Name when Description is null or empty:
                                // a type with an empty Description and Name Std shows as Std,
                                // while Description Standard shows Standard.
                                if (string.IsNullOrEmpty(cartridgeType.Description))
                                {
                                    labelValue = cartridgeType.Name;
                                }
                                else
                                {
                                    labelValue = cartridgeType.Description;
                                }
                                DataElement entry = new DataElement()
                                {
                                    ID = cartridgeType.ID.ToString(),
                                    Label = labelValue
                                };
                                cartridgeTypeIdOutboundDataItems.Add(entry);
                            }
                            filterDo.OutboundDataItems =
                             cartridgeTypeIdOutboundDataItems.ToArray();
                        }
                    }
                    else if (filterDo.Name.ToUpper() == "DEVICEPKID")
                    {
                        if (deviceList != null && deviceList.Count > 0)
                        {
                            deviceIdOutboundDataItems = new List<DataElement>();
                            foreach (DeviceDO device in deviceList)
                            {
                                DataElement entry = new DataElement()
                                {
                                    ID = device.ID.ToString(),
                                    Label = device.SerialID
                                };
                                deviceIdOutboundDataItems.Add(entry);
                            }
                            filterDo.OutboundDataItems =
                             deviceIdOutboundDataItems.ToArray();
                        }
                    }
                    else if (filterDo.Name.ToUpper() == "QCFILEDEFPKID")
                    {
                        if (qcFileDefList != null && qcFileDefList.Count > 0)
                        {
                            qcFileDefIdOutboundDataItems = new List<DataElement>();
                            foreach (QCFileDefDO qcFileDef in qcFileDefList)
                            {
                                DataElement entry = new DataElement()
                                {
                                    ID = qcFileDef.ID.ToString(),
                                    Label = qcFileDef.Name
                                };
                                qcFileDefIdOutboundDataItems.Add(entry);
                            }
                            filterDo.OutboundDataItems =
                             qcFileDefIdOutboundDataItems.ToArray();
                        }
                    }
                }
                // On success the response data is the config object itself, carrying its filters
                // with the replaced outbound data.
                response.Data = (object)comboFilterConfigDo;
                

               
            }, status);

            if (!status.Success)
            {
                response.Error = true;

                // On failure Data is overwritten with a text message, so callers must check Error
                // before treating Data as a config.
                response.Data = "Failed: " + status.Message;
            }

            return response;
        }
        #endregion
    }
}
