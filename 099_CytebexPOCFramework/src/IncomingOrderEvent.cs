/*
 * An empty event whose type alone signals an incoming order.
 */
namespace Cytebex.POC.Framework {
	public class IncomingOrderEvent {
	}
}
