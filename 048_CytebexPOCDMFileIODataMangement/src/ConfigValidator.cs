/*
 * Holds the numbered error texts shown for bad input files and checks a file's first, meta, line.
 * A message is looked up by id and filled with a detail through string.Format. Both meta-line
 * checks take the object name from the first token and require that ConfigHelper can create it;
 * ConfigHelper itself throws a LoadingException with message 2 when it cannot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ConfigValidator
    {
        /// <summary>
        /// Each row holds a string id and a format text with one {0} placeholder for the caller's
        /// detail.
        /// </summary>
        private readonly static string[,] _ErrorMsgs = {
                                                   
                                                {"1", "#### customer error:First line must have 3 tokens: ObjectName and loadorder and LoadSupported 1 yes and 0 for no. Error in file {0}"},

                                                {"2", "#### customer error Object name is invalid in file {0}"},
                                                   {"3", "#### customer error Incorect file format: line1 with meta data and line2 with header info, fileName= {0}"},
                                                   { "4", "#### customer error No data found in the referenced object: caller object/refernced col: {0}"},
                                                   { "5", "#### customer error Value not found in the referenced object: caller object/referenced/ referenced value={0}"},
                                                   { "6", "#### customer error first line must contain meta data: TargetObjectName/load order/HandlerName (to default handler if empty): caller fileName value={0}"},
                                                   { "7", "#### customer error: Loading Handler name error. Check your handlerName.details: in file {0}"}

                                               };

        /// <summary>
        /// For example, id "2" with "objectName =Foo" yields the message-2 text with "objectName
        /// =Foo" in place of {0}. An unknown id gives null, and string.Format rejects a null format
        /// with ArgumentNullException.
        /// </summary>
        internal static string GetFormttedErrorMsg(string id, string customizedValue)
        {
            return string.Format(GetErrorMsgByID(id), customizedValue);
        }

        internal static string GetErrorMsgByID(string id)
        {
            String retErrMsg = null;
            // A linear scan that returns the first row whose id matches exactly, or null when none
            // does.
            for (int index = 0; index < _ErrorMsgs.GetLength(0); index++)
            {
                if (_ErrorMsgs[index, 0].Equals(id))
                {
                    retErrMsg = _ErrorMsgs[index, 1];
                    break;
                }

            }
            return retErrMsg;
        }

        /// <summary>
        /// An empty or null line raises message 6. The line is split on tabs, or on commas when the
        /// file name contains "csv" anywhere, and the first token must name a creatable framework
        /// object.
        /// </summary>
        internal static void ValidateMetaLine(string fileName, string line)
        {

            if (line == null || line.Equals(""))
                throw new LoadingException(ConfigValidator.GetFormttedErrorMsg("6", (fileName)));

            char[] delimiters = { '\t' };
            if (fileName.Contains("csv"))
                delimiters = new char[] { ',' };
            String[] tmp = line.Split(delimiters);
            string objectName = tmp[0];
            Object obj = ConfigHelper.CreateObject(objectName);
            if (obj == null)
                throw new TypeLoadException(ConfigValidator.GetFormttedErrorMsg("2", (objectName + " in: " + fileName)));
        }

        /// <summary>
        /// The list form receives cells that are already split. A null list or an empty first cell
        /// raises message 6, and the first cell must name a creatable framework object.
        /// </summary>
        internal static void ValidateMetaLine(string fileName, List<String> lineData)
        {

            if (lineData == null || lineData[0].Equals(""))
                throw new LoadingException(ConfigValidator.GetFormttedErrorMsg("6", (fileName)));

            string objectName = lineData[0];
            Object obj = ConfigHelper.CreateObject(objectName);
            if (obj == null)
                throw new TypeLoadException(ConfigValidator.GetFormttedErrorMsg("2", (objectName + " in: " + fileName)));
        }

         internal static void ValidateHeader(String line)
        {
            
        }

        internal static void ValidateReferenceObject(BaseDO refObject)
        {
           
        }

    }
}
