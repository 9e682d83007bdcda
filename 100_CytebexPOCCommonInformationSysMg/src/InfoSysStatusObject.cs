/*
 * Holds an ID, type and status string, as returned by GetStatus.
 */
namespace Cytebex.POC.Common.InformationSysMgr
{
    public class InfoSysStatusObject
    {
        public string ID { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
    }
}
