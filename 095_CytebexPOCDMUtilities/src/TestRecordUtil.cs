/*
 * Turns an XML string into an instance of T through CommonXmlSerializer, returning default(T) when
 * the text is null, empty or "NULL" in any letter case.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Utilities
{
    public class TestRecordUtil
    {
        public static T Deserialize<T>(string xmlString)
        {
            // Deserialize the xml to an instance of T
            T result = default(T);
            try
            {
                if (!string.IsNullOrEmpty(xmlString) && !xmlString.ToUpper().Equals("NULL"))
                    result = (T) CommonXmlSerializer.SerializeFromString<T>(xmlString);
            }
            catch (Exception)
            {
                // Any exception is caught and not rethrown, so callers get default(T) and cannot
                // tell a failed parse from empty input.
                ExtraExceptionErrorInfo info = new ExtraExceptionErrorInfo();
                info.WhereThrown = typeof (TestRecordUtil).FullName;
                info.DiagnosticInfo =
                    "AnalyteRangeLimit xml deseralization error, check version/structrue change or hidden chars in the xml string.";
            }
            return (object)result != null ? result : default(T);
        }
    }
}
