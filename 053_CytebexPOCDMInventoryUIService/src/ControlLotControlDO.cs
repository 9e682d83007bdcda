/*
 * Declares a serializable control-lot type that adds no members to UIControlDO, so it carries only
 * what the base class defines.
 */
using System;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.CannedComments;

using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace Cytebex.POC.DM.InventoryUIService
{
    [Serializable]
    public class ControlLotControlDO : UIControlDO
    {

    }

}
