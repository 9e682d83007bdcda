/*
 * Wraps a payload object as an event message: the constructor names it after the payload's runtime
 * type and stores the payload's XML text in UserData.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework {
	[KnownType( typeof( ErrorMessageDO ) )]
	[KnownType( typeof( LockoutStatusMessageEvent ) )]
	[KnownType( typeof( CBCResultDO ) )]
	[KnownType( typeof( CBCProgressDO ) )]
	public class EventMessageDO : MessageDO {

		#region Public properties
		/// <summary>
		/// Lower-case userDataList is a separate property from the inherited UserDataList.
		/// </summary>
		public List<MessageParameterDO> userDataList { get; set; }
		#endregion Public properties

		#region ctors

		public EventMessageDO() {
		}

		/// <summary>
		/// Calls GetType first, so a null cmdObject throws NullReferenceException.
		/// </summary>
		public EventMessageDO( object cmdObject ) {
			Name = cmdObject.GetType().Name;
			UserData = Cytebex.POC.Framework.CommonXmlSerializer.SerializeToString( cmdObject );
		}
		#endregion ctors

	} // EventMessageDO
}
