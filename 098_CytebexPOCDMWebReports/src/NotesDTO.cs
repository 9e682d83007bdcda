namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// One note as a name and value pair.
    /// </summary>
    public class NotesDTO
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
