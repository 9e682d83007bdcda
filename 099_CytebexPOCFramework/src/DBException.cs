using System;

namespace Cytebex.POC.Framework {
    /// <summary>
    /// A converted generic SQL Exception object
    /// A lot of the SQL Exceptions thrown by the framework do not allow any meaningful context in them.
    /// This class converts the highest SQL Exception in the chain to the generic System.Data.SQLException
    /// and allows for the class to set an internal Message that can be referred to in the log file.
    /// </summary>
    public class DBException : System.Exception
    {
        /// <summary>
        /// Stays null until SetMessage is called.
        /// </summary>
        private string _Message;

        /// <summary>
        /// Allows for the Exception to get a graceful Message from the System
        /// </summary>
        /// <param name="newMsg"></param>
        public void SetMessage(string newMsg)
        {
            _Message = newMsg;
        }
    
        /// <summary>
        /// Overrides the default Exception behavior to get more context into the Exception
        /// </summary>
        public override string Message
        {
            get
            {
                // Without SetMessage the result begins with an empty line, because null
                // concatenates as an empty string.
                return this._Message + "\n" + base.Message;
            }
        }
    
    }

}
