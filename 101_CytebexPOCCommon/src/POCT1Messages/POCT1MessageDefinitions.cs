/*
 * Holds the root element names of the message types as compile-time constants; the message classes
 * pass one to WriteStartElement so the document root identifies the message type.
 */
namespace Cytebex.POC.Common.POCT1Messages
{
	public class POCT1MessageDefinitions
	{
		#region --- BEGIN CONSTANTS ---

		/// <summary>
		/// Because these are const, their values are copied into calling assemblies at build time,
		/// so changing one requires rebuilding those callers too.
		/// </summary>
		public const string ACK_MESSAGE_NAME = "ACK.R01";
		public const string DEVICE_STATUS_MESSAGE_NAME = "DST.R01";
		public const string DIRECTIVE_MESSAGE_NAME = "DTV.R01";
		public const string SET_TIME_MESSAGE_NAME = "DTV.R02";
		public const string END_OF_TOPIC_MESSAGE_NAME = "EOT.R01";
		public const string ESCAPE_MESSAGE_NAME = "ESC.R01";
		public const string EVENT_MESSAGE_NAME = "EVS.R01";
		public const string HELLO_MESSAGE_NAME = "HEL.R01";
		public const string KEEP_ALIVE_MESSAGE_NAME = "KPA.R01";
		public const string OPERATOR_LIST_MESSAGE_NAME = "OPL.R01";
		public const string OPERATOR_UPDATE_MESSAGE_NAME = "OPL.R02";
		public const string PATIENT_LIST_MESSAGE_NAME = "PTL.R01";
		public const string PATIENT_UPDATE_MESSAGE_NAME = "PTL.R02";
		public const string PATIENT_OBSERVATION_MESSAGE_NAME = "OBS.R01";
		public const string QC_OBSERVATION_MESSAGE_NAME = "OBS.R02";
		public const string REQUEST_MESSAGE_NAME = "REQ.R01";
		public const string TERMINATION_MESSAGE_NAME = "END.R01";

		#endregion --- END CONSTANTS ---
	}
}
