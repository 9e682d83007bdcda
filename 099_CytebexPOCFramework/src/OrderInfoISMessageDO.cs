using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents a message object holding an order for a patient an operator.
    /// </summary>
    public class OrderInfoISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OrderInfoISMessageDO()
        {
            // Order and Patient start as empty objects, so callers can set fields on them without
            // a null check.
            Order = new OrderDO();
            Patient = new PatientDO();            
        }
        
        /// <summary>
        /// Order object
        /// </summary>
        public OrderDO Order { get; set; }
        /// <summary>
        /// POatient object
        /// </summary>
        public PatientDO Patient { get; set; }

    }


    /// <summary>
    /// Represents a message object holding a list of orders for a patient an operator.
    /// </summary>
    public class OrderInfoListISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OrderInfoListISMessageDO()
        {
            // Starts empty so that a message with no orders serializes as an empty list rather
            // than null.
            OrderInfoList = new List<OrderInfoISMessageDO>();
        }

        /// <summary>
        /// A list of order objects
        /// </summary>
        public List<OrderInfoISMessageDO> OrderInfoList { get; set; }
    }
}
