/*
 * Builds the option lists for a combined filter after a device model is picked. It parses the
 * device model id and loads devices, cartridge types and QC file definitions for that model. It
 * looks up the combined filter config for the requested filter type and lets FilterMgr fill each
 * filter's outbound data, then replaces that data for three key filters with entries built from
 * the loaded rows. The body runs inside DMExceptionMgr.Process, and the status it fills chooses
 * between returning the config and a failure text.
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
    public class DeviceModelChangeHandler : BaseHandler
    {
        #region Overrides of BaseHandler
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
           
            DMExceptionMgr.Process(() =>
            {
                // Parameters are positional: 0 is a filter id, 1 the filter type name used for the
                // lookup and 2 the device model id; a missing entry makes indexing fail inside the
                // guarded body.
                string filterId = request.Parameters[0].Value;
                string filterTypeString = request.Parameters[1].Value;


                // Non-numeric text throws here, while a null value becomes 0, so the queries would
                // then match records whose device model ID is 0.
                long deviceModelId = Convert.ToInt64(request.Parameters[2].Value);

                List<DataElement> cartridgeTypeIdOutboundDataItems = null;
                List<DataElement> deviceIdOutboundDataItems = null;
                List<DataElement> qcFileDefIdOutboundDataItems = null;
                DataAccessor accessor = new DataAccessor();

                // All three queries match on the same device model, and OverwriteChanges makes
                // loaded entities take the stored values even if they were already tracked with
                // edits.
                List<DeviceDO> deviceList = accessor.LoadQuery<DeviceDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == deviceModelId).ToList();

                List<CartridgeTypeDO> cartridgeTypes = accessor.LoadQuery<CartridgeTypeDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == deviceModelId).ToList();

                List<QCFileDefDO> qcFileDefList = accessor.LoadQuery<QCFileDefDO>(
                  System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == deviceModelId).ToList();


                IFilterMgr filterMgr = new FilterMgr();
                ComboFilterConfigDO comboFilterConfigDo = FilterConstants.LookupFilterConfigByFilterType(filterTypeString);
                // The loop below must run after this call so that its assignments replace the
                // generic outbound data FilterMgr loaded for the key filters.
                filterMgr.LoadFilterOutboundData(comboFilterConfigDo.CombFilters.ToList<FilterDO>());

                foreach (FilterDO filterDo in comboFilterConfigDo.CombFilters)
                {
                    // Matching is done on upper-cased names, so casing in the config does not
                    // matter; filters with any other name, including a cartridge lot filter, keep
                    // the data FilterMgr loaded.
                    if (filterDo.Name.ToUpper() == "DEVICEPKID")
                    {
                        // An empty result leaves this filter with its FilterMgr data rather than
                        // an empty option list.
                        if (deviceList != null && deviceList.Count > 0)
                        {
                            deviceIdOutboundDataItems = new List<DataElement>();
                            foreach (DeviceDO device in deviceList)
                            {
                                DataElement mn = new DataElement()
                                {
                                    ID = Convert.ToInt32(device.ID).ToString(),
                                    Label = device.SerialID
                                };
                                deviceIdOutboundDataItems.Add(mn);
                            }
                            filterDo.OutboundDataItems =
                               deviceIdOutboundDataItems.ToArray();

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
                                // Types without a description are labelled by Name: an empty
                                // Description with Name Std gives the label Std.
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
                response.Data = (object)comboFilterConfigDo;
                

               
            }, status);

            // A failed status replaces the config in Data with a text message and sets Error,
            // which callers must check before using Data.
            if (!status.Success)
            {
                response.Error = true;

                response.Data = "Failed: " + status.Message;
            }

            return response;
        }
        #endregion
    }
}
