/*
 * Plain holder for one history event: an icon choice, the event text, a comment and the event
 * date, all kept as strings. It has no data contract attributes.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OCMHistoryDTO
    {
        /// <summary>
        /// task, edit comment,... (could be int type)
        /// </summary>
        public string IconSelection { get; set; }
        /// <summary>
        /// ... modified ... changed ... added ... deleted ... all members
        /// </summary>
        public string EventDetail { get; set; }
        /// <summary>
        /// comment about this event
        /// </summary>
        public string CommentInfo { get; set; }
        /// <summary>
        /// date of this event happened
        /// </summary>
        public string EventDate { get; set; }
    }
}
