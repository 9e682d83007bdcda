namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Two label and value pairs shown side by side on one line.
    /// </summary>
    public class NotesDataDTO
    {
        public string Label1 { get; set; }
        public string Value1 { get; set; }
        public string Label2 { get; set; }
        public string Value2 { get; set; }
    }
}
