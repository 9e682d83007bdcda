/*
 * A plain command string and a plain data string, sent as a request and reply pair.
 */
namespace Cytebex.POC.Framework {
	public class ConfigurationSetCommandToBeta {
		public string Command { get; set; }
	}

	public class ConfigurationSetCommandToBetaResponse {
		public string Data { get; set; }
	}
}
