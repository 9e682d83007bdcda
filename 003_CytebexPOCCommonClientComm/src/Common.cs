/*
 * Stamps a message passed by reference with the current local time and sets its Version to 1.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
    public static class Common
    {
        public static void SetMsgDefaults(ref MessageDO msgIn)
        {
            msgIn.TimeStamp = DateTime.Now;
            msgIn.Version = 1;
        }

    }
}
