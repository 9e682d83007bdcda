using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// STAT Note is a TestAnnotation and used on all devices
    /// </summary>
    public class STATNoteDO : TestAnnotationDO
    {
        /// <summary>
        /// Leaves Type and the flags at their defaults, unlike the two-argument constructor.
        /// </summary>
        public STATNoteDO()
        {
        }

        /// <summary>
        /// Every annotation created here is marked as coming from the device, chartable and not
        /// flagged for review.
        /// </summary>
        public STATNoteDO(string name, string value)
        {
            this.Name = name;
            this.Value = value;
            this.Type = "STATNote";
            this.FromDevice = true;
            this.Chartable = true;
            this.FlagForReview = false;
        }

        /// <summary>
        /// Shows how to build a STAT note; the list it builds is never stored anywhere.
        /// </summary>
        public static void SampleCode()
        {
            //how to use the STATNote
            List<TestAnnotationDO> testAnnotations = new List<TestAnnotationDO>();
            STATNoteDO statNote = new STATNoteDO("Vent", "Facial Mask");
            testAnnotations.Add(statNote);
            //And add the list on the TestRecord .TestAnnotations
        }
    }
}
