/*
 * Holds one diagnostic routine's result in a form a data-bound view can track through
 * INotifyPropertyChanged. The constructor turns the backend's raw fields into typed values: the
 * status string is mapped by StatusFromBackendString, and the run data and error strings are
 * merged into one list. Each setter raises PropertyChanged only when the value actually changes.
 * Setters that feed the derived text properties also raise a change for those properties, so a
 * bound view refreshes them.
 */
namespace Cytebex.POC.Framework
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Schema;

    public class BDDiagnosticDTO : INotifyPropertyChanged
    {
        public BDDiagnosticDTO()
        {
        }

        public BDDiagnosticDTO(string name, DiagnosticType diagnosticType, DateTime executionDate, string status, IEnumerable<BDDiagnosticData> lastRunData, 
            IEnumerable<string> lastRunError, IDiagnosticMessageHelper diagnosticMessageHelper)
        {
            // Each data item is copied into a new BDDiagnosticData. Then each lastRunError string
            // is wrapped as a string-typed entry named ERROR and appended after the data. A null
            // lastRunData or lastRunError throws here.
            this.LastRunData =
                lastRunData.Select(data => new BDDiagnosticData(data.Name, data.TypeCode, data.Value))
                    .ToList()
                    .Append(lastRunError.Select(x => new BDDiagnosticData("ERROR", XmlTypeCode.String, x)))
                    .ToList();

            // These go through the property setters, so they raise PropertyChanged, but no handler
            // can be attached yet during construction.
            this.DiagnosticType = diagnosticType;
            this.RoutineName = name;
            this.LastExecutionDate = executionDate;
            this.Status = StatusFromBackendString(status);
            this.DiagnositcMessageHelper = diagnosticMessageHelper;
        }

        private string _displayName;
        private DateTime _expirationDate;
        private DateTime _lastExecutionDate;

        private DiagnosticStatus _status;
        private TimeSpan _estimatedTimeRemaining;

        private string _errorText;
        private List<BDDiagnosticData> _lastRunData;
        private DiagnosticType diagnosticType;

        /// <summary>
        /// This is static, so it is shared by every instance. Changing it raises no notification,
        /// so views bound to LastExecutionDateLabel keep the old text until LastExecutionDate
        /// changes.
        /// </summary>
        public static string CurrentDateTimeFormat = string.Empty;

        /// <summary>
        /// Matching ignores case because each comparison uses ToUpper. Null or empty gives Unknown.
        /// Any string not listed gives Pass, so "busy" gives Busy but "running" gives Pass.
        /// InProgress is never returned.
        /// </summary>
        public static DiagnosticStatus StatusFromBackendString(string backendString)
        {
            if (string.IsNullOrEmpty(backendString))
            {
                return DiagnosticStatus.Unknown;
            }
            if (backendString.ToUpper() == "BUSY")
            {
                return DiagnosticStatus.Busy;
            }
            if (backendString.ToUpper() == "EXPIRED")
            {
                return DiagnosticStatus.Expired;
            }
            if (backendString.ToUpper() == "FAILED")
            {
                return DiagnosticStatus.Fail;
            }
            return DiagnosticStatus.Pass;
        }

        public List<BDDiagnosticData> LastRunData
        {
            get
            {
                return this._lastRunData;
            }
            set
            {
                // The comparison is by reference, so setting the same list again raises nothing.
                // Changing the list's contents also raises nothing.
                if (this._lastRunData != value)
                {
                    this._lastRunData = value;
                    this._OnPropertyChanged("LastRunData");
                }
            }
        }

        public string RoutineName { get; set; }

        public string DisplayName
        {
            get { return this._displayName; }
            set
            {
                if (this._displayName != value)
                {
                    this._displayName = value;
                    this._OnPropertyChanged("DisplayName");
                }
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return this._expirationDate;
            }
            set
            {
                if (this._expirationDate != value)
                {
                    this._expirationDate = value;
                    this._OnPropertyChanged("ExpirationDate");
                }
            }
        }

        public DiagnosticStatus Status
        {
            get { return this._status; }
            set
            {
                if (this._status != value)
                {
                    this._status = value;
                    this._OnPropertyChanged("Status");
                    //  Notify the status display text should also be changed
                    this._OnPropertyChanged("StatusDisplayText");
                }
            }
        }

        /// <summary>
        /// There is no backing field; the text is worked out on each read from Status, ErrorText
        /// and _estimatedTimeRemaining. The Status and ErrorText setters raise its change
        /// notification.
        /// </summary>
        public string StatusDisplayText
        {
            get
            {
                if (Status == DiagnosticStatus.InProgress &&
                    _estimatedTimeRemaining.Ticks > 0)
                {
                    // The format gives minutes without padding and two-digit seconds. For example,
                    // 90 seconds remaining gives "1:30".
                    return _estimatedTimeRemaining.ToString(@"%m\:ss");
                }
                else if (this.Status == DiagnosticStatus.Fail &&
                    !String.IsNullOrEmpty(this.ErrorText))
                {
                    // A failure with error text shows that text instead of the word Fail.
                    return this.ErrorText;
                }
                return this.Status.ToString();
            }
        }

        public DateTime LastExecutionDate
        {
            get
            {
                return _lastExecutionDate;
            }

            set
            {
                if (_lastExecutionDate != value)
                {
                    _lastExecutionDate = value;
                    _OnPropertyChanged("LastExecutionDate");
                    // The label is derived from this date, so its change is raised here too.
                    _OnPropertyChanged("LastExecutionDateLabel");
                }
            }
        }

        public string LastExecutionDateLabel
        {
            get
            {
                return this._lastExecutionDate.ToString(CurrentDateTimeFormat);
            }
        }

        public string ErrorText
        {
            get { return this._errorText; }
            set
            {
                if (this._errorText != value)
                {
                    this._errorText = value;
                    this._OnPropertyChanged("ErrorText");
                    //  Notify the status display text should also be changed
                    this._OnPropertyChanged("StatusDisplayText");
                }
            }
        }

        public DiagnosticType DiagnosticType
        {
            get
            {
                return this.diagnosticType;
            }

            set
            {
                if (this.diagnosticType != value)
                {
                    this.diagnosticType = value;
                    this._OnPropertyChanged("DiagnosticType");
                }
            }
        }

        public IDiagnosticMessageHelper DiagnositcMessageHelper { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed on another thread
        /// between the null check and the call cannot cause a null reference.
        /// </summary>
        protected virtual void _OnPropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
    }
}
