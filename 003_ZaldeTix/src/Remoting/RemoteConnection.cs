/*
 * A client-side component that reaches a remote data service over .NET Remoting. It forwards
 * GetData, SaveData and GetError to a data provider obtained from that service. The endpoint
 * properties rebuild the target URL through ComputeURI and drop the cached service and provider
 * proxies, so the next GetRemoteProvider call fetches fresh ones. The client channel named by
 * ChannelName is registered once per process and shared: instances using the same name are counted
 * in a static table, and the channel is unregistered when the last of them releases it. A
 * RemoteClientSponsor registered when the provider is obtained keeps the remote provider's lease
 * alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.Security.Authentication;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Lifetime;
using ZaldeTix;
using ZaldeTix.Common;
using ZaldeTix.Provider;

namespace ZaldeTix.Remoting
{
	[ToolboxItem(true)]
	[Designer(typeof(ZaldeTix.Design.RemoteConnectDesigner))]
	[DesignerCategory("Component")]
	[ToolboxBitmap(typeof(ZaldeTix.Remoting.RemoteConnection), "ZaldeTix.Remoting.RemoteConnection.bmp")]
	public sealed class RemoteConnection : Component, ISupportInitialize, IDataProvider
	{
		#region Fields
		private ChannelType			 m_channelType;
		private FormatterType		 m_formatterType;
		private string              m_channelName		= "";
		private IChannel             m_channel			= null;
		private string				 m_uri				= "http://localhost:8000/RemoteServer";
		private string				 m_host				= "localhost";
		private string				 m_remoteName		= "RemoteServer";
		private int					 m_port				= 8000;
		/// <summary>
		/// The remote service proxy. It stays null until GetRemoteService runs, and is cleared
		/// again whenever an endpoint property changes.
		/// </summary>
		private IDataService		 m_remoteService	= null;
		private IDataProvider		 m_remoteProvider	= null;
		/// <summary>
		/// The sponsor registered on m_lease for the current provider; the finalizer unregisters
		/// it.
		/// </summary>
		private RemoteClientSponsor  m_clientSponsor	= null;
		private ILease				 m_lease			= null;
		private string[]			 m_clientProperties	= null;
		private string				 m_providerType		= "";
		/// <summary>
		/// Counts live instances per channel name across all instances, guarded by locking the
		/// dictionary itself. Keys compare without case, matching the case-insensitive check in the
		/// ChannelName setter.
		/// </summary>
		private static readonly Dictionary<string, int> s_channelUsers = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// The name under which this instance is counted in s_channelUsers, or null when it is not
		/// counted.
		/// </summary>
		private string				 m_channelUse		= null;
		#endregion
		/// <include file="DocIDEVCLDoc.xml" path="Component/Constructor[@name='RemoteConnection()']/*"/>
		public RemoteConnection()
		{
			CreateRemoteChannel();
		}

		/// <include file="DocIDEVCLDoc.xml" path="Component/Finalize/*"/>
		~RemoteConnection()
		{
			// Runs on the finalizer thread. It drops the sponsor from the provider's lease, then
			// removes the channel only if this instance was its last counted user.
			if (m_lease != null && m_clientSponsor != null)
				m_lease.Unregister(m_clientSponsor);
			if (ReleaseChannelUse())
				RemoveRemoteChannel();
		}
		/// <include file="DocIDEVCLDoc.xml" path="Component[@name='BeginInit']/*"/>
		public void BeginInit()
		{
		}
		/// <include file="DocIDEVCLDoc.xml" path="Component[@name='EndInit']/*"/>
		public void EndInit()
		{
			if (this.Site != null)
			{
				IContainer Cont = Site.Container;
			}
			// Properties set during initialization may differ from those the constructor used, so
			// the channel is looked up again and the URL recomputed.
			CreateRemoteChannel();
			ComputeURI();
		}
		#region Properties
		[LocalizableDescription("RemoteConnection.ChannelType")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizableCategory("Server")]
		public ChannelType ChannelType
		{
			get{return m_channelType;}
			set
			{
				//if the Channel changes, we have to force teardown of the Service and Provider objects
				if (value != m_channelType)
				{
					m_remoteService = null;
					m_remoteProvider = null;
				}

				m_channelType = value;
				ComputeURI();
				// The formatter follows the channel type: SOAP for HTTP and binary for anything
				// else. CreateRemoteChannel reads it whenever it has to create a channel.
				if (m_channelType == ChannelType.Http)
					m_formatterType = FormatterType.Soap;
				else
					m_formatterType = FormatterType.Binary;
			}
		}
		[LocalizableCategory("Server")]
		[LocalizableDescription("RemoteConnection.Host")]
		[RefreshProperties(RefreshProperties.All)]
		public string Host
		{
			get{return m_host;}
			set
			{
				//if the Channel changes, we have to force teardown of the Service and Provider objects
				if (String.Compare(value, m_host, true) != 0)
				{
					m_remoteService = null;
					m_remoteProvider = null;
				}

				m_host = value;
				ComputeURI();
			}
		}
		[RefreshProperties(RefreshProperties.All)]
		[LocalizableCategory("Server")]
		[LocalizableDescription("RemoteConnection.URI")]
		public string URI
		{
			// Holds only the object name on the server; URL holds the full address built from it.
			get{return m_remoteName;}
			set
			{
				//if the Channel changes, we have to force teardown of the Service and Provider objects
				if (String.Compare(value, m_remoteName, true) != 0)
				{
					m_remoteService = null;
					m_remoteProvider = null;
				}

				m_remoteName = value;
				ComputeURI();
			}
		}
		[RefreshProperties(RefreshProperties.All)]
		[ReadOnly(true)]
		[Browsable(false)]
		public string ChannelName
		{
			get{return m_channelName;}
			set
			{
				//if the name changes, we have to force a Channel teardown
				if (String.Compare(value, m_channelName, true) != 0)
				{
					// The old name is released first, and its channel is unregistered only if no
					// other instance still counts it. The new name is then looked up or created,
					// and counted.
					if (ReleaseChannelUse())
						RemoveRemoteChannel();
					m_channelName = value;
					CreateRemoteChannel();
				}

				m_channelName = value;
			}
		}

		[LocalizableCategory("Server")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizableDescription("RemoteConnection.Port")]
		public int Port
		{
			get{return m_port;}
			set
			{
				//if the Channel changes, we have to force teardown of the Service and Provider objects
				if (value != m_port)
				{
					m_remoteService = null;
					m_remoteProvider = null;
				}

				m_port = value;
				ComputeURI();
			}
		}
		[LocalizableCategory("Server")]
		[ReadOnly(true)]
		[LocalizableDescription("RemoteConnection.URL")]
		public string URL
		{
			get {return m_uri;}
			set {m_uri = value;}
		}
		[RefreshProperties(RefreshProperties.All)]
		[LocalizableDescription("RemoteConnection.ProviderType")]
		[Editor(typeof(ZaldeTix.Design.ProviderListEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizableCategory("Data")]
		public string ProviderType
		{
			get{return m_providerType;}
			set
			{
				if (String.Compare(value, m_providerType, true) != 0)
					m_remoteProvider = null;

				m_providerType = value;
			}
		}
		[Browsable(false)]
		public string[] ClientProperties
		{
			get{return m_clientProperties;}
			set{m_clientProperties = value;}
		}
		[Browsable(false)]
		public DataProviderCollection Providers
		{
			get
			{
				// Before a provider has been obtained, the getter returns null and the setter does
				// nothing.
				if (m_remoteProvider != null)
					return m_remoteProvider.Providers;
				return null;
			}
			set
			{
				if (m_remoteProvider != null)
					m_remoteProvider.Providers = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds a channel with binary formatter sinks; ChannelType decides whether it is an
		/// HttpChannel or a TcpChannel. Port 0 lets the channel pick a free port for calls coming
		/// back from the server. TypeFilterLevel.Full is set both on the server sink provider and
		/// in the channel properties.
		/// </summary>
		internal IChannel GetTcpChannel()
		{
			IChannel chnl = null;
			BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
			serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
			// Create a client provider.  The client inherits the values from the object specified in
			// ServerProvider, so we only have to pay attention to chanels we need to control from the
			// client end.  For example, we must provide a value of 0 for the port.
			BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
			
			// Create the channel dictionary and fill with values
			// Note that the singleton object creates the channel upon execution of the GetObject method.
			IDictionary ChannelDictionary = new Hashtable();
			ChannelDictionary["name"] = m_channelName;
			ChannelDictionary["port"] = 0;
			ChannelDictionary["typeFilterLevel"] = TypeFilterLevel.Full;

			if (this.ChannelType == ChannelType.Http)
			{
				//Use the HTTP Channel
				chnl = new HttpChannel(ChannelDictionary, clientProvider, serverProvider);
				ChannelServices.RegisterChannel(chnl);
			}
			else
			{
				//Use the TCP Channel
				chnl = new TcpChannel(ChannelDictionary, clientProvider, serverProvider);
				ChannelServices.RegisterChannel(chnl);
			}
			return chnl; 
		}

		/// <summary>
		/// Same as GetTcpChannel, except that the client and server sinks use the SOAP formatter.
		/// </summary>
		internal IChannel GetSoapChannel()
		{
			IChannel chnl = null;
			SoapServerFormatterSinkProvider serverProvider = new SoapServerFormatterSinkProvider();
			serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
			// Create a client provider.  The client inherits the values from the object specified in
			// ServerProvider, so we only have to pay attention to chanels we need to control from the
			// client end.  For example, we must provide a value of 0 for the port.
			SoapClientFormatterSinkProvider clientProvider = new SoapClientFormatterSinkProvider();
			
			// Create the channel dictionary and fill with values
			// Note that the singleton object creates the channel upon execution of the GetObject method.
			IDictionary ChannelDictionary = new Hashtable();
			ChannelDictionary["name"] = m_channelName;
			ChannelDictionary["port"] = 0;
			ChannelDictionary["typeFilterLevel"] = TypeFilterLevel.Full;

			if (this.ChannelType == ChannelType.Http)
			{
				//Use the HTTP Channel
				chnl = new HttpChannel(ChannelDictionary, clientProvider, serverProvider);
				ChannelServices.RegisterChannel(chnl);
			}
			else
			{
				//Use the TCP Channel
				chnl = new TcpChannel(ChannelDictionary, clientProvider, serverProvider);
				ChannelServices.RegisterChannel(chnl);
			}
			return chnl;
		}

		internal void CreateRemoteChannel()
		{
			//find an existing channel
			m_channel = ChannelServices.GetChannel(m_channelName);
			// Registering a second channel under a name already in use throws, so an existing
			// channel with this name is reused instead of created.
			if (m_channel == null)
			{
				if (m_formatterType == FormatterType.Soap)
					m_channel = GetSoapChannel();
				else
					m_channel = GetTcpChannel();
			}
			TrackChannelUse();
		}

		private void TrackChannelUse()
		{
			lock (s_channelUsers)
			{
				// EndInit creates the channel again under the same name; it is counted once.
				if (m_channelUse != null)
					return;
				int count;
				s_channelUsers.TryGetValue(m_channelName, out count);
				s_channelUsers[m_channelName] = count + 1;
				m_channelUse = m_channelName;
			}
		}

		/// <summary>
		/// Returns true when the channel may be removed. With two instances on one name the count
		/// is 2: the first release leaves 1 and returns false, and the second removes the entry and
		/// returns true. An instance that is not counted also returns true.
		/// </summary>
		private bool ReleaseChannelUse()
		{
			lock (s_channelUsers)
			{
				if (m_channelUse == null)
					return true;
				int count;
				s_channelUsers.TryGetValue(m_channelUse, out count);
				count--;
				if (count > 0)
					s_channelUsers[m_channelUse] = count;
				else
					s_channelUsers.Remove(m_channelUse);
				m_channelUse = null;
				return count <= 0;
			}
		}

		internal void RemoveRemoteChannel()
		{
			//find an existing channel
			m_channel = ChannelServices.GetChannel(m_channelName);
			if (m_channel != null)
			{
				// Deregister the channel first.
				ChannelServices.UnregisterChannel(m_channel);
				m_channel = null;
			}
		}

		/// <summary>
		/// Joins the ChannelType enum name, "://", the host, a colon, the port, a slash and the
		/// object name. The enum name is used as written, so an Http channel yields the scheme text
		/// "Http".
		/// </summary>
		internal void ComputeURI()
		{
			string TempURL;

			TempURL = this.ChannelType.ToString() + "://" + m_host + ":" + m_port.ToString() + "/" + URI;
			m_uri = TempURL;
		}

		internal void GetRemoteService()
		{
			try
			{
				if (m_remoteService == null)
				{
					// Activator.GetObject only builds a proxy for the URL; the server is first
					// contacted when a method is called on it. The provider is cleared because it
					// came from the previous service.
					m_remoteService = (IDataService)Activator.GetObject(typeof(IDataService), m_uri);
					m_remoteProvider = null;
				}
			}
			catch (Exception InternalException)
			{
				m_remoteService = null;
				throw InternalException;
			}
		}

		internal void GetRemoteProvider()
		{
			string tempType = this.ProviderType;
			// A ProviderType that is empty or holds only spaces is rejected before any remote
			// call.
			if (tempType.Trim(' ').Length == 0)
				throw new BdpException(BdpResources.GetString("RemoteConnection.ProviderTypeEmpty"));
			try
			{
				GetRemoteService();
				if (m_remoteService != null && m_remoteProvider == null)
				{
					// Every newly obtained provider gets its lease and a new sponsor, so the
					// server can renew the object's lifetime through this client.
					m_remoteProvider = m_remoteService.GetDataProvider(this.ProviderType); 
					m_lease = (ILease)RemotingServices.GetLifetimeService((MarshalByRefObject)m_remoteProvider);
					m_clientSponsor = new RemoteClientSponsor();
					m_lease.Register(m_clientSponsor);
				}
			}
			catch(Exception InternalException) 
			{ 
				throw InternalException;
			}
		}

		/// <include file="DocIDEVCLDoc.xml" path="Component/Method[@name='GetProviders()']/*"/>
		public string[] GetProviders()
		{
			try
			{
				GetRemoteService();
				// ClientProperties is sent to the service before every provider listing.
				m_remoteService.ClientProperties = m_clientProperties;
				return (string[])m_remoteService.GetProviderList();
			}
			catch(Exception InternalException) { throw InternalException; }
		}
		public IDataProvider GetRemoteObject()
		{
			if (m_remoteProvider != null)
				return m_remoteProvider;
			GetRemoteProvider();
			return m_remoteProvider;
		}
		public DataSet GetData()
		{
			DataSet MyDataSet = null;
			try
			{
				GetRemoteProvider();
				MyDataSet = m_remoteProvider.GetData();
			}
			catch(Exception InternalException) 
			{
				// Unlike the other calls, failures here are shown in a message box, and the method
				// returns null instead of throwing.
				System.Windows.Forms.MessageBox.Show(InternalException.Message, BdpResources.GetString("RemoteConnection.ErrorCaption"));
			}
			return MyDataSet;
		}
		public int SaveData(System.Data.DataSet ds)
		{
			try
			{
				// Does nothing until a provider has been obtained, for example by GetData. Returns
				// 0 whenever no exception occurs.
				if (m_remoteProvider != null)
					m_remoteProvider.SaveData(ds); 
			}
			catch(Exception InternalException) { throw InternalException;}
			return 0; //zero = success
		}
		public DataSet GetError()
		{
			if (m_remoteProvider != null)
				return m_remoteProvider.GetError();
			return null;
		}
		#endregion
	}
}
