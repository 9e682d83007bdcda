using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// This class is used for device connectivity configuration
    /// </summary>
    public class ASTMDeviceDriverMgr
    {
        #region public static method
        /// <summary>
        /// Maps a lower-case device model name to the type name handed to CommonObjectFactory;
        /// lookups are exact and case-sensitive.
        /// </summary>
        private readonly Dictionary<string, string> _deviceDriverDictionary = new Dictionary<string, string>();
        private static readonly ASTMDeviceDriverMgr _instance = new ASTMDeviceDriverMgr();

        /// <summary>
        /// ASTM Device Driver Manager
        /// </summary>
        public static ASTMDeviceDriverMgr Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Private so the single shared Instance is the only manager; the table is filled once at
        /// construction.
        /// </summary>
        private ASTMDeviceDriverMgr()
        {
            _deviceDriverDictionary.Add("piccolo xpress", "PiccoloDriver");
        }
        #endregion

        #region public method
        /// <summary>
        /// Load the device interface
        /// </summary>
        /// <param name="deviceModel">Current device model name</param>
        /// <returns>The IASTMDriver Object</returns>
        public IASTMDriver LoadDriver(string deviceModel)
        {
            // An unknown model yields null rather than throwing, so callers must check the result
            // before use.
            if (_deviceDriverDictionary.ContainsKey(deviceModel))
            {
                string deviceDriverName = _deviceDriverDictionary[deviceModel];
                return (IASTMDriver)CommonObjectFactory.CreateObject(deviceDriverName);
            }
            return null;
        }
        #endregion
    }
}
