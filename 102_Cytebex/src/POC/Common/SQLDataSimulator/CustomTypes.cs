/*
 * Defines small data types for the SQL data simulator: cartridge type and lot keys, cumulative
 * category weights, and a device whose model is picked by name from its inherited model list.
 */
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    class TestREcordContainer
    {
    }

    public class CartridgeInfo
    {
        public long CartridgeTypePKID { get; set; }
        public long CartridgeLotPKID { get; set; }
    }

    public class CategoryWeight
    {
        /// <summary>
        /// 0.8
        /// </summary>
        public static double PatientWeight { get { return _Patient; } }


        /// <summary>
        /// 0.8 + 0.2
        /// </summary>
        public static double IStat { get { return PatientWeight + _IStat; } }

        private static double _Patient = 0.8;
        private static double _IStat = 0.2;
    }

    public class BDDevice : DeviceSim
    {
        public override DeviceModelDO GetModel()
        {
            // First throws if no model is named "IVIS-Hem".
            return _Models.Where(c => c.Name == "IVIS-Hem").First();
        }
    }
}
