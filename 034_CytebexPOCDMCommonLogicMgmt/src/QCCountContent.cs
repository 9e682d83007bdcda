/*
 * Holds four QC count values, set once in the constructor and exposed read-only, plus a total
 * computed from them.
 */
namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// Retrieve QC Test Result Count and QC Test Completed Count
    /// General Search Result Item
    /// </summary>
    public class QCCountContent
    {
        /// <summary>
        /// These fields are written only in the constructor, so an instance never changes after it
        /// is created.
        /// </summary>
        private int _ControlPassedCount;
        private int _ControlFailedCount;
        private int _ControlUnassessedCount;
        private int _AllQCIncompleteCount;

        #region Constructors
        public QCCountContent(int controlPassed, int controlFailed, int controlUnassessed, int allQCIncomplete)
        {
            _ControlPassedCount = controlPassed;
            _ControlFailedCount = controlFailed;
            _ControlUnassessedCount = controlUnassessed;
            _AllQCIncompleteCount = allQCIncomplete;
        }

        #endregion Constructors

        #region Properties

        public int ControlPassedCount
        {
            get { return _ControlPassedCount; }
        }

        public int ControlFailedCount
        {
            get { return _ControlFailedCount; }
        }

        public int ControlUnassessedCount
        {
            get { return _ControlUnassessedCount; }
        }

        public int AllQCIncompleteCount
        {
            get { return _AllQCIncompleteCount; }
        }

        /// <summary>
        /// Sums the four counts on each read; with passed 3, failed 1, unassessed 2 and incomplete
        /// 4 it returns 10.
        /// </summary>
        public int QCCountTotal
        {
            get { return _ControlFailedCount + _ControlPassedCount + _ControlUnassessedCount + _AllQCIncompleteCount; }
        }

        #endregion Properties
    }
}
