/*
 * Converts a parsed HL7 ORU message, held as an XElement tree whose element names are field paths
 * such as "PID.3" or "OBR.4.1", into a CDS-compatible layout, or trims its MSH header. Process4CDS
 * edits the tree in place: it copies OBR.18.2 into PID.18, then walks the top-level segments and
 * passes MSH, OBR and OBX to private helpers. SetORUHeader2OriginalMode separately strips MSH
 * fields past the twelfth. Both return the root they were given.
 */
using Cytebex.POC.DM.TemplateService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    public class HL7Compatibility
    {
        #region ORU HL7 message elements

        public const string ORU_MSH = "MSH";
        public const string MSH_9 = "MSH.9";
        public const string MSH_10 = "MSH.10";
        public const string ORU_PID = "PID";
        public const string PID_3 = "PID.3";
        public const string PID_18 = "PID.18";
        public const string ORU_OBR = "OBR";
        public const string OBR_4 = "OBR.4";
        public const string OBR_18 = "OBR.18";

        public const string OBR4_1 = "OBR.4.1";
        public const string OBR4_2 = "OBR.4.2";
        public const string OBR4_3 = "OBR.4.3";
        public const string OBR4_4 = "OBR.4.4";

        public const string OBR18 = "OBR.18";
        public const string OBR18_2 = "OBR.18.2";

        public const string ORU_OBX = "OBX";
        public const string OBX_3 = "OBX.3";
        public const string OBX3_1 = "OBX.3.1";
        public const string OBX3_2 = "OBX.3.2";
        public const string OBX3_3 = "OBX.3.3";
        public const string OBX3_4 = "OBX.3.4";
        public const string NTE = "NTE";

        public const string OBX3_3ValueLN = "LN";

        #endregion

        static IDictionary<string, string> _TagName2Value = new Dictionary<string, string>() { { MSH_9, "ORU^R30" } };

        #region CDS related

        public static XElement SetORUHeader2OriginalMode(XElement root)
        {
            var msh = root.Descendants(ORU_MSH).First();

            // For example, an MSH with 15 children gives a count of 3, so MSH.13, MSH.14 and
            // MSH.15 are removed from anywhere under MSH; with 12 or fewer children the count is
            // zero or less and nothing is removed.
            var count = msh.Elements().Count() - 12;
            for (int i = 0; i < count; i++)
            {
                var compName = ORU_MSH + "." + (i + 13);
                msh.Descendants().Where(c => c.Name == compName).Remove();
            }

            return root;
        }

        public static XElement Process4CDS(XElement root)
        {
            // Element returns null when the first OBR, its OBR.18 or OBR.18.2 is missing, so this
            // chained read throws before the tree is changed.
            var one18 = root.Element(ORU_OBR).Element(OBR18).Element(OBR18_2).Value;
            var pid = root.Element(ORU_PID);

            var originalCount = pid.Elements().Count();
            // Pads PID so that PID.18 exists: a PID with 3 children gets PID.4 to PID.18 appended,
            // and one with 18 or more gets nothing.
            for (int i = originalCount; i < 18; i++)
            {
                pid.Add(new XElement(ORU_PID + "." + (i + 1), ""));
            }

            var oele = pid.Element(PID_18);
            oele.Value = one18;

            // Only direct children of root are visited; the helpers change content inside a
            // segment but never add or remove segments.
            foreach (var item in root.Elements())
            {
                if (item.Name == ORU_MSH)
                {
                    _ProcessMSH(item);
                }

                // Execute OBR-4 to CDS compatible
                if (item.Name == ORU_OBR)
                {
                    var one = item.Element(OBR_4);
                    _ProcessOBR4ToCDSCompatible(one);
                }

                // Execute OBX-3 to CDS compatible
                if (item.Name == ORU_OBX)
                {
                    var one = item.Element(OBX_3);
                    _ProcessOBX3ToCDSCompatible(one);
                }

                if (item.Name == ORU_PID)
                {
                    // First throws if PID has no PID.3. Setting Value replaces any components with
                    // a single text node, so "123" becomes "123^^^".
                    var one = item.Elements().Where(c => c.Name.ToString() == PID_3).First();
                    var id = one.Value;
                    one.Value = string.Format("{0}^^^", id);
                }
            }

            return root;
        }

        static void _ProcessOBR4ToCDSCompatible(XElement node)
        {
            // Value joins the text of all components, so OBR.4.1 "A" and OBR.4.2 "B" give "AB",
            // which ends up alone in OBR.4.4.
            var obr4Value = node.Value;

            // No values in OBR-4-1 to OBR-4-3
            node.RemoveAll();

            node.Add(new XElement(OBR4_1, ""));
            node.Add(new XElement(OBR4_2, ""));
            node.Add(new XElement(OBR4_3, ""));
            node.Add(new XElement(OBR4_4, obr4Value));
        }

        static void _RemoveOBX12To19(XElement item)
        {
            for (int i = 12; i < 20; i++)
            {
                var elementName = ORU_OBX + "." + i;
                item.Elements().Where(c => c.Name == elementName).Remove();
            }
        }

        static string _ProcessMSH(XElement msh)
        {
            // MSH.10
            var result = msh.Element(MSH_10).Value;

            // No values in MSH.9.3
            var msh93Name = MSH_9 + ".3";
            // MSH.9.3 is searched among all descendants, not only direct children, and every match
            // is removed.
            var ndoe = msh.Descendants(msh93Name).FirstOrDefault();

            if (ndoe != null)
                msh.Descendants().Where(c => c.Name == msh93Name).Remove();

            return result;
        }

        static void _ProcessOBX3ToCDSCompatible(XElement node)
        {
            bool isLOINC = false; 
            var obx33 = node.Element(OBX3_3);
            // Only the exact text "LN" counts, and a missing OBX.3.3 is treated as non-LOINC.
            if (obx33 != null && node.Element(OBX3_3).Value == OBX3_3ValueLN)
            {
                isLOINC = true;
            }

            // Get OBX.3.2
            var obx32 = node.Element(OBX3_2).Value;

            // For CDS-Env validation only
            if (isLOINC)
            {
                node.Add(new XElement(OBX3_4, obx32));
                return;
            }

            // No LOINC related values
            node.RemoveAll();

            // The former OBX.3.2 text moves to OBX.3.4, and the other three components are left
            // blank.
            node.Add(new XElement(OBX3_1, ""));
            node.Add(new XElement(OBX3_2, ""));
            node.Add(new XElement(OBX3_3, ""));
            node.Add(new XElement(OBX3_4, obx32));
        }

        #endregion
    }
}
