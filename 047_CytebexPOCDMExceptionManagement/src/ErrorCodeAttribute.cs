using System;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.ExceptionManagement
{
    /// <summary>
    /// This class defines all the attributes of each internal error code defined in ErrorCodes.cs. 
    /// It is part of a design pattern that stores the complete error code data in Attribute format.
    ///  
    /// </summary>
    public class ErrorCodeAttribute : Attribute
    {
        #region Attributes
        string _errorCodeId = string.Empty,
               _appId = string.Empty,
               _moduleId = string.Empty,
               _severity = string.Empty,
               _reasonCode = string.Empty,
               _terseMsg = string.Empty,
               _innerMsg = string.Empty,
               _custMsg = string.Empty,
               _localizationKey = string.Empty;
        #endregion Attributes

        #region Methods

        /// <summary>
        /// Every argument except errorCodeId is optional and defaults to empty. The custom message
        /// field is never set by this constructor.
        /// </summary>
        public ErrorCodeAttribute(string errorCodeId, string terseMsg = "", string innerMsg = "", string moduleId = "", string appId = "", string reasonCode = "", string severity = "", string localizationKey = "")
        {
            _appId = appId;
            _moduleId = moduleId;
            _errorCodeId = errorCodeId;
            _severity = severity;
            _reasonCode = reasonCode;
            _terseMsg = terseMsg;
            _innerMsg = innerMsg;
            _localizationKey = localizationKey;

        }

        #endregion Methods

        #region Properties

        public string ErrorCodeId
        {
            get { return _errorCodeId; }
        }

        public string AppId
        {
            get { return _appId; }
        }


        public string Severity
        {
            get { return _severity; }
        }


        public string ModuleId
        {
            get { return _moduleId; }
        }




        public string ReasonCode
        {
            get { return _reasonCode; }
        }


        public string TerseMessage
        {
            get { return _terseMsg; }
            set { _terseMsg = value; }
        }


        public string InnerMessage
        {
            get { return _innerMsg; }
        }


        /// <summary>
        /// Returns the terse and inner messages joined by a space. Leading or trailing spaces
        /// appear when either one is empty.
        /// </summary>
        public string CustMessage
        {
            get
            {
                var tempTerseMsg = string.Empty;

                // With a localization key, each read replaces TerseMessage with the runtime label,
                // which may be empty. Lookup failures are swallowed and leave the old terse
                // message in place.
                if (!string.IsNullOrEmpty(_localizationKey))
                {
                    // Returns a string to be used as error message for GUI
                    // labelMgr should return an empty string in absence of a value for localized key.
                    try
                    {
                        tempTerseMsg = LabelMgr.GetRuntimeLabel(_localizationKey);
                        TerseMessage = tempTerseMsg;
                    }
                    catch { }

                }

                return string.Format("{0} {1}", TerseMessage, InnerMessage);
            }
        }

        #endregion Properties
    }
}
