/*
 * One validation rule keyed by ValidationKey. It holds integer, length and date bounds as strings,
 * along with a format, a hint and a correction message.
 */
namespace Cytebex.POC.DM.Framework
{
    public class ValidationJSONDTO
    {
        public string ValidationKey { get; set; }
        public string DataType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MinInteger { get; set; }
        public string MaxInteger { get; set; }
        public string StringLength { get; set; }
        /// <summary>
        /// IsFixed and Required are nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? IsFixed { get; set; }
        public string MinDateTime { get; set; }
        public string MaxDateTime { get; set; }
        public string StringFormat { get; set; }
        public bool? Required { get; set; }
        public string DisplayedFormatHint { get; set; }
        public string CorrectionMgs { get; set; }
    }
}
