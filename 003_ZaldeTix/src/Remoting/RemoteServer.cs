/*
 * Hosts a DataSync over .NET Remoting so that remote clients can list provider names and obtain
 * copies of the data provider. Start registers an HTTP or TCP channel on Port with a SOAP or
 * binary formatter. It then creates an inner RemoteServer holding a clone of the DataSync and the
 * current request handlers, and marshals that inner object under URI. Remote calls reach the inner
 * object's GetProviderList and GetDataProvider, which raise their client-request events and return
 * the names or a fresh DataSync clone. Stop raises OnStop, disconnects the inner object and
 * unregisters the channel. The supporting types log remoting activity to the event log, sponsor
 * leases and ping a sponsor from a separate thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Services;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Drawing;

using ZaldeTix.Common;
using ZaldeTix.Design;
using ZaldeTix.Provider;

namespace ZaldeTix.Remoting  
{
	/// <summary>
	/// Hosts a DataSync for remote clients.
	/// </summary>
    [ToolboxBitmap(typeof(RemoteServer), "ZaldeTix.Remoting.RemoteServer.bmp")]
    [ToolboxItem(true)]
    [DesignerCategory("Component")]
    [Designer(typeof(ZaldeTix.Design.RemoteServerDesigner), typeof(System.ComponentModel.Design.IDesigner))]

	public class RemoteServer : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize, IDataService
	{
		// Private Properties
		private IChannel		chan;
		/// <summary>
		/// Default listening port. Both channel registration paths pass it as the port channel
		/// property.
		/// </summary>
		private int				port = 8000;
		/// <summary>
		/// The ChannelType setter keeps this in step with the channel. RegisterChannel chooses the
		/// sink provider from this value.
		/// </summary>
		private FormatterType	formatter;
		private ChannelType		type;			// TCP or HTTP
		private DataSync			dataSync = null;
		private RemotingTracker		tracker = null;					// Remote Server Tracker
		private ITrackingHandler	hTracker = null;				// If User Assigned
		/// <summary>
		/// The object Start actually marshals. Clients therefore reach a separate instance that
		/// holds its own DataSync clone.
		/// </summary>
		private RemoteServer myServ = null;							// Holds the inner server to be 
		/// <summary>
		/// True between a successful Start and the next Stop. It makes a second Start or Stop do
		/// nothing.
		/// </summary>
		private bool			start = false; 
		private bool			auto = false;					// Auto Start
		private bool			tracing = false;				// Support Tracing
		/// <summary>
		/// Used both as the object URI passed to RemotingServices.Marshal and as the channel name.
		/// </summary>
		private string			uri = "";						// URI For server to be contacted
		private string[]		clientProperties = null;

		// ArrayList Holding the User Provider Types
		private ArrayList		UserProviders = new ArrayList();		

		// Event Members
		private ConnectEventHandler	CrossConnectionEvent;
		/// <summary>
		/// Backing delegates for the public events. OnGetProviderList adds to CrossConnectionEvent,
		/// and OnGetDataProvider adds to LocalConnectionEvent.
		/// </summary>
		private ConnectEventHandler	LocalConnectionEvent;
		private EventHandler				StartServerEvent;
		private EventHandler				StopServerEvent;		

		
		/// <summary>
		/// Every instance starts with the DataSync type name in its provider list, including the
		/// inner object that Start creates.
		/// </summary>
		public RemoteServer()
		{
			// Register Predefined Data Providers
			this.UserProviders.Add("ZaldeTix.Provider.DataSync");
		}

		~RemoteServer()
		{
			// The finalizer stops a running server, then unregisters any channel still held.
			this.Stop();
			UnRegisterChannel();
		}

		#region Properties

		
		/// <summary>
		/// Gets or Sets the DataSync Property
		/// </summary>
		/// 

		[LocalizableCategory("Data"), LocalizableDescription("RemoteServer.DataSync"), RefreshProperties(RefreshProperties.All)]
		public DataSync DataSync
		{
			get { return this.dataSync; }
			// Assigning DataSync after Start does not affect the running server, whose inner
			// object holds a clone taken at Start.
			set { this.dataSync = value; }
		}

		/// <summary>
		/// Gets or Sets the Port Property
		/// </summary>
		[LocalizableCategory("Server"), LocalizableDescription("RemoteServer.Port"), RefreshProperties(RefreshProperties.All)]public int Port
		{
			get { return this.port; }
			set { this.port = value; }
		}	

		/// <summary> 
		/// Gets or Sets the AutoStart Property
		/// </summary>
		[LocalizableCategory("Server"), LocalizableDescription("RemoteServer.AutoStart"), RefreshProperties(RefreshProperties.All)]public bool AutoStart
		{
			get { return this.auto; }
			set { this.auto = value; }
		}
		
		
		[LocalizableCategory("Server"), LocalizableDescription("RemoteServer.Tracing"), RefreshProperties(RefreshProperties.All)]public bool Tracing
		{
			get { return this.tracing; }
			set 
			{
				// Runs before tracing is updated, so ChangeTrackingTypes can compare the old
				// setting with the new one.
				ChangeTrackingTypes(value);
				tracing = value;
			}
		}

		/// <summary>
		/// Gets whether or not the Remote Server has been started
		/// </summary>
		[LocalizableCategory("Server"), RefreshProperties(RefreshProperties.All), Browsable(false)]public bool Started
		{
			get { return start; }
		}	
		
		
		/// <summary> 
		/// Gets or Sets the type of Channel to listen on
		/// </summary>
		[LocalizableCategory("Server"), LocalizableDescription("RemoteServer.ChannelType"), RefreshProperties(RefreshProperties.All)]public ChannelType ChannelType
		{
			get { return this.type; }
			set 
			{ 
				type = value;
				if(type == ChannelType.Http)
				{
					formatter = FormatterType.Soap;
				}
				else
				{
					formatter = FormatterType.Binary;
				}
			}
		}

		/// <summary>
		/// Gets or Sets teh type of Formatter used
		/// </summary>
		[LocalizableCategory("Server"), LocalizableDescription("RemoteServer.Formatter"), ReadOnly(true), RefreshProperties(RefreshProperties.All)]
		public FormatterType Formatter
		{
			get { return formatter; }
			set { formatter = value; }
		}
		
		/// <summary>
		/// Gets or Sets the URI to Listen on
		/// </summary>
		[LocalizableCategory("Server"), LocalizableDescription("RemoteServer.URI"), RefreshProperties(RefreshProperties.All)]public string URI
		{
			get { return this.uri; }
			set { this.uri = value; }
		}

		
		/// <summary> 
		/// Assign a Tracking Handler
		/// </summary>
		[Browsable(false), RefreshProperties(RefreshProperties.All)]
		public ITrackingHandler TrackingHandler
		{
			get { return this.hTracker; }
			// When set, ChangeTrackingTypes registers this handler instead of the built-in
			// RemotingTracker.
			set { this.hTracker = value; }
		}

		/// <summary> 
		/// Gets or Sets Client Properties on Cross Connections
		/// </summary>
		[Browsable(false)]
		public string[] ClientProperties
		{
			get { return this.clientProperties ; }
			set { this.clientProperties = value ; }
		}
		#endregion

		#region Methods

		/// <summary>
		///		Override Initialize for Async Components
		/// </summary>
		public void BeginInit()
		{ 
			this.start = false;
		}

		/// <summary>
		/// Starts the server at runtime when AutoStart is set.
		/// </summary>
		public void EndInit()
		{ 
			// Bool Here is if the server is dynamic or static
			bool flag = ((this.Site != null) && (this.Site.Container != null));
			// Starts only when AutoStart is set and the component has no site container, as at run
			// time outside a designer. Start also sets start on success.
			if(!flag && this.auto && !this.start)
			{
				Start();
				start = true;
			}
		}

		public override object InitializeLifetimeService()
		{
			// A null lease keeps the marshaled inner server alive for as long as it stays
			// registered, instead of letting it expire.
			return null;
		}

		public string[] GetProviderList()
		{
			// OnGetProviderList handlers run before the list is returned. On the inner object
			// these are the handlers copied in at Start.
			OnProviderList( new ConnectionEventArgs(this.ClientProperties ) );
			return GetProviders();
		}

		public IDataProvider GetDataProvider(string ProviderType)
		{
			// The name must resolve with Type.GetType, so a type outside the calling assembly and
			// mscorlib needs an assembly-qualified name, as AddProvider stores. Any resolvable
			// name gives the same result: a clone of the configured DataSync, or null when none is
			// set.
			Type type = Type.GetType(ProviderType);
			if(type != null)
			{
				this.OnProvider( new ConnectionEventArgs(this.ClientProperties));
				if(dataSync != null)
				{
					// Each call returns a new clone, so separate requests do not share one
					// provider instance.
					IDataProvider serv = (DataSync)((ICloneable)this.dataSync).Clone();
					return serv;
				}
				return null;
			}
			// An unresolved name throws, with the name formatted into the resource message.
			throw new BdpException(string.Format(BdpResources.GetString("RemoteSever.ProviderTypeNotFound"), ProviderType));
		}

		// Operations

		/// <summary>
		/// Stops the Remote Server 
		/// </summary>
		public void Stop()
		{
			// Does nothing unless Start completed. OnStop handlers run before the inner object is
			// disconnected and the channel is unregistered.
			if(start)
			{
				// Call the Stop Server Event
				this.StopServer(EventArgs.Empty);
				UnRegisterMarshaledServer();
				UnRegisterChannel();				
				start = false;
			}		
		}
		
		/// <summary> 
		/// Starts the Remote Server for connection. 
		/// </summary>
		public void Start()
		{
			if(start)
			{
				return;
			}
			// Checked before the try, so a missing DataSync throws its own message rather than the
			// wrapped InitFailed text.
			if(this.dataSync == null)
			{
				throw new System.Exception(BdpResources.GetString("RemoteServer.DataSyncNotSet"));
			}
			try
			{
				// OnStart handlers run before the channel is registered. An exception from them is
				// wrapped like any other failure below, and start stays false.
				StartServer(EventArgs.Empty);

				chan = RegisterChannel();
				myServ = new RemoteServer();

				// Clients work against a clone, not the DataSync held by this component.
				DataSync sync = (DataSync)((ICloneable)this.dataSync).Clone();
				myServ.DataSync = sync;
				// Delegates are immutable, so the inner server gets the handler lists as they
				// stand now. Handlers added to this component after Start do not reach remote
				// requests.
				myServ.LocalConnectionEvent = LocalConnectionEvent;
				myServ.CrossConnectionEvent = CrossConnectionEvent;
				RemotingServices.Marshal(myServ, uri);
			}
			catch(System.Exception e)
			{
				// Every failure is rethrown as a plain Exception that keeps only the original
				// message. A channel registered before the failure remains in chan, and start
				// stays false.
				throw new System.Exception(string.Format(BdpResources.GetString("RemoteServer.InitFailed"), e.Message));
			}
			start = true;
		}

		#region Internal

		/**
		 * 
		 * Internal Functions
		 * 
		 */ 

		/// <summary>
		/// Called by AddProvider Designer Action.
		/// </summary>
		/// <param name="ProviderType"></param>
		/// <param name="AssemblyFileName"></param>
		/// 

		internal void AddProvider(string ProviderType, string AssemblyFileName)
		{
			// An empty file name is rejected before any load is attempted.
			if(AssemblyFileName.Length == 0)
			{
				throw new BdpException(BdpResources.GetString("AssemblyNotSet"));
			}

			try
			{
				Assembly ass = System.Reflection.Assembly.LoadFrom(AssemblyFileName);
				foreach(Type type in ass.GetTypes())
				{
					// Only classes implementing IDataProvider, matched by the interface's full
					// name, are added. They are stored as assembly-qualified names so that
					// Type.GetType in GetDataProvider can resolve them. An assembly with no such
					// class adds nothing and raises no error.
					if(type.IsClass && (type.GetInterface("ZaldeTix.Common.IDataProvider") != null))
					{
						this.UserProviders.Add( type.AssemblyQualifiedName );
					}	
				}
			}
			catch(System.Exception e)
			{
				// Load and reflection errors are rethrown as BdpException, keeping only the
				// message.
				throw new BdpException(e.Message);
			}
        }

        internal void RemoveProvider(string ProviderType)
        {
        }

        /// <summary>
        /// Gets the Providers Loaded
        /// </summary>
        /// <returns></returns>
        internal string[] GetProviders()
        {
            // Copies each entry's ToString into a new array, so changing the result does not
            // change the stored list.
            string[] providers = new string[UserProviders.Count];
            for (int i = 0; i < this.UserProviders.Count; i++)
            {
                providers[i] = UserProviders[i].ToString();
            }
            return providers;
        }

        /// <summary>
        /// Cleanup before another Session is Created
        /// </summary>
        /// 
        internal void UnRegisterMarshaledServer()
        {
            if (this.myServ != null)
            {
                // Disconnect stops remote calls from reaching the inner server before it is
                // disposed and released, so the next Start can marshal a fresh one.
                RemotingServices.Disconnect(myServ);
                myServ.Dispose();
                myServ = null;
            }
        }
		
		/// <summary>
		/// Registers the Channel
		/// </summary>
		/// <returns></returns>
		internal IChannel RegisterHTTPBinaryChannel()
		{
			IChannel chan = null;
			
			BinaryServerFormatterSinkProvider	sinkProvider = new BinaryServerFormatterSinkProvider();
			// The full type filter level is set on the sink provider and again in the channel
			// properties, so every serializable type is let through deserialization.
			sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

			IDictionary channelProps;
			channelProps = new Hashtable();
			// Port and name are read from the component's properties at registration time. Later
			// changes take effect only at the next Start.
			channelProps["port"] = port;
			channelProps["name"] = uri;
			channelProps["typeFilterLevel"] = TypeFilterLevel.Full;

			// The binary sink is used with whichever channel ChannelType names. Setting Formatter
			// to Binary in code with ChannelType Http therefore gives an HTTP channel carrying
			// binary messages.
			if(type == ChannelType.Http)
			{
				chan = new HttpChannel((IDictionary)channelProps, null, sinkProvider);
				ChannelServices.RegisterChannel(chan);
			}
			else
			{
				chan = new TcpChannel((IDictionary)channelProps, null, sinkProvider);
				ChannelServices.RegisterChannel(chan);
			}
			
			return chan;
		}

		/// <summary>
		/// Registers the Channel
		/// </summary>
		/// <returns></returns>
		internal IChannel RegisterHTTPSoapChannel()
		{
			IChannel chan = null;
			
			SoapServerFormatterSinkProvider	sinkProvider = new SoapServerFormatterSinkProvider();
			sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

			IDictionary channelProps;
			channelProps = new Hashtable();
			channelProps["port"] = port;
			channelProps["name"] = uri;
			channelProps["typeFilterLevel"] = TypeFilterLevel.Full;

			// Likewise, setting Soap in code with ChannelType Tcp gives a TCP channel carrying
			// SOAP messages.
			if(type == ChannelType.Http)
			{
				chan = new HttpChannel((IDictionary)channelProps, null, sinkProvider);
				ChannelServices.RegisterChannel(chan);
			}
			else
			{
				chan = new TcpChannel((IDictionary)channelProps, null, sinkProvider);
				ChannelServices.RegisterChannel(chan);
			}
			
			return chan;
		}

		/// <summary>
		/// Registers a Particular Channel
		/// </summary>
		internal IChannel RegisterChannel()
		{
			IChannel chan = null;
			// Example: ChannelType Tcp sets Formatter to Binary, so this goes to
			// RegisterHTTPBinaryChannel. Despite that method's name, it builds a TcpChannel with a
			// binary sink.
			if(this.Formatter == FormatterType.Soap)
			{
				chan = RegisterHTTPSoapChannel();
			}
			else
			{
				chan = RegisterHTTPBinaryChannel();
			}
			return chan;
		}

		/// <summary>
		/// Un Registers A Particular Channel
		/// </summary>
		/// 
		internal void UnRegisterChannel()
		{
			// Does nothing when no channel is held, so Stop and the finalizer can both call it.
			if(chan != null)
			{
				ChannelServices.UnregisterChannel(chan);
				chan = null;
			}
		}

		/// <summary>
		/// Called by the Tracing property.
		/// </summary>
		/// <param name="TrackingType"></param>
		internal void ChangeTrackingTypes(bool TrackingType)
		{
			// tracing still holds the previous value here. Example: going from true to false
			// unregisters the user handler if one is set; otherwise it unregisters the built-in
			// tracker and drops it. Going from false to false does nothing.
			if(tracing && !TrackingType)
			{
				if(hTracker != null)
				{
					System.Runtime.Remoting.Services.TrackingServices.UnregisterTrackingHandler(hTracker);
				}
				else if(tracker != null)
				{
					System.Runtime.Remoting.Services.TrackingServices.UnregisterTrackingHandler(tracker);
					tracker = null;
				}
			}
			else if(TrackingType)
			{
				// A user handler is registered each time the property is set to true. The built-in
				// tracker is created and registered only once, until it is dropped again.
				if(hTracker != null)
				{
					System.Runtime.Remoting.Services.TrackingServices.RegisterTrackingHandler(hTracker);
				}
				else
				{
					if(tracker == null)
					{
						tracker = new RemotingTracker();
						System.Runtime.Remoting.Services.TrackingServices.RegisterTrackingHandler(tracker);
					}
				}
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Handles the OnProvider
		/// </summary>
		[LocalizableCategory("RemoteServer.ClientRequest")]
		public event ConnectEventHandler OnGetProviderList
		{
			// Synchronized accessors lock on the instance, so concurrent subscribers cannot lose
			// each other's handlers during Combine.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				// Adds the User Defined Connection to the Delegate Class
				CrossConnectionEvent = (ConnectEventHandler)System.Delegate.Combine(CrossConnectionEvent, value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				// Removes Any connections
				CrossConnectionEvent = (ConnectEventHandler)System.Delegate.Remove(CrossConnectionEvent, value);
			}
		}


		/// <summary>
		/// Handles the Loopback
		/// </summary>
		[LocalizableCategory("RemoteServer.ClientRequest")]
		public event ConnectEventHandler OnGetDataProvider
		{
			// Backs LocalConnectionEvent, which OnProvider raises before GetDataProvider returns a
			// clone.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				// Adds the User Defined Connection to the Delegate Class
				LocalConnectionEvent = (ConnectEventHandler)System.Delegate.Combine(LocalConnectionEvent, value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				// Removes Any connections
				LocalConnectionEvent = (ConnectEventHandler)System.Delegate.Remove(LocalConnectionEvent, value);
			}
		}

		/// <summary>
		/// Occurs when the remote server is Started 
		/// </summary>
		[LocalizableCategory("RemoteServer.Server")]
		public event EventHandler OnStart
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				// Adds the User Defined 
				StartServerEvent = (EventHandler)System.Delegate.Combine(StartServerEvent, value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				// Removes Any connections
				StartServerEvent = (EventHandler)System.Delegate.Remove(StartServerEvent, value );
			}
		}

		/// <summary>
		/// Occurs when the Server is Stopped
		/// </summary>
		[LocalizableCategory("RemoteServer.Server")]
		public event EventHandler OnStop
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				// Adds the User Defined 
				StopServerEvent = (EventHandler)System.Delegate.Combine(StopServerEvent, value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				// Removes Any connections
				StopServerEvent = (EventHandler)System.Delegate.Remove(StopServerEvent, value );
			}
		}	

		/// <summary>
		/// OnProvider Virtual Method
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnProvider(ConnectionEventArgs e)
		{
			// This Will Callback on OnGetDataProvider
			// before a Clone Object is returned to that Requester
			if(LocalConnectionEvent != null)
			{
				LocalConnectionEvent(this, e);
			}
		}

		/// <summary>
		/// Onprovider List Virtual Method
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnProviderList( ConnectionEventArgs e )
		{
			// This Will Callback on OnGetProviderList
			// before a String[] is returned to that Requester. Called for A GetProviderList()
			if(CrossConnectionEvent != null)
			{
				CrossConnectionEvent(this, e);
			}
		}

		/// <summary>
		/// OnStart Virtual Method
		/// </summary>
		/// <param name="e"></param>
		protected virtual void StartServer(EventArgs e)
		{
			// Callsback to whoever is listening on 
			// OnStart.
			if(StartServerEvent != null)
			{
				StartServerEvent( this, e );
			}
		}

		/// <summary>
		/// OnStop Virtual Method
		/// </summary>
		protected virtual void StopServer(EventArgs e)
		{
			// Callsback to whoever is listening to
			// OnStop.
			if(StopServerEvent != null)
			{
				StopServerEvent( this, e );
			}
		} 
		#endregion
		
		#endregion

		public delegate void ConnectEventHandler(object sender, ConnectionEventArgs e);
		/// <summary>
		/// This nested delegate shadows System.EventHandler inside RemoteServer. StartServerEvent,
		/// StopServerEvent, OnStart and OnStop all use this type.
		/// </summary>
		public delegate void EventHandler(object sender, EventArgs e);
	}

	/// <summary>
	/// Carries the server's ClientProperties array to request handlers by reference. Changing its
	/// elements changes the server's array, while setting ConnectionParameters only replaces the
	/// reference held in these args.
	/// </summary>
	public class ConnectionEventArgs : EventArgs
	{
		private string[] clientProperties;

		public ConnectionEventArgs(string[] val)
		{
			this.clientProperties = val;
		}

		/// <summary>
		/// Gets or Sets the ConnectionParameters
		/// </summary>
		public string[] ConnectionParameters
		{
			get { return this.clientProperties; }
			set { this.clientProperties = value; }
		}
	}

	/// <summary>
	/// A Tracking Log for tracking Remoting Calls
	/// </summary>
	public class RemotingTracker : ITrackingHandler
	{
		/// <summary>
		/// Entries are written under the source name set in the constructor. The finalizer nulls
		/// this field, which DisconnectedObject checks for.
		/// </summary>
		private System.Diagnostics.EventLog eLog;

		public RemotingTracker()
		{
			eLog = new System.Diagnostics.EventLog();
			eLog.Source = "RemotingTracker";
		}	
	
		~RemotingTracker()
		{
			eLog = null;
		}

		public void MarshaledObject(Object obj, System.Runtime.Remoting.ObjRef or)
		{
			// Tell the user The fields
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			// Each entry records the object's ToString and hash code through a resource format
			// string.
			b.Insert(0, string.Format(BdpResources.GetString("RemotingTracker.Marshalled"), obj.ToString(), obj.GetHashCode().ToString() ));
			eLog.WriteEntry(b.ToString());
		}
	
		/// <summary>
		/// Gets any Channel Data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="sb"></param>
		private void GetChannelData (System.Runtime.Remoting.IChannelInfo info, System.Text.StringBuilder sb)
		{
			// Only ChannelDataStore entries contribute. Each URI is appended with a ChannelUris:
			// prefix and no separator between entries.
			foreach (System.Object obj in info.ChannelData)
			{
				if (obj is System.Runtime.Remoting.Channels.ChannelDataStore)
				{
					foreach (string uri in ((System.Runtime.Remoting.Channels.ChannelDataStore)obj).ChannelUris)
					{
						sb.Append("ChannelUris:" + uri);
					}
				}
			}
		}
		
		/// <summary>
		/// UnMarshalled Object
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="or"></param>
		public void UnmarshaledObject(Object obj, System.Runtime.Remoting.ObjRef or)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.Insert(0, string.Format(BdpResources.GetString("RemotingTracker.UnMarshalled"), obj.ToString(), obj.GetHashCode().ToString() ));
			eLog.WriteEntry(b.ToString());
		}

		public void DisconnectedObject(Object obj)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.Insert(0, string.Format(BdpResources.GetString("RemotingTracker.Disconnected"), obj.ToString(), obj.GetHashCode().ToString() ));
			if(eLog != null)
			{
				eLog.WriteEntry(b.ToString());
			}
		}
	}


	// Sponsor For Remoting Clients....
	public class RemoteClientSponsor : MarshalByRefObject, ISponsor
	{
		DateTime lastping;

		public RemoteClientSponsor()
		{
			lastping = DateTime.Now;
		}
		
		/// <summary>
		/// Each renewal extends the lease by one minute and records the time.
		/// </summary>
		public TimeSpan Renewal(ILease lease)
		{
			lastping = DateTime.Now;
			return TimeSpan.FromMinutes(1);
		}
	}

	// Sponsor For Our Remote Server.....
	public class RemoteServerSponsor : MarshalByRefObject, ISponsor
	{
		#region Fields
		// Sponsor Properties
		private DateTime	_lastPing;
		/// <summary>
		/// Lease times are in minutes. An InitialLease of -1 makes InitializeLifetimeService return
		/// null, so the sponsor never expires.
		/// </summary>
		private int		TimeInitLease		= 2;
		private int		TimeRenewOnCall		= 2;
		private int		TimeSponsorTimeOut	= 2;
		#endregion

		public RemoteServerSponsor()
		{
		}

		public RemoteServerSponsor(int InitialLease, int RenewOnCall, int SponsorTimeOut)
		{
			TimeInitLease		= InitialLease;
			TimeRenewOnCall		= RenewOnCall;
			TimeSponsorTimeOut	= SponsorTimeOut;
		}

		~RemoteServerSponsor()
		{
		}

		#region Properties
		public int InitialLease
		{
			get	{ return TimeInitLease; }
			set	{ TimeInitLease = value; }
		}

		public int RenewOnCall
		{
			get	{ return TimeRenewOnCall; }
			set	{ TimeRenewOnCall = value; }
		}

		public int SponsorTimeOut
		{
			get	{ return TimeSponsorTimeOut; }
			set	{ TimeSponsorTimeOut = value; }
		}
		#endregion
	
		#region Overrides
		public override object InitializeLifetimeService()
		{
			if(InitialLease == -1)
			{
				// If You Set -1 this will never expire
				return null;
			}
			ILease lease = (ILease)base.InitializeLifetimeService();
			// Lease settings can only be changed while the lease is in its initial state. In any
			// other state the lease is returned unchanged.
			if(lease.CurrentState == LeaseState.Initial)
			{
				lease.InitialLeaseTime = TimeSpan.FromMinutes(InitialLease);
				lease.RenewOnCallTime = TimeSpan.FromMinutes(RenewOnCall);
				lease.SponsorshipTimeout = TimeSpan.FromMinutes(SponsorTimeOut);
			}
			return lease;
		}
		#endregion
		
		#region Methods

		/// <summary>
		/// Called from PingingThread. Renewal uses this time to decide whether to keep the lease.
		/// </summary>
		public void Ping()
		{
			// Lets the Sponsor know that the client is still 
			// alive
			_lastPing = DateTime.Now;
		}

		public TimeSpan Renewal(ILease lease)
		{
			// Return the time base of the last ping
			// (if pinged within the last minute, renew for two minutes, otherwise let the lease expire)

			System.DateTime dt = DateTime.Now;
			// Example: a ping 30 seconds ago gives 0.5 minutes, so the lease is renewed for 120
			// seconds. A ping 70 seconds ago returns zero, and the lease is allowed to expire.
			// Before the first ping, _lastPing is DateTime.MinValue, so the span is huge and zero
			// is returned.
			TimeSpan now = dt.Subtract(_lastPing);

			if(now.TotalMinutes < 1)
			{
				TimeSpan ret = TimeSpan.FromSeconds( 120 );
				return ret;
			}
			else 
			{
				return TimeSpan.Zero;
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Sends a Ping to the RemoteServerSpoonsor every 45 Seconds.
	/// </summary>
	internal class PingingThread
	{
		// Fields
		private bool _running;
		private RemoteServerSponsor pPing;

		public PingingThread(RemoteServerSponsor sponsor)
		{
			pPing = sponsor;
			_running = true;
			Thread th = new Thread(new ThreadStart( Start ));
			// The thread starts as soon as the object is constructed. As a foreground thread by
			// default, it keeps the process running until Stop is called and the current sleep
			// ends.
			th.Start();
		}

		public void Stop()
		{
			// The loop checks this flag after waking, so the thread ends up to 45 seconds later
			// without another ping.
			_running = false;
		}

		public void Start()
		{
			while(_running)
			{
				// A 45-second interval keeps pings inside Renewal's one-minute window.
				pPing.Ping();
				// Ping every 45 seconds
				Thread.Sleep(TimeSpan.FromSeconds(45));
			}
		}
	}
}
