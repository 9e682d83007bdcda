/*
 * Maps numeric i-STAT test type codes to iVIS test type strings, and the enum sets the order of
 * those codes. ToTestType takes an int and throws for any code outside its lookup table.
 * ToIvisTestType takes a string and returns null for empty, unmapped or out-of-range input. The
 * two tables hold the same strings, except that only TestTypes includes QUALITYCHECKCODE.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class Convert
    {
        /// <summary>
        /// Member order fixes the numeric codes: TestResult is 0 and Proficiency is 5. OutOfBounds,
        /// at 6, has no entry in either table.
        /// </summary>
        public enum iSTATTestType
        {
            TestResult,
            ElectronicSimulator,
            QualityCheckCode,
            ControlResult,
            CalVerTest,
            Proficiency,
            OutOfBounds
        }

        /// <summary>
        /// Keyed by the enum's int values 0 to 5. ToTestType depends on these keys running without
        /// gaps from 0, because it checks the range against Count.
        /// </summary>
        public static readonly Dictionary<int, string> TestTypes =
            new Dictionary<int, string>
                {
                    {(int) iSTATTestType.ElectronicSimulator, "EQC"},
                    {(int) iSTATTestType.QualityCheckCode, "QUALITYCHECKCODE"},
                    {(int) iSTATTestType.TestResult, "PATIENT"},
                    {(int) iSTATTestType.Proficiency, "PROFICIENCY"},
                    {(int) iSTATTestType.ControlResult, "CONTROL"},
                    {(int) iSTATTestType.CalVerTest, "CALVER_CONTROL"},
                };

        /// <summary>
        ///     Convert iStat test type to vital iVIS test type
        /// </summary>
        /// <param name="testTypeID">iStat test type id</param>
        /// <returns>corresponding iVIS test type id</returns>
        public static String ToTestType(int testTypeID)
        {
            String mode = null;

            // The bound is Count, which is 6 here. For example, 3 gives CONTROL, while 6 or -1 is
            // logged and throws NotImplementedException.
            if (testTypeID >= 0 && testTypeID < TestTypes.Count)
            {
                mode = TestTypes[testTypeID];
            }
            else
            {
                TraceLog.LogInfo(ObjectName.DECategory, "TestType SOURCE Error not in (0-5):" + testTypeID);
                throw new NotImplementedException("TestType Convert Error: " + testTypeID);
            }

            return mode;
        }


        /// <summary>
        /// Keyed by the enum itself and lacking QualityCheckCode, so code 2 gives null here even
        /// though ToTestType(2) gives QUALITYCHECKCODE.
        /// </summary>
        public static readonly Dictionary<iSTATTestType, string> iStatIDtoIvisTestTypeMap =
            new Dictionary<iSTATTestType, string>
                {
                    {iSTATTestType.ElectronicSimulator, "EQC"},
                    {iSTATTestType.TestResult, "PATIENT"},
                    {iSTATTestType.Proficiency, "PROFICIENCY"},
                    {iSTATTestType.ControlResult, "CONTROL"},
                    {iSTATTestType.CalVerTest, "CALVER_CONTROL"}
                };


        /// <summary>
        ///     Convert iStat test type to vital iVIS test type
        /// </summary>
        /// <param name="iStatID">iStat test type id</param>
        /// <returns>corresponding iVIS test type description</returns>
        public static string ToIvisTestType(string iStatID)
        {
            String iVisType = null;

            if (!String.IsNullOrEmpty(iStatID))
            {
                // Fully qualified because this class's own name, Convert, hides System.Convert. A
                // non-numeric string such as "abc" makes ToInt32 throw a FormatException instead
                // of returning null.
                int intValue = System.Convert.ToInt32(iStatID);

                // Only the upper bound is checked. A negative value such as -1 still casts to the
                // enum, fails ContainsKey and yields null, just as 6 and above do.
                if (intValue < 6)
                {
                    iSTATTestType typeValue = (iSTATTestType) intValue;

                    if (
                        iStatIDtoIvisTestTypeMap.ContainsKey(typeValue))
                    {
                        iVisType = iStatIDtoIvisTestTypeMap[typeValue];
                    }
                }
            }
            else
            {
                // Null or empty input is only logged, and null is returned without throwing.
                TraceLog.LogInfo(ObjectName.DECategory, "ToIvisTestType: " + iStatID);
            }

            return iVisType;
        }
    }
}
