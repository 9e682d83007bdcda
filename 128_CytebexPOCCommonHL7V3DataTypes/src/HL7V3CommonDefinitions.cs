namespace Cytebex.POC.Common.HL7V3DataTypes
{
    /// <summary>
    /// This class contains hl7v3 message defintions for possible values of certain tag attribute or elements
    /// </summary>
    public class HL7V3CommonDefinitions
    {
        /// <summary>
        /// Represents the hl7v3 VT attribute tag
        /// </summary>
        public const string VALIDITY_TAG = "VT";

        /// <summary>
        /// Represents the hl7v3 PROB attribute tag.
        /// </summary>
        public const string PROBABILITY_TAG = "PROB";

        /// <summary>
        /// Represents the hl7v3 V attribute tag.
        /// </summary>
        public const string VALUE_TAG = "V";

        /// <summary>
        /// Represents the hl7v3 DN attribute tag.
        /// </summary>
        public const string DISPLAY_NAME_TAG = "DN";

        /// <summary>
        /// Represents the hl7v3 S attribute tag.
        /// </summary>
        public const string OID_TAG = "S";

        /// <summary>
        /// Represents the hl7v3 SN attribute tag.
        /// </summary>
        public const string AUTHORITY_NAME_TAG = "SN";

        /// <summary>
        /// Represents the hl7v3 SV attribute tag.
        /// </summary>
        public const string CODE_SET_VERSION_TAG = "SV";

        /// <summary>
        /// Represents the hl7v3 TRANSLTN element tag
        /// </summary>
        public const string ALTERNATE_TEXT_TAG = "TRANSLTN";

        /// <summary>
        /// Represents the hl7v3 NULL attribute tag
        /// </summary>
        public const string NULL_TAG = "NULL";

        /// <summary>
        /// Represents the hl7v3 ENC attribute tag
        /// </summary>
        public const string ENCODING_TAG = "ENC";

        /// <summary>
        /// Represents the hl7v3 COMPN attribute tag
        /// </summary>
        public const string COMPRESSION_TAG = "COMPN";

        /// <summary>
        /// Represents the hl7v3 IC attribute tag
        /// </summary>
        public const string INTEGRITY_TAG = "IC";

        /// <summary>
        /// Represents the hl7v3 MT attribute tag
        /// </summary>
        public const string MIME_TYPE_TAG = "MT";

        /// <summary>
        /// Represents the hl7v3 GIV element tag
        /// </summary>
        public const string GIVEN_TAG = "GIV";

        /// <summary>
        /// Represents the hl7v3 MID element tag
        /// </summary>
        public const string MID_TAG = "MID";

        /// <summary>
        /// Represents the hl7v3 FAM element tag
        /// </summary>
        public const string FAMILY_TAG = "FAM";

        /// <summary>
        /// Represents the hl7v3 PFX element tag
        /// </summary>
        public const string PREFIX_TAG = "PFX";

        /// <summary>
        /// Represents the hl7v3 SFX element tag
        /// </summary>
        public const string SUFFIX_TAG = "SFX";

        /// <summary>
        /// Represents the hl7v3 DEL element tag
        /// </summary>
        public const string DELIMITER_TAG = "DEL";

        /// <summary>
        /// Represents the hl7v3 U attribute tag
        /// </summary>
        public const string UNITS_TAG = "U";

        /// <summary>
        /// Represents the available null flavors
        /// </summary>
        public enum NullValues
        { 
            /// <summary>
            /// Represents the NI value for the NULL attribute tag
            /// </summary>
            NI,

            /// <summary>
            /// Represents the NA null flavor for the NULL attribute tag
            /// </summary>
            NA,

            /// <summary>
            /// Represents the UNK null flavor for the NULL attribute tag
            /// </summary>
            UNK,

            /// <summary>
            /// Represents the NASK null flavor for the NULL attribute tag
            /// </summary>
            NASK,

            /// <summary>
            /// Represents the ASKU null flavor for the NULL attribute tag
            /// </summary>
            ASKU,

            /// <summary>
            /// Represents the NAV null flavor for the NULL attribute tag
            /// </summary>
            NAV,

            /// <summary>
            /// Represents the OTH null flavor for the NULL attribute tag
            /// </summary>
            OTH,

            /// <summary>
            /// Represents the PINF null flavor for the NULL attribute tag
            /// </summary>
            PINF,

            /// <summary>
            /// Represents the NINF null flavor for the NULL attribute tag
            /// </summary>
            NINF
        }

        /// <summary>
        /// Represents the available data encoding formats
        /// </summary>
        public enum EncodingTypes
        {
            /// <summary>
            /// Represents the Base64 encoding format
            /// </summary>
            B64,

            /// <summary>
            /// Represents the Uncompressed plain text encoding format.
            /// </summary>
            TXT
        }

        /// <summary>
        /// Represents the available compression types
        /// </summary>
        public enum CompressionTypes
        {
            /// <summary>
            /// Represents the ZIP deflate compression type
            /// </summary>
            DF,

            /// <summary>
            /// Represents the GNU zip compression type
            /// </summary>
            GZ,

            /// <summary>
            /// Represents the ZLIB deflate compression type
            /// </summary>
            ZL,

            /// <summary>
            /// Represents the Unix compress utility compression type
            /// </summary>
            Z
        }
    }
}
