/*
 * Holds one exception row built by NotificationProcessor.ExecuteCmd and formats it as a four-line
 * block for the error panel.
 */
namespace Cytebex.POC.DM.DiagnosticApp
{
    public class ExpMsgItem
    {
        public long ID { get; set; }
        public string AssemblyAndClassName { get; set; }
        public string DateTimeString { get; set; }
        public string FuncName { get; set; }
        public string ErrorDetail { get; set; }

        /// <summary>
        /// Each field starts a new line; FormatErrorData adds the closing marker.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "ClassName: {0}\n ErrorTime: {1}\n FuncName: {2}\n Error Detail: {3}", 
                AssemblyAndClassName, DateTimeString, FuncName, ErrorDetail).ToString();


        }
    }
}
