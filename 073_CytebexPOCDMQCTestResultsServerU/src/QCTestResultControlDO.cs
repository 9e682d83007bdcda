/*
 * Serializable subtype of UIControlDO that adds no members of its own.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    [Serializable]
    public class QCTestResultControlDO : UIControlDO
    {
    }
}
