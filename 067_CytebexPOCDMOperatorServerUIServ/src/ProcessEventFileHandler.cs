/*
 * Imports operator competency events from a file in the system temporary folder. The file name in
 * the first parameter is resolved against that folder, and the file is read and deleted only when
 * the resolved path stays inside it and the file exists. The content is parsed with a schema into
 * operator events. Each competency event is converted into a DFE entry and saved through
 * OperatorMgr under the name of the operator's first device model. The response reports only
 * success or failure, with no data.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.IO;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class ProcessEventFileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO esDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                string fileName = request.Parameters[0].Value;
                string dir = Path.GetTempPath();

                // GetFullPath collapses segments such as "..", so a name like "..\x.xml" resolves
                // outside the temporary folder, fails the check below, and nothing is read.
                string fullPath = Path.GetFullPath(Path.Combine(dir, fileName));
                if (_IsInDirectory(dir, fullPath) && File.Exists(fullPath))
                {
                    string fileContent = File.ReadAllText(fullPath);
                    // The file is removed right after reading and before parsing, so a parse
                    // failure still leaves it deleted, and a repeat request finds no file and does
                    // nothing.
                    File.Delete(fullPath);
                    ExternalSystemParser externalParser = new ExternalSystemParser();
                    string message = string.Empty;
                    OperatorCompetencyInfo info = externalParser.DeserializeExternalOperatorEventsWithSchema(fileContent, ref message);
                    OperatorMgr mgr = new OperatorMgr();
                    foreach (OperatorEventItem item in info.OperatorEvents)
                    {
                        // Events of other types are ignored, and each competency event is saved on
                        // its own as a one-entry list.
                        if (item.EventType == OperatorEventTypes.Competency)
                        {
                            string outMsg = string.Empty;
                            DFEEntryDTO dfe = this._ConvertToDFE(item);
                            // The device model name comes from the first entry of the operator's
                            // DeviceModels, so each competency event needs at least one device
                            // model.
                            mgr.SaveDFEList(new List<DFEEntryDTO> { dfe }, item.Operator.DeviceModels[0].Name, out outMsg);
                        }
                    }
                }
            }, esDO);

            if (esDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
            }
            return response;
        }

        private static bool _IsInDirectory(string directory, string fullPath)
        {
            // Both paths are normalized, and the base gets a trailing separator so a prefix match
            // cannot cross a folder boundary. With base "C:\Temp\", "C:\Temp2\f.xml" fails while
            // "C:\Temp\f.xml" passes.
            string baseDir = Path.GetFullPath(directory);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // The comparison ignores case, so a path that differs from the base only in letter
            // case still counts as inside it.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        private DFEEntryDTO _ConvertToDFE(OperatorEventItem operatorEvent)
        {
            // Builds a valid DFE entry from an event. Event time, creator and code go to the
            // header, and the criteria name and version become two content rows keyed by the event
            // code. The operator's name and ID fill the operator input, marked as validated and
            // not scanned.
            DFEEntryDTO dfe = new DFEEntryDTO();
            dfe.CreateTime = operatorEvent.EventContent.EventTime;
            dfe.CreatorID = operatorEvent.EventContent.CreatorID;
            dfe.Status = ValidationCode.Valid; ;
            // CreatorName takes the operator's ManagerID value.
            dfe.CreatorName = operatorEvent.Operator.ManagerID;
            dfe.Code = operatorEvent.EventContent.EventCode;
            dfe.DFEContentList = new List<DFEContentDTO>();
            DFEContentDTO dfeContentName = new DFEContentDTO();
            dfeContentName.InputName = "Name";
            dfeContentName.InputID = operatorEvent.EventContent.EventCode;
            dfeContentName.InputValue = operatorEvent.EventContent.CriteriaName;
            dfe.DFEContentList.Add(dfeContentName);

            DFEContentDTO dfeContentVersion = new DFEContentDTO();
            dfeContentVersion.InputName = "Version";
            dfeContentVersion.InputID = operatorEvent.EventContent.EventCode;
            dfeContentVersion.InputValue = operatorEvent.EventContent.CriteriaVersion;
            dfe.DFEContentList.Add(dfeContentVersion);

            //add operator info
            dfe.OperatorInput = new OperatorInputDTO();
            dfe.OperatorInput.FirstName = operatorEvent.Operator.FirstName;
            dfe.OperatorInput.LastName = operatorEvent.Operator.LastName;
            dfe.OperatorInput.MiddleInitial = operatorEvent.Operator.MiddleInitial;
            dfe.OperatorInput.OperatorID = operatorEvent.Operator.OperatorID;

            dfe.OperatorInput.OperatorIDScanned = false;
            dfe.OperatorInput.OperatorIDValidated = ValidationCode.Valid;

            return dfe;
        }

        private OperatorInformationDTO _ConvertToOperator(OperatorEventItem operatorEvent)
        {
            OperatorInformationDTO info = new OperatorInformationDTO();

            return info;
        }
    }
}
