/*
 * Holds one patient's demographics as a message. Weight and height are floats, each with a
 * separate unit string. Unset numbers read zero and an unset birth date reads DateTime.MinValue.
 */
using System;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class PatientDMLDO : BaseISMessageDO
    {
        public String PatientId { get; set; }

        public String Location { get; set; }

        public String FirstName { get; set; }

        public String MiddleName { get; set; }

        public String LastName { get; set; }

        public DateTime BirthDate { get; set; }

        public float Weight { get; set; }

        public String Gender { get; set; }

        public String WeightUnit { get; set; }

        public float Height { get; set; }

        public String HeightUnit { get; set; }
    }
}
