/*
 * A QC vial scan event whose only constructor passes MitaVoelIdentifier.LinearitySetVial to its
 * base.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class LinearitySetVialScannedDataEvent : QcVialScannedDataEvent
    {
        public LinearitySetVialScannedDataEvent() : base(MitaVoelIdentifier.LinearitySetVial)
        {
        }
    }
}
