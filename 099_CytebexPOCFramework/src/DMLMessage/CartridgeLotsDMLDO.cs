/*
 * Message object that carries a list of cartridge lots.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class CartridgeLotsDMLDO : BaseISMessageDO
    {
        public List<RCMCartridgeLot> CartridgeLotList {
            get {
                return _cartridgeLotList;
            }
            set {
                _cartridgeLotList = value;
            }
        }

        /// <summary>
        /// The list starts empty, but the setter stores whatever is passed, including null.
        /// </summary>
        private List<RCMCartridgeLot> _cartridgeLotList = new List<RCMCartridgeLot>();
    }
}
