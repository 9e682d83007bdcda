using System;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    /// <summary>
    /// One HL7 element filled from the mapping table: its name (such as "PID.5.1"), its value and
    /// where the value came from. Fields sort by their element path compared number by number, so
    /// "PID.5" comes before "PID.5.1" and "PID.13" after "PID.5"; a field comes before its
    /// children, which HL7Mapper builds the segment from.
    /// </summary>
    public class MappingFields : IComparable<MappingFields>
    {
        public string MappingElementName { get; set; }

        public string DataObjectName { get; set; }

        public string DataObjectPropertyName { get; set; }

        public string Value { get; set; }

        public bool ISChild { get; set; }

        public bool ISConstant { get; set; }

        public string ConstantName { get; set; }

        public int Index { get; set; }

        public int CompareTo(MappingFields other)
        {
            string[] mine = (MappingElementName ?? string.Empty).Split('.');
            string[] theirs = (other.MappingElementName ?? string.Empty).Split('.');

            int result = string.CompareOrdinal(mine[0], theirs[0]);
            for (int i = 1; result == 0 && i < Math.Min(mine.Length, theirs.Length); i++)
            {
                int a, b;
                if (int.TryParse(mine[i], out a) && int.TryParse(theirs[i], out b))
                {
                    result = a.CompareTo(b);
                }
                else
                {
                    result = string.CompareOrdinal(mine[i], theirs[i]);
                }
            }

            if (result == 0)
            {
                result = mine.Length.CompareTo(theirs.Length);
            }
            if (result == 0)
            {
                result = Index.CompareTo(other.Index);
            }
            return result;
        }
    }
}
