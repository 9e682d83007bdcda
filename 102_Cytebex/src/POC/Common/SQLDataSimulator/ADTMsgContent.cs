/*
 * Reads a four-line ADT message file and rewrites it as a follow-up message of another type. The
 * lines are the MSH, EVN, PID and PV1 segments. ProcessUpdate makes a type-specific text edit to
 * one segment and chooses the output folder from the profile. It names the output from the last
 * underscore-separated part of the input name, replaces the MSH message-type field, and writes the
 * segments joined by CRLF. Only the file-reading constructor sets the profile, input name and
 * target type that ProcessUpdate needs; the four-string constructor leaves them unset.
 */
using System;
using System.IO;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ADTMsgContent
    {
        
        private string _MSH;
        private string _EVN;
        private string _PID;
        private string _PV1;
        private ADTInputProfile _Profile;
        private string _InputFileName;
        private ADTMsgType _NewMsgType;
        private static string _TypeSegment = "ADT^{0}^ADT-{1}";
        /// <summary>
        /// Pipe field separator, used to split MSH into fields.
        /// </summary>
        private static char[] _HypenDelim = new char[] { '|' };

        public ADTMsgContent(ADTInputProfile inputProfile, string fileName, ADTMsgType newMsgType)
        {
            // ReadLine returns null past the end of the file, so a file with fewer than four lines
            // leaves the remaining segments null.
            using (StreamReader sr = new StreamReader(fileName))
            {
                _MSH = sr.ReadLine();
                _EVN = sr.ReadLine();
                _PID = sr.ReadLine();
                _PV1 = sr.ReadLine();
                sr.Close();
            }

            _InputFileName = fileName;
            _Profile = inputProfile;
            _NewMsgType = newMsgType;
        }

        public void ProcessUpdate()
        {
            string aFolder = "";
            switch (_NewMsgType)
            {
                case ADTMsgType.A02:
                    UpdateDeptLoc("ICU");
                    aFolder = _Profile.A02Folder;
                    break;
                case ADTMsgType.A03:
                    Discharge("20141201");
                    aFolder = _Profile.A03Folder;
                    break;
                case ADTMsgType.A08:
                    UpdateLastName("Simth_updated");
                    aFolder = _Profile.A08Folder;
                    break;
                case ADTMsgType.A01:
                    break;
            }

            string fileName = _GetNewFileName();
            // The type field is rewritten after the segment edit and before writing, so the
            // written file carries the new type.
            UpdateADTMsgType(_NewMsgType);
            using (StreamWriter sw = new StreamWriter(aFolder + @"\" + fileName))
            {
                sw.WriteLine(ConcatenateWithLineBreak());
                sw.Flush();
                sw.Close();
            }
        }

        private void UpdateADTMsgType(ADTMsgType msgType)
        {
            string[] allFields = _MSH.Split(_HypenDelim);
            // Index 8 is the message type: in MSH|^~\&|JResultNet|... the segment name is field 0
            // and the encoding characters are field 1, so the generated seed yields
            // ADT^A01^ADT-A01 here.
            string oldADTTypeSegment = allFields[8];
            // For A02 the format gives ADT^A02^ADT-A02.
            string newADTTypeSegment = string.Format(_TypeSegment, msgType.ToString(), msgType.ToString());
            // Replace swaps every occurrence of the old text anywhere in the MSH line, not only in
            // field 8.
            _MSH = _MSH.Replace(oldADTTypeSegment, newADTTypeSegment);
        }

        public ADTMsgContent(string msh, string evn, string pid, string pv1)
        {
            _MSH = msh;
            _EVN = evn;
            _PID = pid;
            _PV1 = pv1;
        }

        /// <summary>
        /// Example: input ...\A01\ADT1_01_A0005.txt with target A08 gives ADT3_08_A0005.txt,
        /// because the extension stays with the last part; A01 gives an empty name.
        /// </summary>
        public string _GetNewFileName()
        {
            string newName = "";
            string fileID =  this._GetFileIDFromFileName(_InputFileName);
            switch (_NewMsgType)
            {
                case ADTMsgType.A02:
                    newName = "ADT2_02_" + fileID;
                    break;
                case ADTMsgType.A03:
                    newName = "ADT4_03_" + fileID;
                    break;
                case ADTMsgType.A08:
                    newName = "ADT3_08_" + fileID;
                    break;
                case ADTMsgType.A01:
                    break;
            }

            return newName;
        }

        private string _GetFileIDFromFileName(string fileName)
        {
            char[] delms = new char[] { '_' };
            string[] fileEntries = fileName.Split(delms);

            // Last piece after splitting the full path on underscores, extension included; a path
            // with no underscore comes back whole.
            string PIDPart = fileEntries[fileEntries.Length - 1];
            return PIDPart;
        }

        private void UpdateLastName(string newName)
        {
            // Replaces every Smith in PID, so a generated name such as Smith12 becomes
            // Simth_updated12.
            _PID = _PID.Replace("Smith", newName);
        }

        private void UpdateDeptLoc(string newLoc)
        {
            // Generated PV1 segments carry LocDept inside the assigned-location field, and that
            // text is what changes to ICU.
            _PV1 = _PV1.Replace("LocDept", newLoc);
        }

        private void Discharge(string yyyymmdd)
        {
            // The discharge date becomes one more pipe-separated field at the end of PV1.
            _PV1 = _PV1 + "|" + yyyymmdd;
        }

        private string ConcatenateWithLineBreak()
        {
            // No trailing break here, because WriteLine in ProcessUpdate adds the final one.
            return _MSH + "\r\n" + _EVN + "\r\n" + _PID + "\r\n" + _PV1;
        }
    }
}
