/*
 * Holds per-symbology barcode settings plus numeric, trim, mask and length options, and finds one
 * symbology's settings from a BarcodeSymbology value. Each SymbologyConfiguration property is
 * tagged with a SymbologyAlias attribute naming its symbology, and GetSymbologyConfiguration scans
 * the public properties by reflection and returns the one whose alias matches. The constructor
 * fills every tagged property first, so a lookup for any of them finds an object rather than a
 * fallback. ToString prints every symbology setting and most of the options as indented lines.
 */
using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Describes an alias for the symbology
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SymbologyAlias : Attribute
    {
        #region construction ...

        /// <summary>
        /// The symbology given here is the value GetSymbologyConfiguration compares against; the
        /// private setter on Symbology keeps it fixed once the attribute is created.
        /// </summary>
        public SymbologyAlias(BarcodeSymbology symbology)
        {
            Symbology = symbology;
        }

        #endregion construction ...

        #region properties...

        public BarcodeSymbology Symbology { get; private set; }
        #endregion properties...
    }

    /// <summary>
    /// Set of barcode symbologies that are configurable by the instruments.
    /// </summary>
    public class IdentifierConfiguration
    {
        #region properties...

        /// <summary>
        /// Lookups match on this attribute's symbology, not on the property name, so the attribute
        /// and the constructor's argument for a property must name the same value.
        /// </summary>
        [SymbologyAlias(BarcodeSymbology.Codabar)]
        public SymbologyConfiguration Codabar { get; set; }

        [SymbologyAlias(BarcodeSymbology.Code128)]
        public SymbologyConfiguration Code128 { get; set; }

        [SymbologyAlias(BarcodeSymbology.Code39)]
        public SymbologyConfiguration Code39 { get; set; }

        [SymbologyAlias(BarcodeSymbology.Code39Ext)]
        public SymbologyConfiguration Code39Ext { get; set; }

        [SymbologyAlias(BarcodeSymbology.Code93)]
        public SymbologyConfiguration Code93 { get; set; }

        [SymbologyAlias(BarcodeSymbology.DataMatrix)]
        public SymbologyConfiguration DataMatrix { get; set; }

        [SymbologyAlias(BarcodeSymbology.Ean13)]
        public SymbologyConfiguration Ean13 { get; set; }

        [SymbologyAlias(BarcodeSymbology.Ean8)]
        public SymbologyConfiguration Ean8 { get; set; }

        /// <summary>
        /// The property is named Itf while the enum member is ITF; only the attribute links them
        /// for GetSymbologyConfiguration.
        /// </summary>
        [SymbologyAlias(BarcodeSymbology.ITF)]
        public SymbologyConfiguration Itf { get; set; }

        [SymbologyAlias(BarcodeSymbology.MaxiCode)]
        public SymbologyConfiguration MaxiCode { get; set; }

        [SymbologyAlias(BarcodeSymbology.Pdf417)]
        public SymbologyConfiguration Pdf417 { get; set; }

        [SymbologyAlias(BarcodeSymbology.Aztec)]
        public SymbologyConfiguration Aztec { get; set; }

        [SymbologyAlias(BarcodeSymbology.QrCode)]
        public SymbologyConfiguration QrCode { get; set; }

        [SymbologyAlias(BarcodeSymbology.Rfid)]
        public SymbologyConfiguration Rfid { get; set; }

        /// <summary>
        /// These options have no logic in this class; it stores them and ToString prints most of
        /// them.
        /// </summary>
        public bool NumericFormatOnly { get; set; }
        public int TrimFrontLength { get; set; }
        public int TrimRearLength { get; set; }
        public string MaskString { get; set; }
        public bool MaskStringCaseSensitive { get; set; }
        public int MinimumLength { get; set; }
        public bool EnforceMinimumLength { get; set; }
        public int MaximumLength { get; set; }
        public bool EnforceMaximumLength { get; set; }
        #endregion properties...

        #region construction ...

        /// <summary>
        /// Creates one SymbologyConfiguration for each of the 14 tagged properties, each built with
        /// its own symbology, so a lookup for any of those values finds an object rather than null
        /// until a setter replaces it.
        /// </summary>
        public IdentifierConfiguration()
        {
            Aztec = new SymbologyConfiguration(BarcodeSymbology.Aztec);
            Codabar = new SymbologyConfiguration(BarcodeSymbology.Codabar);
            Code128 = new SymbologyConfiguration(BarcodeSymbology.Code128);
            Code39 = new SymbologyConfiguration(BarcodeSymbology.Code39);
            Code39Ext = new SymbologyConfiguration(BarcodeSymbology.Code39Ext);
            Code93 = new SymbologyConfiguration(BarcodeSymbology.Code93);
            DataMatrix = new SymbologyConfiguration(BarcodeSymbology.DataMatrix);
            Ean13 = new SymbologyConfiguration(BarcodeSymbology.Ean13);
            Ean8 = new SymbologyConfiguration(BarcodeSymbology.Ean8);
            Itf = new SymbologyConfiguration(BarcodeSymbology.ITF);
            MaxiCode = new SymbologyConfiguration(BarcodeSymbology.MaxiCode);
            Pdf417 = new SymbologyConfiguration(BarcodeSymbology.Pdf417);
            QrCode = new SymbologyConfiguration(BarcodeSymbology.QrCode);
            Rfid = new SymbologyConfiguration(BarcodeSymbology.Rfid);
        }

        #endregion construction ...

        #region methods...

        /// <summary>
        /// Returns the object held by the property whose SymbologyAlias matches, or a fresh
        /// fallback when none does. For example, BarcodeSymbology.ITF walks the properties, reaches
        /// Itf, sees that its alias is ITF, and returns the Itf object.
        /// </summary>
        public SymbologyConfiguration GetSymbologyConfiguration(BarcodeSymbology symbology)
        {
            // Fallback for a symbology with no tagged property: a new object built with false and
            // the FixedBySymbology check digit, never stored on this instance.
            var config = new SymbologyConfiguration(symbology, false, SymbologyCheckDigit.FixedBySymbology);

            // GetType() gives the runtime type, so tagged properties declared on a subclass are
            // searched as well.
            var properties = GetType().GetProperties();
            foreach (var p in properties)
            {
                if (Attribute.IsDefined(p, typeof(SymbologyAlias)))
                {
                    var attribute = (SymbologyAlias)Attribute.GetCustomAttribute(p, typeof(SymbologyAlias), false);
                    if (attribute.Symbology == symbology)
                    {
                        // If the matching property was set to null, null is returned instead of
                        // the fallback; the break keeps the first match found in property order.
                        config = (SymbologyConfiguration)p.GetValue(this, null);
                        break;
                    }
                }
            }
            return config;
        }
        #endregion methods...

        #region overrides...

        /// <summary>
        /// Builds a tab-indented multi-line dump, one line per symbology and then the option
        /// values; each symbology line uses that object's own ToString, and a null one prints as
        /// empty text.
        /// </summary>
        public override String ToString()
        {
            return String.Format("Symbology Settings:") + Environment.NewLine
                + String.Format("\tCodabar: {0}", Codabar) + Environment.NewLine
                + String.Format("\tCode128: {0}", Code128) + Environment.NewLine
                + String.Format("\tCode39: {0}", Code39) + Environment.NewLine
                + String.Format("\tCode39Ext: {0}", Code39Ext) + Environment.NewLine
                + String.Format("\tCode93: {0}", Code93) + Environment.NewLine
                + String.Format("\tDataMatrix: {0}", DataMatrix) + Environment.NewLine
                + String.Format("\tEan13: {0}", Ean13) + Environment.NewLine
                + String.Format("\tEan8: {0}", Ean8) + Environment.NewLine
                + String.Format("\tITF: {0}", Itf) + Environment.NewLine
                + String.Format("\tMaxiCode: {0}", MaxiCode) + Environment.NewLine
                + String.Format("\tPDF417: {0}", Pdf417) + Environment.NewLine
                + String.Format("\tAztec: {0}", Aztec) + Environment.NewLine
                + String.Format("\tQrCode: {0}", QrCode) + Environment.NewLine
                + String.Format("\tRFID: {0}", Rfid) + Environment.NewLine
                + String.Format("\tNumeric Format Only: {0}", NumericFormatOnly) + Environment.NewLine
                + String.Format("\tNumeric Format Only: {0}", NumericFormatOnly) + Environment.NewLine
                + String.Format("\tTrim Front: {0}", TrimFrontLength) + Environment.NewLine
                + String.Format("\tTrim Rear: {0}", TrimRearLength) + Environment.NewLine
                + String.Format("\tMaskString: {0}", MaskString) + Environment.NewLine
                + String.Format("\tMasString Case Sensitive: {0}", MaskStringCaseSensitive) + Environment.NewLine
                + String.Format("\tMinLength: {0}", MinimumLength) + Environment.NewLine
                + String.Format("\tMaxLength: {0}", MaximumLength);
        }

        #endregion overrides...
    }
}
