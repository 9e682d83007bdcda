/*
 * A QC vial scan event whose only constructor passes MitaVoelIdentifier.LiquidQcVial to its base.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class LiquidQcVialScannedDataEvent : QcVialScannedDataEvent
    {
        public LiquidQcVialScannedDataEvent() : base(MitaVoelIdentifier.LiquidQcVial)
        {
        }
    }
}
