/*
 * Turns the raw records in the shared context into complete messages and hands each one to a
 * device driver. Enter runs two steps in order. First, records are grouped into H-to-L pages, and
 * the context's ReceivedMessage is then emptied and nulled. Second, the device model is read from
 * each page's header, a driver is loaded once, and each page is parsed with that driver's mapping
 * file and passed to the driver. Reading the first header also names and opens the session log.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ProcessState : BaseState
    {
        /// <summary>
        /// Complete messages, each a list of CR-stripped records that starts with an H record;
        /// filled by the first step, then cleared and nulled by the second.
        /// </summary>
        List<IEnumerable<string>> _receivedMessages;

        public ProcessState(ConnectorStateContext context)
            : base(context)
        {
        }

        public override void Enter()
        {
            ConnectorContext.ConnectorLogger.LogContent("High-Level State Machine Enters ProcessState.");

            // Initialize received message vector
            _receivedMessages = new List<IEnumerable<string>>();
            ConnectorContext.ConnectorLogger.LogContent("Start to process received message.");
            // Any exception from either step, such as a null ReceivedMessage or a header shorter
            // than four characters, ends the work here and is logged with code ASTM200 and its
            // stack trace.
            try
            {
                // Pre-process received records
                _PreProcessReceivedMessage();

                // Process received records
                _ProcessReceivedMessage();
            }
            catch (Exception e)
            {
                ConnectorContext.ConnectorLogger.LogError("ASTM200", "End of processing received message.", e.StackTrace);
            }

            ConnectorContext.ConnectorLogger.LogContent("End of processing received message.");
        }

        /// <summary>
        /// An H record starts a fresh page and drops any unfinished one. Each record ending in CR
        /// is trimmed and appended. A page is kept once an L record arrives while the page is
        /// intact. A record without a trailing CR breaks the page, and records up to the next H are
        /// ignored. Example: H\r, P\r, L\r gives one three-record message, while H\r, P, L\r gives
        /// none.
        /// </summary>
        private void _PreProcessReceivedMessage()
        {
            List<string> onePage = null;
            bool pageStarted = false;
            bool lastRecordFound = false;

            foreach (string currentRecord in ConnectorContext.ReceivedMessage)
            {
                if (currentRecord.StartsWith("H", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Found the first record in message
                    onePage = new List<string>();
                    pageStarted = true;
                    lastRecordFound = false;
                }

                if (currentRecord.StartsWith("L", StringComparison.InvariantCultureIgnoreCase))
                {
                    lastRecordFound = true;
                }

                // Record ends with <CR>
                if (currentRecord.EndsWith("\r", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Remove <CR>
                    string formattedRecord = currentRecord.TrimEnd(Convert.ToChar(0x0D));
                    if (onePage != null)
                    {
                        onePage.Add(formattedRecord);
                    }
                }
                else
                {
                    pageStarted = false;
                }

                // Found one message
                if (lastRecordFound && pageStarted)
                {
                    // The page is handed over by reference, so it is nulled rather than cleared;
                    // clearing it would empty the stored message.
                    _receivedMessages.Add(onePage);
                    onePage = null;
                    pageStarted = false;
                    lastRecordFound = false;
                }
                else if (pageStarted == false && onePage != null)
                {
                    // Clean incomplete message
                    onePage.Clear();
                    onePage = null;
                }
            }

            if (_receivedMessages != null)
            {
                // The record count includes records dropped as incomplete.
                string logMessage = string.Format("High-Level ProcessState: Processing {0} records within {1} messages.",
                    ConnectorContext.ReceivedMessage.Count, _receivedMessages.Count);
                ConnectorContext.ConnectorLogger.LogContent(logMessage);
                Console.WriteLine(logMessage);
            }

            // Clean received message
            ConnectorContext.ReceivedMessage.Clear();
            // The input is consumed, so ReceivedMessage must be set again, as ReceiveState does,
            // before another pass.
            ConnectorContext.ReceivedMessage = null;
        }

        /// <summary>
        /// The driver is chosen from the first message's model and reused for later messages, even
        /// if a later header names another model. A missing driver or a failed parse (null result
        /// or non-empty error code) stops the loop, which skips the rest.
        /// </summary>
        private void _ProcessReceivedMessage()
        {
            IASTMDriver _driver = null;

            // Now we get the message for processing
            if (_receivedMessages != null && _receivedMessages.Count > 0)
            {
                foreach (List<string> messageList in _receivedMessages)
                {
                    // Process each message
                    string model = _GetConnectedDeviceModelFromHeaderRecord(messageList[0]);
                    string errorCode = string.Empty;
                    string errorMessage = string.Empty;
                    if (_driver == null)
                    {
                        // Load driver from config file
                        ConnectorContext.ConnectorLogger.LogContent(
                            string.Format("High-Level ProcessState: Loading the Device driver for device: {0}", model));
                        string driverName = DriverConfig.GetDeviceDriverByDevice(model);
                        // The cast throws InvalidCastException if the created object is not an
                        // IASTMDriver; Enter catches it.
                        _driver = (IASTMDriver)Cytebex.POC.Framework.CommonObjectFactory.CreateObject(driverName);
                    }

                    if (_driver == null)
                    {
                        ConnectorContext.ConnectorLogger.LogError(string.Format("High-Level ProcessState: Failed to load the Device driver for device: {0}", model));
                        break;
                    }

                    // Parse received message to ASTMMessageResultGroupDTO
                    ASTMMessageParser parser = new ASTMMessageParser(ConnectorContext.ConnectorLogger, _driver.MappingFileName);
                    ASTMMessageResultGroupDTO resultDTO = parser.ParseASTMToGroupDTO(messageList, out errorCode, out errorMessage);
                    ConnectorContext.ConnectorLogger.LogContent("Parsing ASTMMessage to Group DTOs is done!");
                    if (resultDTO == null || errorCode != string.Empty)
                    {
                        ConnectorContext.ConnectorLogger.LogError(string.Format("High-Level ProcessState: Failed to process the message. Error code:{0} Error message: {1}", errorCode, errorMessage));
                        break;
                    }

                    _driver.ProcessASTMDTO(resultDTO, ConnectorContext.ConnectorLogger);
                }

                // Clean received message
                _receivedMessages.Clear();
                _receivedMessages = null;
            }
            else
            {
                ConnectorContext.ConnectorLogger.LogContent("High-Level ProcessState: Received records does not comply ASTM message structure.");
            }
        }

        /// <summary>
        /// The character after H separates fields and the fourth character separates components.
        /// Example: H|\^&amp;|||Dev^M1^2.0^SN7 gives five fields, and field 4 splits into Dev, M1,
        /// 2.0 and SN7, so the model is M1 and serviceNumber is SN7. With fewer than five fields or
        /// four components, both stay empty.
        /// </summary>
        private string _GetConnectedDeviceModelFromHeaderRecord(string record)
        {
            string model = string.Empty;
            string serviceNumber = string.Empty;
            char delimiter = record[1];
            char secondLevelDelimiter = record[3];
            string[] headerRecordFields = record.Split(delimiter);
            if (headerRecordFields.Length > 4)
            {
                string[] mtField = headerRecordFields[4].Split(secondLevelDelimiter);
                if (mtField.Length > 3)
                {
                    model = mtField[1];
                    serviceNumber = mtField[3];
                }
            }

            // Only while the logger has no file name: the log is named
            // model_serviceNumber_yyyyMMdd_HHmmss from the session start time and opened.
            if (string.IsNullOrEmpty(ConnectorContext.ConnectorLogger.LogFileName))
            {
                DateTime currentTime = ConnectorContext.SessionStartTime;
                string timeStamp = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}",
                    currentTime.Year, currentTime.Month, currentTime.Day,
                    currentTime.Hour, currentTime.Minute, currentTime.Second);

                ConnectorContext.ConnectorLogger.LogFileName = string.Format("{0}_{1}_{2}",
                    _ToFileNamePart(model), _ToFileNamePart(serviceNumber), timeStamp);
                ConnectorContext.ConnectorLogger.Open();
            }

            return model;
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars lists with an underscore, so
        /// A/B becomes A_B.
        /// </summary>
        private static string _ToFileNamePart(string value)
        {
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                value = value.Replace(invalidChar, '_');
            }

            return value;
        }
    }
}
