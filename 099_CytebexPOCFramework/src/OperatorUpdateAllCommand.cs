/*
 * Command that pairs a Name with an OperatorUpdateDMLDO payload; both start null.
 */
namespace Cytebex.POC.Framework {
    public class OperatorUpdateAllCommand {
        public string Name { get; set; }
        public Cytebex.POC.Framework.DMLMessage.OperatorUpdateDMLDO OperatorUpdateDML { get; set; }

        public OperatorUpdateAllCommand() {
        }
    }
}
