/*
 * Lists operator role names as string constants; KEY OPERATOR and TRUSTED USER contain a space, so
 * comparisons must use that exact spelling.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class OperatorRoleType
    {
        public const String USER = "USER";
        public const String SUPERVISOR = "SUPERVISOR";
        public const String KEYOPERATOR = "KEY OPERATOR";
        public const String TRAINING = "TRAINING";
        public const String TRUSTEDUSER = "TRUSTED USER";
        public const String SERVICE = "SERVICE";
    }
}
