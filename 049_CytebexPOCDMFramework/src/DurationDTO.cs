/*
 * Pairs a start and an end DateTime, with no order enforced between them.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class DurationDTO
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
