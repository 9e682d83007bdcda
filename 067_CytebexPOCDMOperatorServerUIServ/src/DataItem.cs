/*
 * Plain data holder for one selectable list entry: an id, a name, a control name, a list of
 * operatorCertDTO entries and a selected flag.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class DataItem
    {
        
        /// <summary>
        /// Starts false, so a new item is unselected until the setter runs, while collection stays
        /// null until it is assigned.
        /// </summary>
        private bool _selected = false;

        public string controlName
        {
            get;
            set;
        }

        public long id
        {
            get;
            set;
        }

        public string name {
            get;
            set;
        }

        
        public List<operatorCertDTO> collection
        {
            get;
            set;
        }

        public bool selected
        {
            get { return _selected; }
            set { _selected = value ; }
        }
    }
}
