namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Define terminate DTO class.
    /// </summary>
    public class TerminateDTO
    {
        /// <summary>
        /// Gets or sets Message ID.
        /// </summary>
        public string MessageID { get; set; }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        public string Note { get; set; }
    }
}
