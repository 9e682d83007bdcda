using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
	public class CustomNetTcpBinding : NetTcpBinding
	{
		#region Fields

		internal CommunicatorConfigDO _CustomBndingSettings;

		#endregion

		#region Properties

		public CommunicatorConfigDO CustomBndingSettings
		{
			get { return _CustomBndingSettings; }
			set { _CustomBndingSettings = value; }
		}
		#endregion

		#region Constructor

		public CustomNetTcpBinding() 
		{
			ChangeBindingDefaults();
		}

		public CustomNetTcpBinding(SecurityMode securityMode) : base(securityMode) 
		{
			ChangeBindingDefaults();
		}
		public CustomNetTcpBinding(string configurationName) : base(configurationName) 
		{
			ChangeBindingDefaults();
		}

		public CustomNetTcpBinding(SecurityMode securityMode, bool reliableSessionEnabled) 
			: base(securityMode, reliableSessionEnabled) 
		{
			ChangeBindingDefaults();
		}
		#endregion

		#region Methods
		internal void ChangeBindingDefaults()
		{
			// An infinite receive timeout keeps an idle duplex session from being dropped.
			ReceiveTimeout = System.TimeSpan.MaxValue;
			CloseTimeout = new TimeSpan(0, 1, 0);
			OpenTimeout = new TimeSpan(0, 1, 0);
			SendTimeout = new TimeSpan(0, 1, 0);

			// Message size and string quota are raised to the same value so large strings are not
			// rejected by the reader before the message limit is reached.
			MaxReceivedMessageSize = 640000; // Default is 65536
			ReaderQuotas.MaxStringContentLength = 640000; // Default is 8192
		}

		public override BindingElementCollection CreateBindingElements()
		{
			// No transaction flows over this binding (TransactionFlow stays false). Mono's
			// transaction-flow element would leave a transaction of its own current on every thread
			// that opens a channel, completed once the channel closes, and SqlClient work on that
			// thread would then enlist in it or fail.
			BindingElementCollection elements = base.CreateBindingElements();
			elements.Remove<TransactionFlowBindingElement>();
			return elements;
		}
		#endregion
	}
}
