/*
 * Holds one operator's identity, method, password, active and expiry dates, permission and notes
 * as a message. The dates are non-nullable, so an unset date reads DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class OperatorDMLDO : BaseISMessageDO
    {
        public String OperatorId { get; set; }

        public String FirstName { get; set; }

        public String MiddleName { get; set; }

        public String LastName { get; set; }

        public String Method { get; set; }

        public String Password { get; set; }

        public DateTime ActiveDate { get; set; }

        public DateTime ExpirationDate { get; set; }

        public String Permission { get; set; }

        public List<String> Notes { get; set; }
    }
}
