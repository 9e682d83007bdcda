/*
 * Defines a handler for common filter actions, with an enum of the actions and a map from function
 * type to data object type. Process looks up the data object for a function type and returns a
 * response built from the request. The mapping initializer only sets a flag so that it runs its
 * body once.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.SystemConfigManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DeviceManagement;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class CommonFilterHandler : BaseHandler
    {
        /// <summary>
        /// Actions a filter request can name; the numbers are explicit, so their order is fixed.
        /// </summary>
        enum ActionType
        {
            Save = 0,
            Delete = 1,
            Load = 2,
            ApplyCurrent = 3,
            ApplySaved = 4
        }

        /// <summary>
        /// Maps a function type name to a data object; entries are looked up by exact key in
        /// Process.
        /// </summary>
        private IDictionary<string, BaseDO> _FunctType2DDO = new Dictionary<string, BaseDO>();

        IGlobalMgr globalMgr = CommonObjectFactory
              .CreateObject(ObjectNames.GlobalMgr) as IGlobalMgr;

        /// <summary>
        /// Static flag shared by all handler instances, so the mapping is initialized at most once
        /// per process.
        /// </summary>
        static bool _INITEDMAPPING = false;
        public override ResponseDO Process(RequestDO request)
        {
            string sfuncType = "";

            BaseDO vDDO = _FunctType2DDO[sfuncType];

            ResponseDO result = CreateResponseDO(request);
           
            return result;
        }
        /// <summary>
        /// initialize the map from functionType 2 DDO type
        /// </summary>
        static void _InitDDOTypeMapping()
        {
            // After the first call sets the flag, later calls return at once.
            if (_INITEDMAPPING) return;

            _INITEDMAPPING = true;
        }       
    }
}
