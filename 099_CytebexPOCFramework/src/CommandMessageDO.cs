/*
 * Builds a command message, either empty or from any object. From an object it takes the object's
 * runtime type name as Name and its XML serialization as UserData; Receiver and Parameters are
 * left for the caller.
 */
using System; 
using System.Collections.Generic; 

namespace Cytebex.POC.Framework
{ 
    public class CommandMessageDO : MessageDO {

        public CommandMessageDO() 
        {
        }


        public CommandMessageDO(Object cmdObject)
        {
            Name = cmdObject.GetType().Name;
            UserData = CommonXmlSerializer.SerializeToString(cmdObject);
        }

        public String Receiver { get; set; }

        public List<MessageParameterDO> Parameters { get; set; }
        
    }
}
