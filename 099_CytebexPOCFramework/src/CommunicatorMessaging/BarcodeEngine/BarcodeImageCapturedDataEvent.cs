/*
 * Carries the file path of a captured barcode image; the parameterless constructor leaves
 * ImagePath null until it is set.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class BarcodeImageCapturedDataEvent
    {
        public string ImagePath { get; set; }

        public BarcodeImageCapturedDataEvent()
        {
            ImagePath = null;
        }

        public BarcodeImageCapturedDataEvent(string imagePath)
            : this()
        {
            ImagePath = imagePath;
        }
    }
}
