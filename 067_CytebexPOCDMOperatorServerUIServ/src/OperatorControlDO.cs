/*
 * Serializable subclass of UIControlDO that adds no members of its own.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    [Serializable]
    public class OperatorControlDO : UIControlDO
    {
    }
}
