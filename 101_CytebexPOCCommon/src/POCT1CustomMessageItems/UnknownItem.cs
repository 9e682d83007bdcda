/*
 * Wraps a single string value, ItemText, which is non-null after construction. Validity is decided
 * entirely by that value's own Validate.
 */
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1CustomMessageItems
{
    public class UnknownItem : POCT1CustomMessageItem
    {
        #region Constructors

        public UnknownItem() : base()
        {
            ItemText = new HL7V3_ST();
        }

        #endregion

        #region Properties

        public HL7V3_ST ItemText { get; set; }

        #endregion

        #region Operations

        public override bool Validate()
        {
            bool isValid;

            isValid = ItemText.Validate();
            
            return isValid;
        }

        #endregion
    }
}
