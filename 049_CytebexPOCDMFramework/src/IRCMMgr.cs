/*
 * Declares cartridge lot tracking: lists of RCM cartridge lots with near-due and past-due QC
 * subsets, email notifications, and lot updates. Members in the Old interfaces region work on
 * CartridgeLotDO filtered by cartridge type instead of returning RCMCartridgeLot. Updates can
 * start from a QC test record or from an edited lot.
 */
namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// RCM manager.
	/// </summary>
	public interface IRCMMgr
	{
		void Initialize();
		System.Collections.Generic.List<Cytebex.POC.Framework.RCMCartridgeLot> GetCartridgeLotList(bool rebuild);
		System.Collections.Generic.List<Cytebex.POC.Framework.RCMCartridgeLot> GetCartridgeLotListQCNearDue();
		System.Collections.Generic.List<Cytebex.POC.Framework.RCMCartridgeLot> GetCartridgeLotListQCPastDue();

		void SendEmailNotifications();

		#region Old interfaces
		System.Collections.Generic.List<Cytebex.POC.Framework.CartridgeLotDO> GetCartridgeLotListQCNearDue(Cytebex.POC.Framework.CartridgeTypeDO type);
		System.Collections.Generic.List<Cytebex.POC.Framework.CartridgeLotDO> GetCartridgeLotListQCPastDue(Cytebex.POC.Framework.CartridgeTypeDO type);
		void SendEmailNotification(string subject, Cytebex.POC.Framework.CartridgeTypeDO type, System.Collections.Generic.List<Cytebex.POC.Framework.CartridgeLotDO> lotList);
		#endregion
		//新增方法在updateRCM的时候调用，更新rcmcartridgelot的信息
		Cytebex.POC.Framework.RCMCartridgeLot UpdateCartridgeLot(Cytebex.POC.Framework.TestRecordDO qcRec);
        /// <summary>
        /// Takes the lot plus the updating user's ID, unlike the overload that takes a QC test
        /// record.
        /// </summary>
        Cytebex.POC.Framework.RCMCartridgeLot UpdateCartridgeLot(Cytebex.POC.Framework.CartridgeLotDO cartLot,string userID);
        /// <summary>
        /// Overload scoped to a single device rather than to all lots.
        /// </summary>
        System.Collections.Generic.List<Cytebex.POC.Framework.RCMCartridgeLot> GetCartridgeLotList(Cytebex.POC.Framework.DeviceDO _deviceDO);
    }
}
