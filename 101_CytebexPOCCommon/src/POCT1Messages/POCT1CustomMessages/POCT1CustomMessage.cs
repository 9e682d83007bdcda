/*
 * Adds nothing to POCT1Message; the custom message classes derive from it.
 */
namespace Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages
{
    public class POCT1CustomMessage : POCT1Message
    {
        #region Constructors

        public POCT1CustomMessage()
        {
        }

        #endregion
    }
}
