/*
 * Holds the root jsTree node and a flat list of label and id pairs; GetTitlesJson fills TitleList
 * with one entry per location, using the SequenceNum string as the id.
 */
using System.Collections.Generic;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationMainDTO
    {
        public JsTreeNode TreeNode { get; set; }
        //to store list of titles
        public List<TitleListDTO> TitleList { get; set; } 
    }
    //to store the id and label values
    public class TitleListDTO
    {
        public string label { get; set; }
        public string id { get; set; }

    }
}
