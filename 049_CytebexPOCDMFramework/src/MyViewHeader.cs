using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Name, type and owning user of a saved view.
    /// </summary>
    public class MyViewHeader
    {
        public string Name { set; get; }

        public string Type { set; get; }

        public string UserID { set; get; }
    }
}
