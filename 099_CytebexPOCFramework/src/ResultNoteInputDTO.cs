/*
 * Carries one labelled input value for a result note, with a chart flag and a phase. The
 * constructor sets all five values, and each can be changed later through its property.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class ResultNoteInputDTO
    {
        #region private members
        private string _TorrelixID;
        private string _InputLabel;
        /// <summary>
        /// These two fields are public, so code can reach them directly as well as through the
        /// properties; both routes use the same storage.
        /// </summary>
        public string _InputValue;
        public bool _Chartable;
        private string _InputPhase;
        #endregion

        #region Constructors

        /// <summary>
        /// The phase argument is stored as InputPhase. All strings are kept exactly as passed,
        /// including null.
        /// </summary>
        public ResultNoteInputDTO(string torrelixID, string inputLabel,
        string inputValue, bool chartable, string phase)
        {
            _TorrelixID = torrelixID;
            _InputLabel = inputLabel;
            _InputValue = inputValue;
            _Chartable = chartable;
            _InputPhase = phase;
        }
        #endregion

        #region Properties
        [DataMember]
        public string TorrelixID
        {
            get { return _TorrelixID; }
            set { _TorrelixID = value; }
        }

        [DataMember]
        public string InputLabel
        {
            get { return _InputLabel; }
            set { _InputLabel = value; }
        }

        /// <summary>
        /// Only members marked DataMember are serialized, so the public backing field is not sent a
        /// second time.
        /// </summary>
        [DataMember]
        public string InputValue
        {
            get { return _InputValue; }
            set { _InputValue = value; }
        }

        [DataMember]
        public bool Chartable
        {
            get { return _Chartable; }
            set { _Chartable = value; }
        }

        [DataMember]
        public string InputPhase
        {
            get { return _InputPhase; }
            set { _InputPhase = value; }
        }

        #endregion
    }
}
