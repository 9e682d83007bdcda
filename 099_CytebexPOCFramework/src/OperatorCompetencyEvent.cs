/*
 * An event message that adds no fields beyond EventMessageDO.
 */
namespace Cytebex.POC.Framework {
	public class OperatorCompetencyEvent : EventMessageDO {
	}
}
