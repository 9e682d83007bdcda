/*
 * Row returned by UserDefineDS, where Name holds ready-made HTML and AlertCount holds the count as
 * text.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public class UserDefineDTO
    {
        public String Name { get; set; }
        public String FunctionName { get; set; }
        public String AlertCount { get; set; }
        public List<String> criterias { get; set; }
    }
}
