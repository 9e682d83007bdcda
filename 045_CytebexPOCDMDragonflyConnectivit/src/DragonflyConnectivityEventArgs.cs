/*
 * Carries a single read-only message string for error, warning and information events.
 */
using System;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
	/// <summary>
	/// The event argument used for error, warning and information events.
	/// </summary>
	public class DragonflyConnectivityEventArgs : EventArgs
    {
		/// <summary>
		/// The message of the event.
		/// </summary>
		public readonly string Message;

    	/// <summary>
    	/// Initializes an instance of the DragonflyConnectivityEventArgs class.
    	/// </summary>
    	/// <param name="msg">The message for the event.</param>
		public DragonflyConnectivityEventArgs(string msg)
		{
			// Stored as given; the field is readonly, so it cannot change after construction.
			this.Message = msg;
		}
	}
}
