/*
 * Message object that adds a connection action to the base message fields.
 */
namespace Cytebex.POC.Framework
{
    using System;
    public class PauseResumeISMessageDO : BaseISMessageDO
    {
        public PauseResumeISMessageDO()
        {
        }

        public ConnectionAction Action { get; set; }
    }
}
