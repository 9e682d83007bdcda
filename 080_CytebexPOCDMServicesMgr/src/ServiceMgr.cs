using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ClientComm;

namespace Cytebex.POC.DM.ServicesMgr
{
	/// <summary>
    /// Creates all the registered background service manager commands
	/// </summary>
    public sealed class ServiceMgr
    {

        /// <summary>
        /// Eagerly created singleton; the private constructor keeps it the only instance.
        /// </summary>
        private static readonly ServiceMgr _instance = new ServiceMgr();
        public static ServiceMgr Instance
        {
            get
            {
                return _instance;
            }
        }

        private CommClient _commClient;
        public CommClient CommClient
        {
            get
            {
                return _commClient;
            }
        }

        /// <summary>
        /// Keeps a reference to every timer so they are not collected and stop firing.
        /// </summary>
        private static List<ServiceMgrTimer> _invokedTasks = new List<ServiceMgrTimer>();
        private bool _started = false;

        private ServiceMgr()
        {}

        ~ServiceMgr()
        {
            LogMgr.Instance.LogInfo(String.Format("{0} ended.", "DM Services Manager"));
        }


        /// <summary>
        /// Starts the Service manager to execute concurrent commands. All the commands defined will be executed
        /// at specified time interval defined in each command class.
        /// </summary>
        public void Start()
        {
            ExceptionStatusDO eSDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Logged on every call, including repeat calls that return early.
                LogMgr.Instance.LogInfo(String.Format("{0} started.", "DM Services Manager"));
            
                if (_started)
                {
                    return;
                }

                // Every class in this assembly implementing ICommand, except InvalidCommand, is
                // created with a parameterless constructor.
                var commandsMetadata = Assembly.GetExecutingAssembly().GetTypes().Where(
                    t => typeof(ICommand).IsAssignableFrom(t) && t.IsClass && t.Name != "InvalidCommand");
               
                foreach(Type commandMetadata in commandsMetadata.ToList())
                {                   
                    var command = Activator.CreateInstance(Type.GetType(commandMetadata.AssemblyQualifiedName)) as ICommand;
                    var mins = command.IntervalMinutes;
                    var secs = command.IntervalSeconds;
                    // Commands whose intervals are both zero are not scheduled; those that ask
                    // to run at startup run once here.
                    if (mins != 0 || secs != 0)
                        _invokedTasks.Add(new ServiceMgrTimer(command.Execute, mins, secs, command.IsExecuteOnStartup));
                    else if (command.IsExecuteOnStartup)
                        command.Execute();
                }

                // Set only after every command is scheduled; if one throws, a later Start call
                // runs all commands again.
                _started = true;

            }, "ErrUnableToInitializeSrvcMgr", eSDO);

            if(eSDO.Success == false)
            { 
                    LogMgr.Instance.LogError(eSDO.Message);                                  
            }
        }
    }

}
