/*
 * Returns the operator home locations as options for a selection control, optionally topped by a
 * value the client has just added. Each stored location becomes a DTO with its id, a display
 * description and selected set to false. The added option, if any, comes first and is selected.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Framework = Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorLocationHandler : BaseHandler
    {
        /// <summary>
        /// Shape of one option sent back; selected marks the entry the control should pick.
        /// </summary>
        public class OperatorLocationDTO
        {
            public long ID { get; set; }
            public string Description { get; set; }
            public bool selected { get; set; }
        }
        public override ResponseDO Process(RequestDO request)
        {
            string newlyAddedOption = null;
            var param = request.Parameters.Where(p => p.Name == OperatorConstant.Param_AddedOption).FirstOrDefault();
            if (param != null)
            {
                newlyAddedOption = param.Value;
            }
            var response = CreateResponseDO(request);
            var operatorMgr = new OperatorMgr();
            var locations = operatorMgr.LoadAllOperatorHomeLocations();
            var locationDtos = new List<OperatorLocationDTO>();
            // A missing or empty AddedOption parameter adds nothing, and then no entry is
            // selected.
            if(!string.IsNullOrEmpty(newlyAddedOption))
            {
                var locationDto = new OperatorLocationDTO();
                // The added entry gets the fixed ID 1 rather than an id from storage.
                locationDto.ID = 1L;
                locationDto.Description = newlyAddedOption;
                locationDto.selected = true;
                locationDtos.Add(locationDto);
            }
            foreach (Cytebex.POC.Framework.LocationDO location in locations)
            {
                OperatorLocationDTO locationDto = new OperatorLocationDTO();
                locationDto.ID = location.ID;
                locationDto.selected = false;
                locationDto.Description = CommonLabelConstants.OutputLocationDisplay(location.Name);
                locationDtos.Add(locationDto);
            }
            // Sent as an array in build order: the added option first, then the locations in the
            // order the manager returned them.
            response.Data = locationDtos.ToArray();
            return response;
        }
    }
}
