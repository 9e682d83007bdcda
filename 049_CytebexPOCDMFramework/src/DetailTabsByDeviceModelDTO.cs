using System.Collections.Generic;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Test Record Details tabs of a device model.
	/// </summary>
	public class DetailTabsByDeviceModelDTO
	{
		/// <summary>
		/// Device model type.
		/// </summary>
		public string DeviceModelType { get; set; }
		/// <summary>
		/// Detail tabs.
		/// </summary>
		public List<TestRecordDetailTabDTO> DetailTabs { get; set; }
	}
}
