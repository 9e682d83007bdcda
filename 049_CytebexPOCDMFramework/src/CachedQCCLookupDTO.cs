/*
 * Caches a quality check code with its type and cause. The key is built by GenerateDTOKey from the
 * device model key and a shortened form of the code.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedQCCLookupDTO : CachedItemDTO
    {
        public long DeviceModelPKID { get; set; }
        public string QCCCode { get; set; }
        public string Cause { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// devModelPKID goes only into Key; the DeviceModelPKID property stays 0 unless set
        /// afterwards.
        /// </summary>
        public CachedQCCLookupDTO(long devModelPKID, string qccCode, string type, string cause)
        {
            QCCCode = qccCode;
            Key = GenerateDTOKey(devModelPKID, qccCode);
            Type = type;
            Cause = cause;
        }
        public static string GenerateDTOKey(long modelPkID,string originalQCCCode)
        {
           
            char[] spliterSpace = { ' ' };
            string[] arrSpace = originalQCCCode.Split(spliterSpace);
            string keyStr = "";


            // Exactly one space: the word after it is used, so model 5 and "QCC 42" give "5~42".
            if (arrSpace.Length == 2)
            {
                keyStr = arrSpace[1];
                return modelPkID + "~" + keyStr;
            }
      
            char[] spliter = { '-','.','/' };
            string[] arr = originalQCCCode.Split(spliter);
            //CRTG-001-00
            if (arr.Length > 1)
            {
                keyStr = arr[0];
                int intValue = -1;

                // The part before the first '-', '.' or '/' is used, parsed as an int when
                // possible: "001-00" gives "5~1" and "CRTG-001-00" gives "5~CRTG".
                if (int.TryParse(keyStr, out intValue))
                {
                    return modelPkID + "~" + intValue;
                }
                else
                {
                    return modelPkID + "~" + keyStr; 
                }
            }
                   


            // Otherwise the whole code is kept: "E7" gives "5~E7".
            string retStr = modelPkID+"~" + originalQCCCode;
            return retStr;
        }
    }
}
