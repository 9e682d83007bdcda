/*
 * Reports an unrecognised command. Execute writes "Invalid Command" to the console, and
 * MakeCommand ignores its arguments and returns a new instance. The scheduling properties return
 * zero intervals and no run on startup.
 */
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.ServicesMgr
{
    /// <summary>
    /// command that gets executed to report Invalid command specified
    /// </summary>
    public class InvalidCommand : ICommand, ICommandFactory
    {
        /// <summary>
        /// Print
        /// </summary>
        public void Print()
        {
            // Output goes only to the console, not through LogMgr as the other commands do.
            Console.WriteLine("Invalid Command");
        }

        #region ICommand Members

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            // No exception wrapping is used here, unlike the other commands.
            Print();
        }

        /// <summary>
        /// CommandName
        /// </summary>
        public string CommandName
        {
            get { return "InvalidCommand"; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return "Invalid Command specified."; }
        }

        #endregion

        #region ICommandFactory Members

        /// <summary>
        /// The arguments are never read, so a null or empty array gives the same result.
        /// </summary>
        public ICommand MakeCommand(string[] arguments)
        {
            return new InvalidCommand();
        }

        #endregion

        #region ICommand Members


        public int IntervalMinutes
        {
            get { return 0; }
        }

        public int IntervalSeconds
        {
            get { return 0; }
        }

        public bool IsExecuteOnStartup
        {
            get { return false; }
        }

        #endregion
    }
}
