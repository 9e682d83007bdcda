/*
 * Directive data: message ID, command code strings and a time carrying its UTC offset.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DirectivesDTO
    {
        public string MessageID { get; set; }
        public List<string> CommandCodes { get; set; }
        public DateTimeOffset Time { get; set; }
    }
}
