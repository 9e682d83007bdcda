/*
 * Caches one control definition record: name, control lot, expiry date, level description and
 * code, and source. The constructor copies every argument into a private field and the properties
 * only read them back. The numeric key is stored as string ID.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedQCFileDefDTO : CachedItemDTO
    {

        private string _fluidName;
        private string _controlSource;

        /// <summary>
        /// Null means no expiry date was supplied.
        /// </summary>
        private DateTime? _ControlExpiredDate;
        private string __CtrlLotNum;

        private string _levelDesc;

        private string _levelCode;

        /// <summary>
        /// Five of the parameters after pkid are strings, so a swapped pair at a call site compiles
        /// unnoticed; controlSource comes last.
        /// </summary>
        public CachedQCFileDefDTO(long pkid, string fluidName, string ctlLotNum, DateTime? controlExpiredDate, string levelDesc,string levelCode, string controlSource)
        {
            // pkid 15 becomes ID "15".
            ID = pkid+"";
            _fluidName = fluidName;
            __CtrlLotNum = ctlLotNum;
            _ControlExpiredDate = controlExpiredDate;
            _levelDesc = levelDesc;
            _levelCode = levelCode;
            _controlSource = controlSource;
        }
        public string FluidName
        {
            get
            {
                return _fluidName;
            }
        }

        public string ControlSource
        {
            get
            {
                return _controlSource;
            }
        }

        //Control expired date
        public DateTime? ControlExpiredDate
        {
            get
            {
                return _ControlExpiredDate;
            }
        }

        public string ControlLotNum
        {
            get
            {
                return __CtrlLotNum;
            }
        }

        //level description
        public string LevelDesc
        {
            get
            {
                return _levelDesc;
            }
        }

        public string LevelCode
        {
            get
            {
                return _levelCode;
            }
        }
    }
}
