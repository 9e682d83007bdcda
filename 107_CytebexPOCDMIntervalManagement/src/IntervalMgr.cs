using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;
using Cytebex.POC.Common.ClientComm;

namespace Cytebex.POC.DM.IntervalManagement
{
    /// <summary>
    /// Holds the IntervalMgr commands from the system settings and fires each one at most once per
    /// calendar day when the clock reaches its hour and minute.
    /// </summary>
    public sealed class IntervalMgr
    {
        static IntervalMgr _intervalMgr;
        Dictionary<SysConfigValueDO, string> _commands;
        Dictionary<SysConfigValueDO, DateTime> _commandsProcessedToday;

        DateTime _today;

        //Singleton
        public static IntervalMgr GetInstance()
        {
            if (_intervalMgr == null)
                _intervalMgr = new IntervalMgr();
            
            return _intervalMgr;
        }

        private IntervalMgr()
        {
            _commands = new Dictionary<SysConfigValueDO, string>();
            _commandsProcessedToday = new Dictionary<SysConfigValueDO, DateTime>();
            DataAccessor dataAccessor = DataAccessor.GetInstance();

            //Get list of sys config commands whose module name is "IntervalMgr". These commands are useful for doing daily timed events or operations.
            //Find the command field in the SysConfigValueDO containng the information.
            var query = dataAccessor.LoadQuery<SysConfigDO>(MergeOption.OverwriteChanges);
            List<SysConfigDO> allCommands = query.Where(c => c.ModuleName == "IntervalMgr").ToList();

            foreach (SysConfigDO item in allCommands)
            {
                var query1 = dataAccessor.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges);

                // A settings value matches a command when its Name equals the command's Name and
                // its Category equals the command's Description; only the first match is kept, and
                // a command with no match is never scheduled.
                SysConfigValueDO svalue = query1.Where(c => (c.Name == item.Name && c.Category == item.Description)).FirstOrDefault();
                if (svalue != null)
                {
                    _commands.Add(svalue, item.Description);
                }

            }

            //We'll manage one timer to check for daily operations based on times.
            ThreadStart timerThread = new ThreadStart((WatchTimeIntervals));
            Thread awaitAnyValue = new Thread(timerThread);
            awaitAnyValue.Start();
        }

        /// <summary>
        /// This method will poll for the time every 15 seconds and process commands
        /// if their time has been hit.  Only once a day.
        /// </summary>
        private void WatchTimeIntervals()
        {
            _today = DateTime.Now;

            // forever loop
            while (true)
            {
                // Polling every 15 seconds gives about four checks within each minute, so a
                // command's minute cannot be skipped.
                Thread.Sleep(15000);
                DateTime now = DateTime.Now;

                // When the date changes, the record of commands run today is cleared so each
                // command can fire again.
                if (now.Year != _today.Year || now.Month != _today.Month || now.Day != _today.Day)
                {
                    _commandsProcessedToday.Clear();
                    _today = now;
                }

                foreach (var kvp in _commands)
                {
                    //Has a command passed it's time on any day but hasn't been processed yet?  Parse its time value
                    //and the current time to determine if it's hit.
                    DateTime commandTime;
                    // A command already recorded today is skipped, so the later polls inside the
                    // same minute do not publish it again.
                    if (!_commandsProcessedToday.Keys.Contains(kvp.Key))
                    {
                        // Only the hour and minute of the parsed value count; for example "14:30"
                        // matches any poll from 14:30:00 to 14:30:59. A value that does not parse
                        // never fires.
                        if (DateTime.TryParse(kvp.Key.Value, out commandTime))
                        {
                            //Same time?
                            if (commandTime.Hour == now.Hour && commandTime.Minute == now.Minute)
                            {
                                // A command is recorded only when Process succeeds, so a failed
                                // one is tried again on the remaining polls of that minute, but
                                // not after the minute has passed.
                                if( Process(kvp.Key.Description))
                                    _commandsProcessedToday.Add(kvp.Key, now);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Connectivity request for the command and publishes it; returns false if the
        /// command is not recognised or publishing throws.
        /// </summary>
        private bool Process(string command)
        {
            bool success = true;

            RequestDO commandEntry = new RequestDO();

            commandEntry.Command = command;
            commandEntry.Data = null;
            commandEntry.ID = 0;
            List<CommandParameterDO> paramList = new List<CommandParameterDO>();
            // The request names the target connectivity and carries the command name as its Data
            // parameter.
            CommandParameterDO param1 = new CommandParameterDO()
            {
                DataType = "string",
                Name = "Connectivity",
                Value = "i-STAT/DE"
            };
            CommandParameterDO param2 = new CommandParameterDO()
            {
                DataType = "string",
                Name = "Data",
                Value = command.ToString()
            };
            paramList.Add(param1);
            paramList.Add(param2);
            commandEntry.Parameters = paramList;
            commandEntry.RequestType = "Connectivity";
            commandEntry.RequestGuid = Guid.NewGuid().ToString();

            object commandObject = null;

            //Create the op command object
            try
            {
                // Only these four commands publish a request; any other name returns false, so it
                // is never recorded and is tried again in its next matching poll.
                switch (commandEntry.Command)
                {
                    case "GetTestResults":
                    case "SetPatients":
                    case "SetOperators":
                    case "SetLocationsInstruments":
                        commandObject = new OperationCommand
                        {
                            requestDO = commandEntry
                        };
                        break;
                    default:
                        //Do nothing, since Connectivity actions were not expected
                        success = false;
                        break;
                }

                if (commandObject != null)
                {
                    CommunicatorEventReceiver ev = new CommunicatorEventReceiver();
                    //Publish that command
                    ev.PublishCommand(commandObject,
                        CommunicatorConfigFiles.Event,
                        CommunicatorConfigFiles.Command,
                        CommunicatorConfigFiles.Config);
                }
            }
            catch (Exception)
            {
                // Any exception while building or publishing counts as a failure, so the command
                // is not recorded as done.
                success = false;
            }

            return success;
        }
    }
}
