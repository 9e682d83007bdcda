/*
 * Parses a list of ASTM record lines into DTOs, then into a result grouped by patient. The
 * constructor loads the XML mapping table from beside the executing assembly and shares it between
 * the mapper and the validator. ParseMessageBasedOnMapping checks for a leading H and a trailing L
 * record, takes the delimiters from the header and maps each line. ParseASTMToGroupDTO then cuts
 * the DTOs into blocks that start at each P record and folds order, result and comment records
 * into result objects. The previous record type and the comment owner are held in fields across
 * records and calls, so one instance should not parse two messages at the same time.
 */
using Cytebex.POC.Common.Utilities.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMMessageParser
    {
        #region members

        /// <summary>
        /// Turns each line's fields into a DTO; shares the mapping root with the validator unless
        /// either one is injected.
        /// </summary>
        private readonly ASTMMapper _mapper;
        private readonly ASTMMessageValidator _validator;
        private bool TestRecordResultFlag = false;
        /// <summary>
        /// Overwritten from each message's header before any line is mapped, so the constructor's
        /// default delimiters are never the ones used for mapping.
        /// </summary>
        private ASTMMessageDelimiter _astmMessageDelimiter ;
        /// <summary>
        /// Type of the last record processed; it carries over between patient blocks, and
        /// GetPatientGroups seeds it with the record just before the first P.
        /// </summary>
        private string _prevRecordType ;
        /// <summary>
        /// Owner type for the current run of comment records; it is set when a C record follows a
        /// record that is not C, and reused for consecutive C records.
        /// </summary>
        private string _commentLevel ;

        #endregion


        public DMLogger Logger { get; set; }

        /// <summary>
        /// Passing a mapper or validator replaces the default, but the mapping file is still
        /// loaded, so it must exist even then; an injected mapper keeps its own root.
        /// </summary>
        public ASTMMessageParser(DMLogger deviceLogger,string MappingFIleName, ASTMMapper mapper = null, ASTMMessageValidator validator = null)
        {
            _astmMessageDelimiter = new ASTMMessageDelimiter();
            
            var root = GetMappingTableRoot(MappingFIleName);
            _mapper = mapper ?? new ASTMMapper(root,deviceLogger);
            _validator = validator ?? new ASTMMessageValidator(_mapper, root);
            this.Logger = deviceLogger;
        }


        /// <summary>
        /// The file name is resolved against the directory of this assembly, not the working
        /// directory.
        /// </summary>
        public XElement GetMappingTableRoot(string MappingFileName)
        {
            // the root file
            var assemblyLocation = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );
            if (assemblyLocation == null)
            {
                throw new System.IO.InvalidDataException("Missing assembly location.");
            }
            
            XDocument xdoc = null;
            try
            {
                // The whole file is loaded eagerly; the element is wrapped in an XDocument so the
                // root can be matched by name below.
                var rootElement = XElement.Load(System.IO.Path.Combine(assemblyLocation, MappingFileName));
                xdoc = new XDocument(rootElement);
            }
            catch (Exception)
            {
                // Any load or XML error, including a missing file, is reported as
                // InvalidDataException without the inner exception.
                throw new System.IO.InvalidDataException("Invalid Mapping file location." );
            }
            
            // Returns null when the file's root element is not named MappingTable.
            var MappingTableRoot = xdoc.Elements(ASTMMapperConfig.MapFile_RootElement).FirstOrDefault();
            return MappingTableRoot;
        }

        /// <summary>
        /// Parse ASTM String to collection
        /// </summary>
        /// <param name="ASTMLIS2Records">A collection represents ASTM string</param>
        /// <returns></returns>
        public IList<IASTMRecord> ParseMessageBasedOnMapping(IList<string> ASTMLIS2Records)
        {
            IASTMRecord astmRecordDTO = null;
            IList<IASTMRecord> astmRecordDtOs = new List<IASTMRecord>();

            // Returns null, with an ASTM200 log entry, when the first line does not start with H
            // or the last line does not start with L.
            if (!_validator.ValidateCompleteMsg(ASTMLIS2Records))
            {
                Logger.LogError(string.Format("The message is incomplete. Error code: {0} Note: {1}", "ASTM200", "<H> or <L> record is missing"));
                return null;
            }

            string headerRecord = ASTMLIS2Records.FirstOrDefault();
            // The header needs at least five characters so that positions 1 to 4 can supply the
            // delimiters.
            if (!_validator.HeaderHasDelimitors(headerRecord))
            {
                Logger.LogError(string.Format("Header message does not have required delimiters. Error code: {0} Note: {1}", "ASTM200", headerRecord));
                return null;
            }

            // Example: a header starting H|\^& gives field '|', repeat '\', component '^' and
            // escape '&'.
            _astmMessageDelimiter.FieldDelimiter = headerRecord[1];
            _astmMessageDelimiter.RepeatDeliminiter = headerRecord[2];
            _astmMessageDelimiter.ComponentDeliminitor = headerRecord[3];
            _astmMessageDelimiter.EscapeDelimiter = headerRecord[4];

            // Every line, header and terminator included, becomes one DTO in the same order as the
            // input.
            foreach (var record in ASTMLIS2Records)
            {
                // A line's first character selects its mapping segment, so every line needs at
                // least one character.
                string recordType = record[0].ToString();
                // Split keeps empty fields, so positions in the mapping table match delimiter
                // counts, with index 0 holding the record-type letter.
                astmRecordDTO = _mapper.Map(record.Split(_astmMessageDelimiter.FieldDelimiter), recordType, _astmMessageDelimiter);
                astmRecordDtOs.Add(astmRecordDTO);
            }

            return astmRecordDtOs;
        }
        #region  Parse ASTM to ASTM Group DTOs
        /// <summary>
        /// Map ASTM string to DTOs and group
        /// </summary>
        /// <param name="ASTMLIS2Records">A collection represents astm string</param>
        /// 
        /// <returns>IASTMMessageResultGroupDTO</returns>
        /// 
        public ASTMMessageResultGroupDTO ParseASTMToGroupDTO(IList<string> ASTMLIS2Records,out string errorCode, out string errorNote)
        {
            // errorCode and errorNote stay empty on success; on any exception both are set and
            // null is returned.
            ASTMMessageResultGroupDTO messageResultGroupDTO = null;
            errorCode = string.Empty;
            errorNote = string.Empty;

            // Any failure in mapping, grouping or the casts below ends in the catch, and that
            // includes a null record list from failed validation.
            try
            {
                IList<IASTMRecord> recordDtOs = ParseMessageBasedOnMapping(ASTMLIS2Records);
                Logger.LogContent("ParseMessageBasedOnMapping is done");
                // Insert Header information
                var headerRecord = (ASTMHRecordDTO)recordDtOs.Where(n => n.RecordTypeID == ASTMRecordType.HeaderRecordID).FirstOrDefault();
                // Only the manufacturer info, message time and processing ID go on the group here;
                // the header's device fields are copied onto each result below.
                messageResultGroupDTO = new ASTMMessageResultGroupDTO()
                {
                    ManufactureInfo = headerRecord.ManufactureInfo,
                    DateTimeOfMsg = headerRecord.DateTimeOfMsg,
                    ProcessingID = headerRecord.ProcessingID
                };

                // Group all the recordDTOs
                List<List<IASTMRecord>> patientBlocks = GetPatientGroups(recordDtOs);
                Logger.LogContent("Get Patient Groups is done");
                // Parse each group
                foreach (var block in patientBlocks)
                {
                    // One patient group per block; each block starts with its P record, so
                    // patientDTO is set before any order record in that block.
                    var patientResultGrpDTO = new ASTMPatientResultGroupDTO();
                    ASTMResultDTO resultDTO = null;
                    ASTMResultItemDTO resultItemDTO = null;
                    #region Parse single block
                    ASTMPRecordDTO patientDTO = null;
                    foreach (var rDTO in block)
                    {
                        switch (rDTO.RecordTypeID)
                        {
                            case ASTMRecordType.PatientRecordID:
                                patientDTO = (ASTMPRecordDTO)rDTO;
                                break;
                            #region Order record
                            case ASTMRecordType.TestOrderRecordID:
                                // Insert Test order information
                                resultDTO = new ASTMResultDTO();
                                // Each O record opens a new result, and the R and C records that
                                // follow attach to this latest result until the next O.
                                patientResultGrpDTO.ASTMResults.Add(resultDTO);

                                #region Device Parameters
                                // Device fields come from the single header, so every result in
                                // the message shares its model, software version, serial number
                                // and spec version, and TestTypeName takes the header's
                                // ProcessingID.
                                resultDTO.DeviceModelName = headerRecord.DeviceModelName;
                                resultDTO.SWVersion = headerRecord.SWVersion;
                                resultDTO.DeviceSerialNumber = headerRecord.DeviceSerialNumber;
                                resultDTO.TestTypeName = headerRecord.ProcessingID;
                                resultDTO.SpecVersion = headerRecord.VersionNo;
                                #endregion

                                #region Patient Params
                               // Insert Patient information
                                resultDTO.AlternativePID = patientDTO.AltPatientID;
                                resultDTO.PatientID = patientDTO.AssignedPatientID;
                                resultDTO.SpecimenID = patientDTO.LabAssignedPatientID;
                                resultDTO.DOB = patientDTO.Birthdate;
                                resultDTO.Sex = patientDTO.Sex;
                                resultDTO.Race = patientDTO.PatientRace;
                                resultDTO.PatientPhone = patientDTO.PatientTelphone;
                                resultDTO.Comment = patientDTO.SpecialField1;
                              

                                // Example: PatientAge "45 Y" gives PatientAge "45" and unit "Y"; a
                                // value without a space sets only the age.
                                if (patientDTO.PatientAge != null)
                                {
                                    var splitPatientAge = patientDTO.PatientAge.Split(' ');
                                    resultDTO.PatientAge = splitPatientAge[0].Trim();
                                    if (splitPatientAge.Count() >= 2)
                                        resultDTO.PatientAgeUnit = splitPatientAge[1];
                                }
                                #endregion

                                resultDTO.RangeLable = patientDTO.SpecialField2;
                                resultDTO.TestLocation = patientDTO.Location;

                                #region Map Order information

                                // The switch case ensures this is an O record, so the cast holds
                                // as long as the mapping table maps O to ASTMORecordDTO.
                                var orderRecordDto = (ASTMORecordDTO)rDTO;
                                if (orderRecordDto.LocalCode != null)
                                {
                                    // Example: LocalCode "CHEM:Lot7" gives PanelName "CHEM" and
                                    // LotNum "Lot7"; any further colon-separated parts are
                                    // ignored.
                                    var localCodes = orderRecordDto.LocalCode.Split(':');
                                    if(localCodes.Length >= 1)
                                        resultDTO.PanelName = localCodes[0];
                                    if (localCodes.Length >= 2)
                                        resultDTO.LotNum = localCodes[1].Trim();
                                }

                                resultDTO.OrderDate = orderRecordDto.OrderedDateTime;
                                resultDTO.OperatorID = orderRecordDto.CollectorID;
                                resultDTO.OrderPhysician = orderRecordDto.OrderingPhysician;
                                resultDTO.ReportType = orderRecordDto.ReportType;
                                #endregion
                                break;
                            #endregion
                            #region Result record
                            case ASTMRecordType.ResultRecordID:
                                var rRecord = (ASTMRRecordDTO)rDTO;
                                resultItemDTO = new ASTMResultItemDTO();
                                // Result items go onto the latest order's result, so an R record
                                // needs an earlier O in the same block.
                                resultDTO.ResultItems.Add(resultItemDTO);

                                resultItemDTO.AnalyteName = rRecord.LocalCode;
                                resultItemDTO.Value = rRecord.DataAndMeasurement;
                                resultItemDTO.Uint = rRecord.Units;
                                resultItemDTO.RangeValue = rRecord.ReferenceRange;
                                resultItemDTO.Interpretation = rRecord.AbnormalFlag;
                                resultItemDTO.ResultStatus = rRecord.ResultStatus;
                                break;
                            #endregion
                            #region Comment record
                            case ASTMRecordType.CommentRecordID:
                                var commRecord = (ASTMCRecordDTO)rDTO;
                                var commentDTO = new ASTMResultCommentDTO();

                                #region check the comment belongs to which owner
                                // Only the first C in a run takes its owner from the record before
                                // it; later C records in the run reuse that owner, so a run of
                                // comments after a result all stays on that result item.
                                if (_prevRecordType != ASTMRecordType.CommentRecordID)
                                {
                                    _commentLevel = _prevRecordType;
                                }

                                // Example: P C O C C R C puts the first comment on the patient
                                // group, the next two on the order's result and the last on the
                                // result item; when the owner is of any other type, the comment is
                                // built but added to no list.
                                if (_commentLevel == ASTMRecordType.ResultRecordID)
                                {
                                    resultItemDTO.ExtraComments.Add(commentDTO);
                                }
                                else if (_commentLevel == ASTMRecordType.TestOrderRecordID)
                                {
                                    resultDTO.ExtraComments.Add(commentDTO);
                                }
                                else if (_commentLevel == ASTMRecordType.PatientRecordID)
                                {
                                    patientResultGrpDTO.ExtraComments.Add(commentDTO);
                                }
                                #endregion

                                commentDTO.CommentOwnerType = _commentLevel;

                                commentDTO.CommentSource = commRecord.CommentSource;
                                // Example: Code "E1" with Text "hemolyzed" becomes "E1 :
                                // hemolyzed"; a null Code leaves the bare Text.
                                commentDTO.CommentText = (commRecord.Code!=null)? string.Format("{0} : {1}", commRecord.Code, commRecord.Text): commRecord.Text;
                                break;
                            #endregion
                        }

                        // Updated for every record, including types the switch does not handle,
                        // and kept after the block so it becomes the owner context for the next
                        // block's first comment.
                        _prevRecordType = rDTO.RecordTypeID;
                    }

                    #endregion
                    // Patient groups are appended in the order their P records appear in the
                    // message.
                    messageResultGroupDTO.PatientResults.Add(patientResultGrpDTO);
                }
            }
            catch (Exception ex)
            {
                // The exception message is kept in errorNote, and the partly built result is
                // discarded.
                errorCode = "ASTM200";
                errorNote = string.Format("Parsing the message caused exception. {0}",ex.Message);
                messageResultGroupDTO = null;
            }

            return messageResultGroupDTO;
        }

        /// <summary>
        /// Group all the records to patients
        /// </summary>
        /// <param name="recordDtos"></param>
        /// <returns></returns>
        private List<List<IASTMRecord>> GetPatientGroups(IList<IASTMRecord> recordDtos)
        {
            // Indexes of all P records; the steps below need at least one P, with some record
            // before the first one.
            IList<int> patSeqIdxes = Enumerable.Range(0, recordDtos.Count).Where(i => recordDtos[i].RecordTypeID == ASTMRecordType.PatientRecordID).ToList();

            var startIndex = patSeqIdxes[0];
            // Seeds the tracking of comment owners with the record before the first patient,
            // normally the header.
            _prevRecordType = recordDtos[startIndex-1].RecordTypeID;
            var EndIndex = recordDtos.Count - 1;
            var numsToTake = recordDtos.Count - 2;


            List<List<IASTMRecord>> patientBlocks = new List<List<IASTMRecord>>();
            // For each P, the inner loop finds the next P index and takes the records in between;
            // the last P has no successor, so its block is built after the loop from startIndex,
            // which ends up as the last P index.
            foreach (var sIdx in patSeqIdxes)
            {
                startIndex = sIdx;
                foreach (var eIdx in patSeqIdxes)
                {
                    if (eIdx > sIdx)
                    {
                        numsToTake = eIdx - sIdx;
                        var patientBlock = recordDtos.Skip(sIdx).Take(numsToTake).ToList();
                        patientBlocks.Add(patientBlock);
                        break;
                    }
                }
            }

            // Example: H P O R P O R L has P records at 1 and 4; the loop yields indexes 1 to 3,
            // and here EndIndex 7 minus 4 takes 3 records, 4 to 6, leaving out the final L.
            numsToTake = EndIndex - startIndex;
            var lastPatientBlock = recordDtos.Skip(startIndex).Take(numsToTake).ToList();
            // The last block is always added, so there are as many blocks as P records.
            patientBlocks.Add(lastPatientBlock);
            return patientBlocks;
        }
        #endregion
    }
}
