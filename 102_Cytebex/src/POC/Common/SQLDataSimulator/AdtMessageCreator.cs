/*
 * Generates synthetic ADT A01 admission messages from a template and derives A02, A08 and A03
 * follow-ups from them. CreateADTA01AsOneFile writes one CRLF-separated message per file, named by
 * a zero-padded patient ID. CreateADTHL7Messages writes many $-separated messages, one per line,
 * into a single file with random IDs. ADTMsgUpdate selects A01 files whose name ID falls in a
 * range and hands each one to ADTMsgContent for rewriting. Both creators give roughly 70 percent
 * of messages the first facility and the rest the second.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ADTMessageCreator
    {
        /// <summary>
        /// Placeholders: {0} patient ID, {1} last name, {2} birth date, {3} facility as the first
        /// component of the PV1 location, {4} admit date as the last PV1 field. The delimiter
        /// fields are static, so they are set before these instance initializers run, even though
        /// they are declared further down.
        /// </summary>
        private string seed = "MSH|^~\\&|JResultNet|Device3|Cytebex Point of Care|Cytebex Point of Care|20140929091341||ADT^A01^ADT-A01|85413|P|2.6" + delim +
            "EVN|A01|20140929091341||01" + delim +
            "PID|1||{0}||{1}^O^A||{2}|M||2076-8|PatAddr1^^PatCity^FL^33913^USA||58594584467|2399316004||||PatAccountNumber" + delim +
            "PV1|1|I|{3}^LocRoom^LocBed^LocDept^^^LocBuilding^LocFloor||||DoctorCode^DoctorLast^DoctorFirst^DoctorSuffix|||||||||||||||||||||||||||||||||||||{4}";

        /// <summary>
        /// Same template with CRLF between segments, so each file holds one message that
        /// ADTMsgContent can read line by line.
        /// </summary>
        private string seed4OneFile = "MSH|^~\\&|JResultNet|Device3|Cytebex Point of Care|Cytebex Point of Care|20140929091341||ADT^A01^ADT-A01|85413|P|2.6" + delim4OneFile +
       "EVN|A01|20140929091341||01" + delim4OneFile +
       "PID|1||{0}||{1}^O^A||{2}|M||2076-8|PatAddr1^^PatCity^FL^33913^USA||58594584467|2399316004||||PatAccountNumber" + delim4OneFile +
       "PV1|1|I|{3}^LocRoom^LocBed^LocDept^^^LocBuilding^LocFloor||||DoctorCode^DoctorLast^DoctorFirst^DoctorSuffix|||||||||||||||||||||||||||||||||||||{4}";

        private double _Fac1Percent = 0.7;
        private static string A01FileBase = "ADT1_01";



        /// <summary>
        /// Seven digits. _GetAdmitDate appends one digit from 1 to 5 and a fixed time, so 2014110 +
        /// 3 + 123455 gives 20141103123455.
        /// </summary>
        private string _AdmitDateYYYYMM = "2014110";
        private static Random _Ran = new Random();
        private static string delim = "$";
        private static string delim4OneFile = "\r\n";

        public void CreateADTA01AsOneFile(int count, string folderpath, string fac1, string fac2)
        {
            string seedA01 = "";
            string fac = "";
            // The product is truncated, so a count of 10 gives 7: IDs 1 to 7 get fac1 and IDs 8 to
            // 10 get fac2.
            int fac1Count = (int)(count * _Fac1Percent);

            for (int i = 1; i < count + 1; i++)
            {
                if (i <= fac1Count)
                {
                    fac = fac1;
                }
                else
                {
                    fac = fac2;
                }

                // i = 5 gives A0005, which is used both in the PID field and in the file name
                // ADT1_01_A0005.txt.
                string aPID = _Padding(i);
                seedA01 = string.Format(seed4OneFile, aPID, _GetLastName(i), _GetDOB(), fac, _GetAdmitDate());
                // get the file name
                string onePart = A01FileBase + "_" + aPID;
                string filePath = folderpath + @"\" + onePart + ".txt";
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    sw.WriteLine(seedA01);
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        public void ADTMsgUpdate2A02(ADTInputProfile profile, int startPID, int endPID)
        {
            ADTMsgUpdate(profile, startPID, endPID, ADTMsgType.A02);
        }
        public void ADTMsgUpdate2A08(ADTInputProfile profile, int startPID, int endPID)
        {
            ADTMsgUpdate(profile, startPID, endPID, ADTMsgType.A08);
        }

        public void ADTMsgUpdate2A03(ADTInputProfile profile, int startPID, int endPID)
        {
            ADTMsgUpdate(profile, startPID, endPID, ADTMsgType.A03);
        }

        public void ADTMsgUpdate(ADTInputProfile profile, int startPID, int endPID, ADTMsgType msgType) 
        { 
            char[] delms = new char[]{'_'};
            // find all files in the folder, using profile as the A01 folder

            string[] fileEntries = null;
            if (Directory.Exists(profile.A01Folder))
            {
                fileEntries = Directory.GetFiles(profile.A01Folder);
            }

            foreach (string fileName in fileEntries)
            {
                string[] fileNameParts = fileName.Split(delms);
                int anID = 1;
                string PIDPart = fileNameParts[fileNameParts.Length - 1];
                // Takes the four characters after the leading letter, so A0005.txt gives 0005,
                // parsed as 5. A last name part that isn't a letter followed by four digits makes
                // Substring or int.Parse throw.
                PIDPart = PIDPart.Substring(1, 4);
                anID = int.Parse(PIDPart);
                // The range is inclusive at both ends.
                if (anID >= startPID && anID <= endPID)
                {
                    ADTMsgContent aNewMsg = new ADTMsgContent(profile, fileName, msgType);
                    aNewMsg.ProcessUpdate();
                }
            }
        }

        /// <summary>
        /// Zero-pads to expectedLen digits and prefixes A: 42 gives A0042 and 1234 gives A1234. A
        /// longer ID gets the A but no padding, so 12345 gives A12345.
        /// </summary>
        private string _Padding(int id, int expectedLen = 4)
        {
            string stringID = id.ToString();
            int actualLen = stringID.Length;
            if (actualLen == expectedLen)
            {
                return "A" + stringID;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("A");
            while (actualLen < expectedLen)
            {
                sb.Append("0");
                actualLen++;
            }

            sb.Append(stringID);
            return sb.ToString();
        }


        public void CreateADTHL7Messages(int count, string fac1, string fac2, string path, string fileName)
        {
            string seedA01 = "";
            string fac = "";

            using (StreamWriter sw = new StreamWriter(path + @"\" + fileName))
            {
                int fac1Count = (int)(count * _Fac1Percent);

                for (int i = 0; i < count; i++)
                {
                    // Here i starts at 0 and the test is <=, so fac1Count + 1 messages get fac1: a
                    // count of 10 gives 8 with fac1 and 2 with fac2.
                    if (i <= fac1Count)
                    {
                        fac = fac1;
                    }
                    else
                    {
                        fac = fac2;
                    }

                    seedA01 = string.Format(seed, _GetPID(), _GetLastName(i), _GetDOB(), fac, _GetAdmitDate());
                    sw.WriteLine(seedA01);
                }

                sw.Flush();
                sw.Close();
            }
        }

        private string _GetLastName(int index)
        {
            return  "Smith" + index;
        }
        private string _GetPID()
        {
            // The upper bound of Next is exclusive, so IDs range from 10000 to 99998 and can
            // repeat across messages.
            return _Ran.Next(10000, 99999).ToString();
        }
        private string _GetDOB()
        {
            return "19621023";
        }

        private string _GetAdmitDate()
        {
            return _AdmitDateYYYYMM + _Ran.Next(1, 6) + "123455";
        }
    }
}
