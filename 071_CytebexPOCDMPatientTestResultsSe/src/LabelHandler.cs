/*
 * Serves label commands for patient test records: listing all labels, applying one label to
 * several records, and removing labels. Labels are read through PatientTestRecordMgr as LabelUIDO
 * objects, and _LabelUIDO2LabelDTO converts them into client DTOs with their text, color and SVG
 * markup resolved. LoadLabels also replaces the static _labelDict, which every instance shares.
 * Execute dispatches on the command name, runs each handler with an ExceptionStatusDO, and turns a
 * null or failed status into an error response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.PatientTestResultsManagement;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// Reply shape for ApplyLabel, carrying the applied label as a DTO.
    /// </summary>
    internal class LabelActionResponseData
    {
        public int TestRecordID { get; set; }
        public LabelDTO Label { get; set; }
    }

    public class LabelHandler : ICmdExecuter
    {
        #region Private members
        /// <summary>
        /// Keyed by label ID and replaced as a whole by each LoadLabels call; because it is static,
        /// all handler instances share it.
        /// </summary>
        static Dictionary<int, LabelDTO> _labelDict = new Dictionary<int, LabelDTO>();
        private ExceptionStatusDO _LoadLabelsHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                response.Data = LoadLabels();
            },
            statusDO);
            return statusDO;
        }

        private ExceptionStatusDO _ApplyLabelHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                LabelUIDO newLabelUIDO = null;
                LabelActionResponseData respData = new LabelActionResponseData();

                // Parameters: 1 is the tilde-separated record ids, 2 is editable-info JSON, 3 is
                // the label ID (0 if it does not parse) and 4 is the user name.
                var ids = request.Parameters[1].Value.Split(new char[] { '~' });
                var jsSerializer = new JavaScriptSerializer();
                PatientTestEditableInfoDTO editableInfo =
                    jsSerializer.Deserialize<PatientTestEditableInfoDTO>(request.Parameters[2].Value);
                var labelID = 0;
                Int32.TryParse(request.Parameters[3].Value, out labelID);
                var userName = request.Parameters[4].Value;
                if (ids != null && ids.Length > 0)
                {
                    //Get valid int ids only
                    List<int> validIntIDList = new List<int>();
                    foreach (var id in ids)
                    {
                        var pkId = 0;
                        bool ret = Int32.TryParse(id, out pkId);
                        // Only positive integers are kept: "5~0~-3~x~9" gives [5, 9].
                        if (ret && pkId > 0)
                        {
                            validIntIDList.Add(pkId);
                        }
                    }

                    // When no id remains, no label is applied, newLabelUIDO stays null and the
                    // reply carries a null Label.
                    if (validIntIDList.Count > 0)
                    {
                        var patientTestMgr = new PatientTestRecordMgr();
                        newLabelUIDO = patientTestMgr.ApplyLabelToPatientTest(validIntIDList, labelID, userName);
                    }
                }

                respData.Label = _LabelUIDO2LabelDTO(newLabelUIDO);

                // Send back the changed data
                response.Data = respData;
            },
            statusDO);

            return statusDO;
        }

        private ExceptionStatusDO _RemoveLabelHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Each id goes to RemoveLabel as the raw string, with one call per id, and no
                // response data is set.
                var ids = request.Parameters[1].Value.Split(new char[] { '~' });
                if (ids != null && ids.Length > 0)
                {
                    var patientTestMgr = new PatientTestRecordMgr();
                    foreach (var id in ids)
                    {
                        patientTestMgr.RemoveLabel(id);
                    }
                }
            },
            statusDO);

            return statusDO;
        }

        #endregion

        #region Public members

        public static List<LabelDTO> LoadLabels()
        {
            // A new dictionary is filled first and only then assigned to _labelDict, so the shared
            // field is swapped in one step rather than filled in place.
            var labelDict = new Dictionary<int, LabelDTO>();
            var patientTestMgr = new PatientTestRecordMgr();
            var labelUIList = patientTestMgr.LoadQuery<LabelUIDO>();
            //load existing labels first
            if (labelUIList != null && labelUIList.Count() > 0)
            {
                LabelDTO labelDTO;

                foreach (var labelRaw in labelUIList)
                {
                    labelDTO = _LabelUIDO2LabelDTO(labelRaw);
                    if (labelDTO != null)
                    {
                        // Dictionary.Add throws if two labels convert to the same ID; that ends
                        // the whole load and leaves _labelDict unchanged.
                        labelDict.Add(labelDTO.ID, labelDTO);
                    }
                }
            }

            _labelDict = labelDict;
            // Returns the same DTO objects that are stored in _labelDict.
            return labelDict.Values.ToList();
        }

        /// <summary>
        /// Format LabelDO to DTO for client readability
        /// </summary>
        /// <param name="labelDO"></param>
        /// <returns></returns>
        private static LabelDTO _LabelUIDO2LabelDTO(LabelUIDO labelDO)
        {
            LabelDTO labelDTO = null;
            // A null label gives a null DTO, which LoadLabels skips.
            if (labelDO != null)
            {
                labelDTO = new LabelDTO();
                labelDTO.ID = (int)labelDO.ID;
                labelDTO.Text = DMSysLabelConstants.OutputLabelText(labelDO.Text);
                // Color falls back to AD1400 unless the label has a style of type Color, whose
                // Content is then used; only the first such style counts.
                labelDTO.Color = "AD1400"; //default
                LabelUIByLabelStyleDO labelUILPStyleDO =
                    labelDO.LabelUIByLabelStyles.Where(c => c.LabelStyle.Type == "Color").FirstOrDefault();
                if (labelUILPStyleDO != null)
                {
                    labelDTO.Color = labelUILPStyleDO.LabelStyle.Content;
                }

                // Built last because the SVG depends on the final ID, text and color; moving it
                // above the color lookup would draw every label in the default color.
                labelDTO.SvgTag = CommonLogicMgmt.SvgMgr.ComposeSVGLabel(labelDTO.ID, labelDTO.Text, labelDTO.Color);
            }

            return labelDTO;
                
        }

        #endregion
        #region ICmdExecuter Members

        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO statusDO = null;

            // An unknown command leaves statusDO null and gets an Unsupported command error.
            switch (request.Command)
            {
                case "LoadLabels":
                    statusDO = _LoadLabelsHandler(request, response);
                    break;                
                case "ApplyLabel":
                    statusDO = _ApplyLabelHandler(request, response);
                    break;
                case "RemoveLabel":
                    statusDO = _RemoveLabelHandler(request, response);
                    break;
            }

            if (statusDO == null)
            {
                response.Error = true;
                response.Data = "Unsupported command";
            }

            else if (!statusDO.Success)
            {
                response.Error = true;
                response.Data = statusDO.Message;
            }

            return response;
        }
        #endregion
    }
}
