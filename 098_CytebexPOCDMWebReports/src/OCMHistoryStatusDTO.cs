using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Wraps history status rows with their global location and combo filter.
    /// </summary>
    public class OCMHistoryStatusDTO : BaseReportDTO
    {
        public string GlobalLocation { get; set; }
        public string ComboFilter { get; set; }
        public List<OCMHistoryStatusContentDTO> OCMHistoryStatusContents { get; set; }
    }
}
