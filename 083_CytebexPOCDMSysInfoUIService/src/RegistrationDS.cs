/*
 * Backs a registration settings screen: it reads and writes name/value registration items,
 * supplies country and state lookup lists, and runs a device registration round trip.
 * UpdateRegistrationInfo saves the edited items, marks the newest ProductRegDO row as waiting,
 * publishes an SPDeviceRegistrationCommand through the communicator endpoint, and then polls that
 * newest row until its WaitingState is cleared or the polls run out. _UpdateProductReg writes a
 * result into the newest row and clears WaitingState, which is the change the polling loop watches
 * for. The IClientReceive callbacks resubscribe on reconnect and log errors. The one EndPoint
 * field is shared state and is initialized again each time a command is sent.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.SysInfoUIService
{
    /// <summary>
    /// Implements IClientReceive because SPDeviceRegistrationCommand passes this object as the
    /// communicator's client instance.
    /// </summary>
    public class RegistrationDS : IClientReceive
    {
        /// <summary>
        /// Used as the subscription topic, as the source module name and as the command name
        /// matched in OnCommand.
        /// </summary>
        private const string COMMUNICATOR_CLIENT_NAME = "SPDeviceRegistrationCommand";
        /// <summary>
        /// Blocks the caller for up to about ten seconds while it waits for the registration
        /// outcome, which it returns as a user-facing message in Msg.
        /// </summary>
        public void UpdateRegistrationInfo(List<RegItemDTO> RegInputs, out string Msg)
        {
            DataAccessor da = new DataAccessor();
            foreach (RegItemDTO reg in RegInputs)
            {
                // Items are matched by Name. An input whose name has no stored row is skipped
                // without any error, and each match is saved on its own.
                DMRegistrationDO input = da.LoadQuery<DMRegistrationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == reg.Name).FirstOrDefault();
                if (input != null)
                {
                    input.SetState(DOState.Updated);
                    input.Value = reg.Value;
                    da.SaveChanges(input);
                }
            }
            // Only the most recent row by CreateTime is used. The three branches below decide
            // whether to start a first registration, retry the first one, or start an update.
            ProductRegDO PL2iReg = da.LoadQuery<ProductRegDO>(MergeOption.OverwriteChanges).OrderByDescending(c => c.CreateTime).FirstOrDefault();
            if (PL2iReg == null)
            {
                // Case with no row at all: the first registration attempt, so IsInitial is true.
                PL2iReg = new ProductRegDO();
                PL2iReg.SerialNum = AppCacheMgr.GetInstance().GetSysConfigItemValue("SerialNumber").ToString();
                PL2iReg.RegSuccess = false;
                PL2iReg.WaitingState = true;
                PL2iReg.IsInitial = true;
                PL2iReg.SetState(DOState.New);
                da.SaveChanges(PL2iReg);
            }
            else if (PL2iReg.IsInitial == true && PL2iReg.RegistrationID == null)
            {
                // Case where the newest row is an initial attempt that never got a RegistrationID:
                // the same row is reused and reset to waiting rather than adding another initial
                // row.
                PL2iReg.SetState(DOState.Updated);
                PL2iReg.WaitingState = true;
                PL2iReg.RegSuccess = false;
                da.SaveChanges(PL2iReg);
            }
            else
            {
                // Case where a registration already exists: a new row with IsInitial false records
                // an update attempt, and it becomes the newest row that the polling reads.
                PL2iReg = new ProductRegDO();
                PL2iReg.SerialNum = AppCacheMgr.GetInstance().GetSysConfigItemValue("SerialNumber").ToString();
                PL2iReg.RegSuccess = false;
                PL2iReg.WaitingState = true;
                PL2iReg.IsInitial = false;
                PL2iReg.SetState(DOState.New);
                da.SaveChanges(PL2iReg);
            }

            // Runs only after the waiting row is saved, so any result written back lands on a row
            // whose WaitingState is already true.
            SPDeviceRegistrationCommand();

            // These defaults only matter if the loop below never runs. Each check overwrites all
            // four values.
            bool waitingStateFlag = true;
            bool successFlag = false;
            string failReason = string.Empty;
            bool isInitial = true;
            // Five checks, two seconds apart: for example, if the result arrives after five
            // seconds, the third check at about six seconds sees WaitingState false and the loop
            // ends early.
            for (int i = 0; i < 5; ++i)
            {
                System.Threading.Thread.Sleep(2 * 1000);
                _CheckWaitingStatus(da, out waitingStateFlag, out successFlag, out failReason, out isInitial);//Check if has receive (successFlag == true) or timeout (waitingStateFlag == false)

                if (waitingStateFlag == false)
                {
                    break;
                }
            }

            // Still true after all five checks means no result was recorded in about ten seconds.
            if (waitingStateFlag == false)//receive response or timeout
            {
                if (successFlag == true)
                {
                    // isInitial comes from the newest row, so it tells apart the
                    // first-registration and update branches chosen above.
                    if (isInitial == true)
                    {
                        Msg = DMSysLabelConstants.Msg_RegistrationSuccess;
                    }
                    else
                    {
                        Msg = DMSysLabelConstants.Msg_UpdateSuccess;
                    }

                }
                else
                {
                    // On failure the text stored in RegReceivedMsg is shown as it is.
                    Msg = failReason;
                }
            }
            else
            {
                Msg = DMSysLabelConstants.Msg_RegistrationFail;
            }
        }

        /// <summary>
        /// Reads the newest ProductRegDO row again on each call. OverwriteChanges makes the query
        /// take the stored values instead of the copy already held by this DataAccessor.
        /// </summary>
        private void _CheckWaitingStatus(DataAccessor da, out bool waitingState, out bool success, out string failMsg, out bool isInitial)
        {

            ProductRegDO PL2iReg = da.LoadQuery<ProductRegDO>(MergeOption.OverwriteChanges).OrderByDescending(c => c.CreateTime).FirstOrDefault();
            waitingState = PL2iReg.WaitingState;
            success = PL2iReg.RegSuccess ;
            isInitial = (bool)PL2iReg.IsInitial;
            // A failure message is only read once the wait is over and it did not succeed. In
            // every other case it stays empty.
            if (waitingState == false && success == false)
            {
                failMsg = PL2iReg.RegReceivedMsg;
            }
            else
            {
                failMsg = string.Empty;
            }
        }

        /// <summary>
        /// Returns one inner list per GroupNo value, so items sharing a GroupNo form one group and
        /// a null GroupNo forms its own group.
        /// </summary>
        public List<List<RegItemDTO>> LoadRegistrationInfo()
        {
            DataAccessor da = new DataAccessor();
            List<List<RegItemDTO>> r = new List<List<RegItemDTO>>();
            List<IGrouping<int?, DMRegistrationDO>> regsByGroup = da.Load(new DMRegistrationDO()).GroupBy(c => c.GroupNo).ToList();
            foreach (IGrouping<int?, DMRegistrationDO> resByOrder in regsByGroup)
            {
                List<RegItemDTO> gitems = new List<RegItemDTO>();
                // Within a group, items are sorted by OrderNo. The order of the groups themselves
                // is simply what GroupBy yields.
                foreach (DMRegistrationDO reg in resByOrder.OrderBy(c => c.OrderNo))
                {
                    RegItemDTO rid = new RegItemDTO();
                    rid.ID = reg.ID.ToString();
                    rid.Name = reg.Name;
                    // Label holds a key that is resolved at runtime through LabelMgr.
                    rid.Label = LabelMgr.GetRuntimeLabel(reg.Label);
                    // A null or empty value is shown as "-". A "-" sent back through
                    // UpdateRegistrationInfo would be stored as it is.
                    rid.Value = string.IsNullOrEmpty(reg.Value) ? "-" : reg.Value;
                    rid.Order = reg.OrderNo.ToString();
                    rid.UIType = reg.UIType.ToUpper();
                    rid.MinLength = reg.MinLength.ToString();
                    rid.MaxLength = reg.MaxLength.ToString();
                    gitems.Add(rid);
                }
                r.Add(gitems);
            }
            return r;
        }
        /// <summary>
        /// Rows with no Parent are countries and rows pointing to a country are its states. The
        /// result has one entry per country with its states attached.
        /// </summary>
        public List<CountryStateMapping> LoadCountryStateMapping()
        {
            DataAccessor da = new DataAccessor();
            List<CountryStateMapping> r = new List<CountryStateMapping>();
            CountryStateMapping csm;
            var dms = da.LoadQuery<DMCountryStateLookupDO>(MergeOption.OverwriteChanges).Where(c => c.Parent == null);
            foreach (DMCountryStateLookupDO dm in dms)
            {
                csm = new CountryStateMapping();
                csm.CountryName = dm.Name;
                csm.CountryLabel = dm.Label;
                csm.CountryID = dm.ID.ToString();
                csm.StateList = new List<DropdownInformationDTO>();
                // Runs a separate query for each country, so the number of queries grows with the
                // number of countries.
                var subitems = da.LoadQuery<DMCountryStateLookupDO>(MergeOption.OverwriteChanges).Where(c => c.Parent.ID == dm.ID);
                foreach (DMCountryStateLookupDO subitem in subitems)
                {
                    DropdownInformationDTO subitem_i = new DropdownInformationDTO();
                    // The state's ID goes into Name, so a dropdown selection carries the ID rather
                    // than the display text.
                    subitem_i.Name = subitem.ID.ToString();
                    subitem_i.Label = subitem.Label;
                    csm.StateList.Add(subitem_i);
                }
                r.Add(csm);
            }
            return r;
        }

        /// <summary>
        /// Uses the same top-level filter as LoadCountryStateMapping but returns only ID and label
        /// pairs, without states.
        /// </summary>
        public List<DropdownInformationDTO> LoadCountryList()
        {
            DataAccessor da = new DataAccessor();
            List<DropdownInformationDTO> r = new List<DropdownInformationDTO>();
            var countryres = da.LoadQuery<DMCountryStateLookupDO>(MergeOption.OverwriteChanges).Where(c => c.Parent == null);
            foreach (DMCountryStateLookupDO singcountryRes in countryres)
            {
                DropdownInformationDTO dcs = new DropdownInformationDTO();
                dcs.Name = singcountryRes.ID.ToString();
                dcs.Label = singcountryRes.Label;
                r.Add(dcs);
            }
            return  r;        
        }

        /// <summary>
        /// Reads the stored value of the registration item named "Country".
        /// </summary>
        public string LoadCountryValue()
        {
            DataAccessor da = new DataAccessor();

            return da.LoadQuery<DMRegistrationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Country").FirstOrDefault().Value;
        }

        /// <summary>
        /// Reads the stored value of the registration item named "State-Province".
        /// </summary>
        public string LoadStateValue()
        {
            DataAccessor da = new DataAccessor();
            return da.LoadQuery<DMRegistrationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "State-Province").FirstOrDefault().Value;
        }

        private EndPoint _communicatorClient = new EndPoint();
        /// <summary>
        /// Module name under which _LogInfo writes trace entries.
        /// </summary>
        private string _moduleName = "RegSubmit";

        /// <summary>
        /// Sends one registration command. Initialize runs again on every call, so each send sets
        /// up the endpoint afresh with the current synchronization context.
        /// </summary>
        private void SPDeviceRegistrationCommand()
        {
            _communicatorClient.Initialize(new CommunicatorConfigDO
            {
                EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                SyncMode = false,
                PublishServiceAddress = EndPoint.PublishServiceAddressDefaultDM,
                SubscriptionServiceAddress = EndPoint.SubscriptionServiceAddressDefaultDM,
                ClientInstance = this,                
                SourceModuleName = COMMUNICATOR_CLIENT_NAME
                
            }, System.Threading.SynchronizationContext.Current);
            // The subscription lasts only around the publish, since UnSubscribe follows right
            // after it.
            Subscribe();
            SPDeviceRegistrationCommand c = new SPDeviceRegistrationCommand();
            c.DevicePKID = 1;
            // DevicePKID is fixed at 1. The command carries no registration data of its own.
            _communicatorClient.PublishCommunicatorCommand(c);
            UnSubscribe();
        }

        /// <summary>
        /// Records a registration result in the newest ProductRegDO row, or creates a row if none
        /// exists. Setting WaitingState to false is the signal that ends the polling in
        /// UpdateRegistrationInfo.
        /// </summary>
        private void _UpdateProductReg(bool success, string msg, string regID, string serialNum)
        {
            DataAccessor da = new DataAccessor();
            ProductRegDO reg = da.LoadQuery<ProductRegDO>(MergeOption.OverwriteChanges).OrderByDescending(c => c.CreateTime).FirstOrDefault();
            // A row created here leaves IsInitial unset, while _CheckWaitingStatus casts IsInitial
            // to bool.
            if (reg == null)
            {
                reg = new ProductRegDO
                {
                    SerialNum = serialNum,
                    RegSuccess = success,
                    RegistrationID = regID,
                    WaitingState = false,
                    RegReceivedMsg = msg
                };
                reg.SetState(DOState.New);
                da.SaveChanges(reg);
            }
            else
            {
                // The update overwrites SerialNum and RegistrationID with the values passed in,
                // even when they differ from those already stored.
                reg.SetState(DOState.Updated);
                reg.SerialNum = serialNum;
                reg.RegSuccess = success;
                reg.WaitingState = false;
                reg.RegReceivedMsg = msg;
                reg.RegistrationID = regID;
                da.SaveChanges(reg);
            }
        }

        private void Subscribe()
        {
            _communicatorClient.Subscribe(COMMUNICATOR_CLIENT_NAME);
        }

        private void UnSubscribe()
        {
            _communicatorClient.UnSubscribe(COMMUNICATOR_CLIENT_NAME);
        }

        #region
        /// <summary>
        /// Only commands whose name matches COMMUNICATOR_CLIENT_NAME are handled. The deserialized
        /// command is not kept.
        /// </summary>
        public void OnCommand(CommandMessageDO commandDO)
        {
            switch (commandDO.Name)
            {
                case COMMUNICATOR_CLIENT_NAME:
                    Serializer.SerializeFromString<SPDeviceRegistrationCommand>(commandDO.UserData);
                    break;
            }
        }

        public void OnCommandResponse(CommandResponseMessageDO commandResponseMsg)
        {
        }

        public void OnEvent(EventMessageDO eventMsg)
        {
        }

        /// <summary>
        /// A disconnect is ignored. On reconnect the topic is subscribed again.
        /// </summary>
        public void OnConnectionChanged(ConnectionStatus newStatus)
        {
            switch (newStatus)
            {
                case ConnectionStatus.Disconnected:
                    break;

                case ConnectionStatus.Connected:
                    Subscribe();
                    break;
            }
        }

        /// <summary>
        /// Sorts errors by reason: communication exceptions and response timeouts get their own log
        /// text, and anything else is logged as an unknown reason.
        /// </summary>
        public void OnError(ErrorDetailDO detail)
        {
            switch (detail.Reason)
            {
                case ErrorReason.CommunicationException:
                    _HandleCommunicationException(detail);
                    break;

                case ErrorReason.MessageResponseTimeout:
                    _HandleSubscriptionMissingForCommandTimeout(detail);
                    break;

                case ErrorReason.UnknownReason:
                default:
                    _LogInfo("Unknown Reason Supplied");
                    break;
            }
        }

        private void _HandleMessageResponseTimeout(ErrorDetailDO detail)
        {
        }

        /// <summary>
        /// Logs nothing when the error carries no exception.
        /// </summary>
        private void _HandleCommunicationException(ErrorDetailDO detail)
        {
            if (detail.OriginalException != null)
            {
                _LogInfo("UI ! Communication exception: " + detail.OriginalException.Message);
            }
        }

        /// <summary>
        /// Despite the handler's name, this is the branch taken for MessageResponseTimeout. It logs
        /// the Details text as the topic the module must subscribe to.
        /// </summary>
        private void _HandleSubscriptionMissingForCommandTimeout(ErrorDetailDO detail)
        {
            _LogInfo("This module must subscribe for " + detail.Details);
        }

        /// <summary>
        /// All log output from this class goes through here under _moduleName.
        /// </summary>
        private void _LogInfo(string text)
        {
            TraceLog.LogInfo(_moduleName, text);
        }

        #endregion
    }
}
