using System;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ExceptionManagement
{
    /// <summary>
    /// Base class for service manager, data accessor layer, Connectivity behavoir and so on
    /// </summary>
    public class DMExceptionHandler : CommonExceptionHandler
    {
        public DMExceptionHandler() : base()
        {

        }

        /// <summary>
        /// Dispaly which main system process the exception
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="extraInfo"></param>
        /// <param name="errorKey"></param>
        public override void Handle(Exception exp, ExtraExceptionErrorInfo extraInfo, string errorKey)
        {
            // Adds no handling of its own; everything is passed to the shared base handler
            // unchanged.
            base.Handle(exp, extraInfo, errorKey);
        }

        /// <summary>
        /// Returns null, not an empty array, so any caller of this override must check for null.
        /// </summary>
        protected override ExceptionMsgDef[] GetTemplateDef()
        {
            return null;
        }
    }
}
