using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.Utilities.Serialization;

namespace Cytebex.POC.DM.SysInfoUIService
{
    /// <summary>
    /// Admin service for universal test codes per analyte and specimen type, and for specimen type
    /// names per device model. Every public save method writes one audit trail record listing the
    /// old and new value of each row it touches.
    /// </summary>
    public class DataCodeDS
    {
        /// <summary>
        /// Stamped as Type on every code row this class creates. The list filter in
        /// _LoadDataCodeList matches Type against the caller's codetypeName, so rows only show up
        /// when that name equals this value.
        /// </summary>
        private string _LONINCode = "LOINC";

        /// <summary>The model for sending the data code list and all selection dropdownlists to client.</summary>
        public class DataCodeContainer
        {
            /// <summary>The data code list.</summary>
            public List<List<DataCodeDTO>> DataCodeList { get; set; }

            /// <summary>The analyte list.</summary>
            public List<DataElement> AnalyteList { get; set; }

            /// <summary>The specimen list.</summary>
            public List<DataElement> SpecimenList { get; set; }
        }

        /// <summary>The mapping between a device model and its specimen type names.</summary>
        private class DeviceModelSpecimenTypeMapping
        {
            /// <summary>The device model.</summary>
            public DataElement DeviceModel { get; set; }

            /// <summary>The specimen types with their names on the device model.</summary>
            public List<DataElement> SpecimenTypes { get; set; }
        }

        /// <summary>Load the existing analyte universal code (LOINC) info.</summary>
        /// <param name="codetypeName">The code type.</param>
        /// <param name="analyteID">The analyte ID.</param>
        /// <param name="specimenID">The specimen ID.</param>
        /// <param name="code">The code string.</param>
        /// <returns>collection object</returns>
        public DataCodeContainer LoadAnalyteCode(string codetypeName, string analyteID, string specimenID, string code)
        {
            DataCodeContainer container = new DataCodeContainer();
            DataAccessor da = new DataAccessor();

            container.DataCodeList = _LoadDataCodeList(codetypeName, analyteID, specimenID, code, da);
            container.AnalyteList = _LoadActiveAnalyteList(da);
            container.SpecimenList = _LoadSpecimenList(da);
            return container;
        }

        /// <summary>
        /// Update info.
        /// </summary>
        /// <param name="id">analyteuniversalcode table id.</param>
        /// <param name="property">The property.</param>
        /// <param name="code">The code.</param>
        /// <param name="isDefault">is default</param>
        /// <param name="userId">user Id</param>
        public void UpdateDataCodeInformation(string id, string property, string code, string isDefault, string userId)
        {
            DataAccessor da = new DataAccessor();
            AuditTrailMgr auditMgr = new AuditTrailMgr();
            List<DetailInfoDTO> detailList = new List<DetailInfoDTO>();
            long pkid = long.Parse(id);

            AnalyteUniversalCodeDO entry = da.LoadQuery<AnalyteUniversalCodeDO>().FirstOrDefault(c => c.ID == pkid);

            // The audit detail is built before any field changes, so the old side reflects the
            // stored row. The new side is what is stored below: with code null the row keeps its
            // stored code, and only isDefault "1" changes the default flag.
            string oldDefault = entry.ISDefault ? CommonBusinessLabel.Delimiter_Slash + CommonLabelConstants.Default : string.Empty;
            string newDefault = isDefault == "1" || entry.ISDefault ? CommonBusinessLabel.Delimiter_Slash + CommonLabelConstants.Default : string.Empty;

            // Key format is "<analyte display name>/<specimen name>". A default row gets
            // "/<Default label>" appended to its code on either side.
            detailList.Add(auditMgr.ConstructDetailDTO(_OutputAnalyteDisplayName(entry.Analyte.NickName) + CommonBusinessLabel.Delimiter_Slash + entry.SpecimenType.Name, entry.Code + oldDefault, (code ?? entry.Code) + newDefault));

            if (property != null)
            {
                entry.PropertyMeasured = property;
            }

            if (code != null)
            {
                entry.Code = code;
            }

            // Only isDefault "1" changes the default flag. Any other value, including "0", leaves
            // entry.ISDefault as it is. This method never clears a default by itself.
            if (isDefault != null && isDefault == "1")
            {
                // This finds any current default for the same analyte, whatever its specimen type.
                // If the edited row is already the default, the query returns that row itself. It
                // is then saved as false and set back to true below.
                var analyteDefault = da.LoadQuery<AnalyteUniversalCodeDO>().Where(c => c.Analyte.ID == entry.Analyte.ID && c.ISDefault == true).FirstOrDefault();
                if (analyteDefault != null)
                {
                    // Only one ISDefault=true allow: set the origin active ISDefault=true into false.
                    analyteDefault.SetState(DOState.UPDATED);
                    analyteDefault.ISDefault = false;
                    // The old default is saved before the edited row, so the analyte is never
                    // stored with two defaults at once.
                    da.SaveChanges(analyteDefault);
                }

                entry.ISDefault = true;
            }

            entry.SetState(DOState.UPDATED);
            // The entry is saved even when property and code are both null. The audit record below
            // is written in every case.
            da.SaveChanges(entry);

            auditMgr.SaveAuditTrail(AuditTrailFunctionType.ADMIN, AuditTrailEventName.MEDICAL_REASON_FLOW_PROPERTY, false, userId, entry.Analyte.ID.ToString(), _OutputAnalyteDisplayName(entry.Analyte.NickName), detailList);
            da.Dispose();
        }

        /// <summary>Loads for add analyte loinc.</summary>
        /// <param name="response">The response for return data.</param>
        public void Load4AddAnalyteLOINC(ResponseDO response)
        {
            DataAccessor da = new DataAccessor();
            DataCodeContainer container = new DataCodeContainer();

            container.AnalyteList = new List<DataElement>();
            container.SpecimenList = new List<DataElement>();

            // This covers every code row of any type, enabled or not. An analyte that already has
            // at least one code is left out of the add list and must be changed through the edit
            // screen instead.
            var codedAnalyteIDs = da.LoadQuery<AnalyteUniversalCodeDO>().Select(h => h.Analyte.ID).ToArray();

            // The placeholder has an empty ID. It is sorted by label with the real analytes below,
            // so it is not pinned to the top.
            container.AnalyteList.Add(new DataElement() { ID = string.Empty, Label = CommonLabelConstants.PleaseSelect });

            foreach (var analyte in da.LoadQuery<AnalyteDO>().Where(h => h.Active == true && !codedAnalyteIDs.Contains(h.ID)))
            {
                container.AnalyteList.Add(new DataElement() { ID = analyte.ID.ToString(), Label = _OutputAnalyteDisplayName(analyte.NickName) });
            }

            foreach (var entity in da.LoadQuery<SpecimenTypeDO>().Where(c => c.Enable == true))
            {
                // Value starts empty. The client fills in the code typed for each specimen, and
                // SaveAddAnalyteLOINC reads it back as the code.
                container.SpecimenList.Add(new DataElement() { ID = entity.ID.ToString(), Label = entity.Name, Value = string.Empty });
            }

            container.AnalyteList = container.AnalyteList.OrderBy(c => c.Label).ToList();
            container.SpecimenList = container.SpecimenList.OrderBy(c => c.Label).ToList();

            response.Data = container;
            da.Dispose();
        }

        /// <summary>Saves for add analyte loinc.</summary>
        /// <param name="paramDTO">The param DTO.</param>
        /// <param name="codetypenameSearch">The codetypename search.</param>
        /// <param name="analyteIDSearch">The analyte ID search.</param>
        /// <param name="specimenIDSearch">The specimen ID search.</param>
        /// <param name="codeSearch">The code search.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="response">The response for returning data.</param>
        public void SaveAddAnalyteLOINC(CommandParameterDO paramDTO, string codetypenameSearch, string analyteIDSearch, string specimenIDSearch, string codeSearch, string userId, ResponseDO response)
        {
            DataAccessor da = new DataAccessor();
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            DataCodeContainer container = jsSerializer.Deserialize<DataCodeContainer>(paramDTO.Value);
            // The client sends the chosen analyte as the first AnalyteList element. An empty list
            // or a non-numeric ID throws here, before anything is saved.
            long analyteID = long.Parse(container.AnalyteList.FirstOrDefault().ID);

            // Every element of SpecimenList becomes a code row, including ones whose Value is
            // empty.
            _SaveAddWithAudit(analyteID, container.SpecimenList, userId, da);

            // After the save, the list is reloaded with the caller's current search filters, so
            // the grid shows the result straight away.
            response.Data = _LoadDataCodeList(codetypenameSearch, analyteIDSearch, specimenIDSearch, codeSearch, da);
            da.Dispose();
        }

        /// <summary>Loads for edit analyte loinc.</summary>
        /// <param name="analyteIDString">The analyte ID string.</param>
        /// <param name="response">The response.</param>
        public void Load4EditAnalyteLOINC(string analyteIDString, ResponseDO response)
        {
            DataAccessor da = new DataAccessor();
            long analyteID = long.Parse(analyteIDString);
            DataCodeContainer container = new DataCodeContainer();

            container.AnalyteList = new List<DataElement>();
            container.SpecimenList = new List<DataElement>();

            // This throws if the analyte ID does not exist, because FirstOrDefault returns null
            // and NickName is then read from it.
            container.AnalyteList.Add(new DataElement() { ID = analyteIDString, Label = _OutputAnalyteDisplayName(da.LoadQuery<AnalyteDO>().FirstOrDefault(c => c.ID == analyteID).NickName) });
            foreach (var specimen in da.LoadQuery<SpecimenTypeDO>().Where(c => c.Enable == true))
            {
                // One query per enabled specimen type. Specimen types without a code still get a
                // row with an empty Value, so the client can add one.
                var entry = da.LoadQuery<AnalyteUniversalCodeDO>().Where(c => c.Analyte.ID == analyteID && c.SpecimenType.ID == specimen.ID && c.Type == _LONINCode).FirstOrDefault();

                // Specimen types that are disabled are not listed. SaveEditAnalyteLOINC deletes
                // only the codes listed here, so codes held for a disabled specimen type or of
                // another type are kept through an edit.
                container.SpecimenList.Add(new DataElement() { ID = specimen.ID.ToString(), Label = specimen.Name, Value = entry == null ? string.Empty : entry.Code, IsDefault = entry != null && entry.ISDefault == true ? true : false });
            }

            container.SpecimenList = container.SpecimenList.OrderBy(c => c.Label).ToList();

            response.Data = container;
            da.Dispose();
        }

        /// <summary>Saves for edit analyte loinc.</summary>
        /// <param name="param">The param DTO.</param>
        /// <param name="codetypenameSearch">The codetypename search.</param>
        /// <param name="analyteIDSearch">The analyte ID search.</param>
        /// <param name="specimenIDSearch">The specimen ID search.</param>
        /// <param name="codeSearch">The code search.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="response">The response for returning data.</param>
        public void SaveEditAnalyteLOINC(CommandParameterDO param, string codetypenameSearch, string analyteIDSearch, string specimenIDSearch, string codeSearch, string userId, ResponseDO response)
        {
            DataAccessor da = new DataAccessor();
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            DataCodeContainer container = jsSerializer.Deserialize<DataCodeContainer>(param.Value);
            // Same rule as the add path: the first AnalyteList element carries the analyte ID.
            long analyteID = long.Parse(container.AnalyteList.FirstOrDefault().ID);

            List<BaseDO> dolist = new List<BaseDO>();
            AuditTrailMgr auditMgr = new AuditTrailMgr();
            List<DetailInfoDTO> detailList = new List<DetailInfoDTO>();

            AnalyteDO analyte = da.LoadQuery<AnalyteDO>().FirstOrDefault(c => c.ID == analyteID);
            // An edit is a full replace of what the edit screen lists. Every LOINC code of the
            // analyte on an enabled specimen type is deleted. Then the client's list is recreated.
            // The audit therefore shows each old value against an empty new value, followed by
            // each new value against an empty old value.
            foreach (var entry in da.LoadQuery<AnalyteUniversalCodeDO>().Where(c => c.Analyte.ID == analyteID && c.Type == _LONINCode && c.SpecimenType.Enable == true))
            {
                string defaultString = string.Empty;
                if (entry.ISDefault)
                {
                    // Old defaut one: _slash_Default
                    defaultString = CommonBusinessLabel.Delimiter_Slash + CommonLabelConstants.Default;
                }

                detailList.Add(auditMgr.ConstructDetailDTO(_OutputAnalyteDisplayName(entry.Analyte.NickName) + CommonBusinessLabel.Delimiter_Slash + entry.SpecimenType.Name, entry.Code + defaultString, string.Empty));
                entry.SetState(DOState.DELETED);
                dolist.Add(entry);
            }

            // Deletes are saved before creates. Creating first could leave old and new rows for
            // the same analyte and specimen side by side.
            da.SaveChanges(dolist);

            // Any PropertyMeasured set on the deleted rows is not carried over, because new rows
            // are built only from ID, Value and IsDefault. Whether only one row is the default
            // depends only on what the client sends here.
            _SaveAnalyteSpecimenLOINCMappings(analyte, container.SpecimenList, userId, detailList, auditMgr, da);

            // A single audit record covers both the deletions and the creations, because both were
            // added to the shared detailList.
            auditMgr.SaveAuditTrail(AuditTrailFunctionType.ADMIN, AuditTrailEventName.MEDICAL_REASON_FLOW_PROPERTY, false, userId, analyteID.ToString(), _OutputAnalyteDisplayName(analyte.NickName), detailList);

            response.Data = _LoadDataCodeList(codetypenameSearch, analyteIDSearch, specimenIDSearch, codeSearch, da);
            da.Dispose();
        }

        /// <summary>
        /// Save the specific testType on specific device and specimen in database
        /// </summary>
        /// <param name="param">Current configuration</param>
        /// <param name="userId">Specified userID</param>
        /// <param name="response">Respons information</param>
        public void SaveDeviceModelSpecimenType(CommandParameterDO param, string userId, ResponseDO response)
        {
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            // Each mapping is one device model with the full list of enabled specimen types, in
            // the shape LoadDeviceModelSpecimenType sends out.
            List<DeviceModelSpecimenTypeMapping> modelSpecimenTypes = jsSerializer.Deserialize<List<DeviceModelSpecimenTypeMapping>>(param.Value);

            List<BaseDO> dolist = new List<BaseDO>();
            List<BaseDO> speciTypelist = new List<BaseDO>();
            DataAccessor da = new DataAccessor();
            AuditTrailMgr auditMgr = new AuditTrailMgr();
            List<DetailInfoDTO> detailList = new List<DetailInfoDTO>();
            foreach (DeviceModelSpecimenTypeMapping model in modelSpecimenTypes)
            {
                // This skips the "Please select" placeholder that LoadDeviceModelSpecimenType puts
                // first, which has an empty ID.
                if (model.DeviceModel.ID != string.Empty)
                {
                    long modelID = long.Parse(model.DeviceModel.ID);
                    DeviceModelDO modelEntry = da.LoadQuery<DeviceModelDO>().FirstOrDefault(c => c.ID == modelID);
                    // All current names for this model on an enabled specimen type, the ones the
                    // screen lists, are deleted and rebuilt from the client's list. A model that is
                    // not sent keeps its names.
                    var currentSpecimens = da.LoadQuery<SpecimenTypeByDevicemodelDO>().Where(c => c.DeviceModel.ID == modelID && c.SpecimenType.Enable == true);
                    foreach (var entry in currentSpecimens)
                    {
                        detailList.Add(auditMgr.ConstructDetailDTO(modelEntry.Description + CommonBusinessLabel.Delimiter_Slash + entry.SpecimenType.Name, entry.SpecimenTypeName, string.Empty));
                        entry.SetState(DOState.DELETED);
                        dolist.Add(entry);
                    }

                    foreach (DataElement entry in model.SpecimenTypes)
                    {
                        // A blank name is not recreated, so clearing a name on the client removes
                        // that mapping.
                        if (!string.IsNullOrWhiteSpace(entry.Value))
                        {
                            long specimenID = long.Parse(entry.ID);
                            SpecimenTypeByDevicemodelDO newEntry = new SpecimenTypeByDevicemodelDO();
                            newEntry.SetState(DOState.CREATED);
                            SpecimenTypeDO specimenTypeDO = da.LoadQuery<SpecimenTypeDO>().FirstOrDefault(c => c.ID == specimenID);
                            newEntry.DeviceModel = modelEntry;
                            newEntry.DeviceModelPKID = modelID;
                            newEntry.SpecimenTypePKID = specimenID;
                            newEntry.SpecimenType = specimenTypeDO;
                            newEntry.SpecimenTypeName = entry.Value;
                            speciTypelist.Add(newEntry);
                            detailList.Add(auditMgr.ConstructDetailDTO(modelEntry.Description + CommonBusinessLabel.Delimiter_Slash + specimenTypeDO.Name, string.Empty, entry.Value));
                        }
                    }
                }
            }

            // Deletes for all models go out before any creates, so no model holds old and new
            // names for the same specimen at the same time.
            da.SaveChanges(dolist);
            da.SaveChanges(speciTypelist);
            // This audit record is not tied to any single object. Both the object ID and the name
            // are empty, because many models can change in one call.
            auditMgr.SaveAuditTrail(AuditTrailFunctionType.ADMIN, AuditTrailEventName.CONFIG_SETTRING_DEVICE, false, userId, string.Empty, string.Empty, detailList);
            da.Dispose();
        }

        /// <summary>Loads for edit device model specimen type.</summary>
        /// <param name="response">The response.</param>
        public void LoadDeviceModelSpecimenType(ResponseDO response)
        {
            List<DeviceModelSpecimenTypeMapping> modelSpecimenTypes = new List<DeviceModelSpecimenTypeMapping>();
            DataAccessor da = new DataAccessor();
            // The specimen list is loaded once and reused for every model. Every model gets one
            // row per enabled specimen type, in name order.
            var specimenList = da.LoadQuery<SpecimenTypeDO>().Where(c => c.Enable == true).OrderBy(m => m.Name).ToList();
            DeviceModelSpecimenTypeMapping tempMapping;
            // A placeholder with an empty ID comes first. SaveDeviceModelSpecimenType skips it on
            // the way back.
            modelSpecimenTypes.Add(new DeviceModelSpecimenTypeMapping() { DeviceModel = new DataElement() { ID = string.Empty, Label = CommonLabelConstants.PleaseSelect }, SpecimenTypes = new List<DataElement>() });
            // This model name is left out of the list, so its names can't be edited here.
            foreach (var model in da.LoadQuery<DeviceModelDO>().Where(c => c.Active == true && c.Name != "i-STATDL").OrderBy(c => c.Description))
            {
                tempMapping = new DeviceModelSpecimenTypeMapping();
                tempMapping.DeviceModel = new DataElement() { ID = model.ID.ToString(), Label = model.Description };
                tempMapping.SpecimenTypes = new List<DataElement>();
                foreach (var entry in specimenList)
                {
                    // One query per model and specimen pair. A missing mapping is shown as an
                    // empty Value.
                    var specimenByDeviceModelEntry = da.LoadQuery<SpecimenTypeByDevicemodelDO>().Where(c => c.DeviceModel.ID == model.ID && c.SpecimenType.ID == entry.ID).FirstOrDefault();
                    tempMapping.SpecimenTypes.Add(new DataElement() { ID = entry.ID.ToString(), Label = entry.Name, Value = specimenByDeviceModelEntry == null ? string.Empty : specimenByDeviceModelEntry.SpecimenTypeName });
                }

                modelSpecimenTypes.Add(tempMapping);
            }

            da.Dispose();
            response.Data = modelSpecimenTypes;
        }

        /// <summary>Outputs the analyte display name. Analyte TBI-interp will be displayed on UI as TBI.</summary>
        /// <param name="analyteDBNickName">Name of the analyte in DB.</param>
        /// <returns>display name for analytical</returns>
        private string _OutputAnalyteDisplayName(string analyteDBNickName)
        {
            // RTM requirement: if medical reason's nickname IS 'TBI-interp', we output 'TBI' on system, in the rest, we output nickname (as name)
            if (analyteDBNickName == "TBI-interp")
            {
                // An exact, case-sensitive match only. Any other nickname passes through
                // unchanged, including null.
                return CommonLabelConstants.TBILabel;
            }
            else
            {
                return analyteDBNickName;
            }
        }

        ///<summary>Loads the data code list.</summary>
        /// <param name="codetypeName">The codetype name.</param>
        /// <param name="analyteID">The analyte id.</param>
        /// <param name="specimenID">The specimen id.</param>
        /// <param name="code">The code.</param>
        ///<param name="da">The data accessor.</param>
        ///<returns>list of list.</returns>
        private List<List<DataCodeDTO>> _LoadDataCodeList(string codetypeName, string analyteID, string specimenID, string code, DataAccessor da)
        {
            List<List<DataCodeDTO>> dataCodeList = new List<List<DataCodeDTO>>();
            // An empty or whitespace ID means no filter, shown as 0. Any other non-numeric text
            // throws a FormatException.
            long AID = !string.IsNullOrWhiteSpace(analyteID) ? long.Parse(analyteID) : 0;
            long SID = !string.IsNullOrWhiteSpace(specimenID) ? long.Parse(specimenID) : 0;

            // The code filter is a substring match, so "12" matches "1234-5". Disabled rows are
            // never listed.
            List<AnalyteUniversalCodeDO> doList = da.LoadQuery<AnalyteUniversalCodeDO>().Where(c => c.Type == codetypeName && c.Enable == true).WhereIf(AID != 0, w => w.Analyte.ID == AID).WhereIf(SID != 0, s => s.SpecimenType.ID == SID).WhereIf(!string.IsNullOrWhiteSpace(code), co => co.Code.Contains(code)).ToList();

            // Each group holds every matching row of one analyte. The client draws these as one
            // spanned block.
            foreach (var analyteGroup in doList.GroupBy(c => c.Analyte.ID))
            {
                dataCodeList.Add(_DOsToDTOs(analyteGroup));
            }

            // Groups are sorted by analyte display name. GroupBy never produces an empty group, so
            // FirstOrDefault here is never null.
            dataCodeList.Sort((c1, c2) => { return c1.FirstOrDefault().Name.CompareTo(c2.FirstOrDefault().Name); });

            return dataCodeList;
        }

        /// <summary>Save the mapping relations among the analyte and specimens.</summary>
        /// <param name="analyte">The current analyte.</param>
        /// <param name="entries">The specimen list.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="detailList">The details for audit trail generation.</param>
        /// <param name="auditMgr">The audit trail manager instance.</param>
        /// <param name="da">The data accessor.</param>
        private void _SaveAnalyteSpecimenLOINCMappings(AnalyteDO analyte, List<DataElement> entries, string userId, List<DetailInfoDTO> detailList, AuditTrailMgr auditMgr, DataAccessor da)
        {
            List<BaseDO> doList = new List<BaseDO>();
            // One row is created for each element. Nothing here checks for duplicate specimen IDs
            // or for more than one IsDefault flag.
            foreach (DataElement entry in entries)
            {
                // Throws on an empty or non-numeric ID. The placeholder row must not be sent.
                long specimenID = long.Parse(entry.ID);
                SpecimenTypeDO specimen = da.LoadQuery<SpecimenTypeDO>().FirstOrDefault(c => c.ID == specimenID);
                AnalyteUniversalCodeDO newEntry = new AnalyteUniversalCodeDO();
                newEntry.SetState(DOState.CREATED);
                newEntry.Analyte = analyte;
                newEntry.Code = entry.Value;
                newEntry.SpecimenType = specimen;
                newEntry.SpecimenTypeID = specimenID;
                // The default flag is taken as sent. Unlike UpdateDataCodeInformation, other
                // defaults of the analyte are not cleared here.
                newEntry.ISDefault = entry.IsDefault;
                newEntry.Enable = true;
                newEntry.Type = _LONINCode;

                string defaultString = string.Empty;

                if (entry.IsDefault)
                {
                    // New defaut one: slash_Default
                    defaultString = CommonBusinessLabel.Delimiter_Slash + CommonLabelConstants.Default;
                }

                detailList.Add(auditMgr.ConstructDetailDTO(_OutputAnalyteDisplayName(analyte.NickName) + CommonBusinessLabel.Delimiter_Slash + specimen.Name, string.Empty, entry.Value + defaultString));
                doList.Add(newEntry);
            }

            // All rows are saved in one call after the loop. An exception inside the loop saves
            // none of them.
            da.SaveChanges(doList);
        }

        /// <summary>save the mapping relations with audit.</summary>
        /// <param name="analyteID">The analyte ID.</param>
        /// <param name="entries">the entries</param>
        /// <param name="userId">user Id</param>
        /// <param name="da">The data accessor.</param>
        private void _SaveAddWithAudit(long analyteID, List<DataElement> entries, string userId, DataAccessor da)
        {
            // The analyte is not checked for null. An unknown ID throws when NickName is read for
            // the audit.
            AnalyteDO analyte = da.LoadQuery<AnalyteDO>().FirstOrDefault(c => c.ID == analyteID);
            AuditTrailMgr auditMgr = new AuditTrailMgr();
            List<DetailInfoDTO> detailList = new List<DetailInfoDTO>();
            _SaveAnalyteSpecimenLOINCMappings(analyte, entries, userId, detailList, auditMgr, da);
            // The add path uses the ADD event name. The edit path records the same kind of change
            // under MEDICAL_REASON_FLOW_PROPERTY.
            auditMgr.SaveAuditTrail(AuditTrailFunctionType.ADMIN, AuditTrailEventName.MEDICAL_REASON_FLOW_PROPERTY_ADD, false, userId, analyteID.ToString(), _OutputAnalyteDisplayName(analyte.NickName), detailList);
        }

        /// <summary>Covert the DataCodeDTO collection to group object so that use the spanning display on UI.</summary>
        /// <param name="dolist">The collection to convert.</param>
        /// <returns>collection object</returns>
        private List<DataCodeDTO> _DOsToDTOs(IGrouping<long, AnalyteUniversalCodeDO> dolist)
        {
            List<DataCodeDTO> codeList = new List<DataCodeDTO>();
            // Rows within one analyte are ordered by specimen type name.
            foreach (var code in dolist.OrderBy(c => c.SpecimenType.Name))
            {
                codeList.Add(_DOToDTO(code));
            }

            return codeList;
        }

        /// <summary>Covert the DataCodeDTO collection to DTO object.</summary>
        /// <param name="code">The object to convert.</param>
        /// <returns>Data code dto</returns>
        private DataCodeDTO _DOToDTO(AnalyteUniversalCodeDO code)
        {
            // Null property and code become empty strings. IsDefault is sent as "1" or "0", the
            // same form UpdateDataCodeInformation takes back in.
            return new DataCodeDTO()
            {
                ID = code.ID.ToString(),
                Name = _OutputAnalyteDisplayName(code.Analyte.NickName),
                DeviceModel = _LoadDeviceModelName(code.Analyte.type),
                AnalyteID = code.Analyte.ID.ToString(),
                SpecimenTypeName = code.SpecimenType.Name,
                SpecimenTypeDescription = code.SpecimenType.Description,
                Property = string.IsNullOrEmpty(code.PropertyMeasured) ? string.Empty : code.PropertyMeasured,
                Code = string.IsNullOrWhiteSpace(code.Code) ? string.Empty : code.Code,
                IsDefault = code.ISDefault ? "1" : "0"
            };
        }

        /// <summary>Load the active analyte list.</summary>
        /// <param name="da">The data accessor.</param>
        /// <returns>A list of active analyte.</returns>
        private List<DataElement> _LoadActiveAnalyteList(DataAccessor da)
        {
            List<DataElement> analyteList = new List<DataElement>();
            analyteList.Add(new DataElement() { ID = string.Empty, Label = CommonLabelConstants.PleaseSelect });
            foreach (var entry in da.LoadQuery<AnalyteDO>().Where(c => c.Active == true))
            {
                // The label is "<display name>: (<model name>)". For example, an analyte whose
                // type is "i_STAT" gets the combined model name from _LoadDeviceModelName inside
                // the brackets.
                DataElement element = new DataElement() { ID = entry.ID.ToString(), Label = _OutputAnalyteDisplayName(entry.NickName) + ": (" + _LoadDeviceModelName(entry.type) + ")" };
                analyteList.Add(element);
            }

            // Sorting includes the placeholder, so its place depends on its label and not on being
            // added first.
            analyteList = analyteList.OrderBy(c => c.Label).ToList();

            return analyteList;
        }

        /// <summary>Load the active specimen list.</summary>
        /// <param name="da">The data accessor.</param>
        /// <returns>A list of specimen.</returns>
        private List<DataElement> _LoadSpecimenList(DataAccessor da)
        {
            List<DataElement> specimenList = new List<DataElement>();
            // Here the placeholder stays first, because only the query below is ordered.
            specimenList.Add(new DataElement() { ID = string.Empty, Label = CommonLabelConstants.PleaseSelect });
            foreach (var entry in da.LoadQuery<SpecimenTypeDO>().Where(c => c.Enable == true).OrderBy(c => c.Name))
            {
                DataElement element = new DataElement() { ID = entry.ID.ToString(), Label = entry.Name };
                specimenList.Add(element);
            }

            return specimenList;
        }

        /// <summary>
        /// Load device model name according the DB code
        /// </summary>
        /// <param name="theDBString">the device model code</param>
        /// <returns>string</returns>
        private string _LoadDeviceModelName(string theDBString)
        {
            // Any code not listed below is returned unchanged, including null.
            string theReturn = theDBString;
            switch (theDBString)
            {
                case "i_STAT":
                    theReturn = "i-STAT 1 / i-STAT Alinity";
                    break;
                default:
                    break;
            }

            return theReturn;
        }
    }
}
