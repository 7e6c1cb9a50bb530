/*
 * Exposes DataSnap connection settings as typed properties over the string key/value store
 * inherited from TDBXProperties. Each getter reads base[key] and each setter writes base[key], so
 * the store stays the single place values live. Integer settings are kept as text: they are
 * written with IntToStr and read back with StrToIntDef and a fallback. The transport filter
 * collection is also stored as JSON text under "Filters". Its getter rebuilds a live collection
 * from that text and hooks OnChange so that edits are written back. Both constructors seed
 * defaults through Init, and Dispose frees the cached collection.
 */
namespace ZaldeTix
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DbxDatasnap")]
    public class TDBXDatasnapProperties : TDBXProperties
    {
        /// <summary>
        /// Collection last returned by GetFilters or assigned through SetFilters. This object owns
        /// it: GetFilters replaces it on every read, and Dispose frees it.
        /// </summary>
        private TTransportFilterCollection FFilters;

        private string GetHostName()
        {
            return base["HostName"];
        }

        private string GetPassword()
        {
            return base["Password"];
        }

        private string GetUserName()
        {
            return base["User_Name"];
        }

        /// <summary>
        /// Missing or non-numeric "Port" text falls back to 0xd3 (211), the same value Init stores.
        /// For example, "abc" yields 211 and "8080" yields 8080.
        /// </summary>
        private int GetPort()
        {
            return SysUtils.StrToIntDef(base["Port"], 0xd3);
        }

        /// <summary>
        /// Falls back to 0x20 (32) when "BufferKBSize" is missing or not an integer. Init writes no
        /// entry for this key, so a fresh instance reports 32.
        /// </summary>
        private int GetBufferKBSize()
        {
            return SysUtils.StrToIntDef(base["BufferKBSize"], 0x20);
        }

        private string GetServerConnection()
        {
            return base["ServerConnection"];
        }

        private string GetCommunicationProtocol()
        {
            return base["CommunicationProtocol"];
        }

        private string GetURLPath()
        {
            return base["URLPath"];
        }

        private string GetDSAuthenticationUser()
        {
            return base["DSAuthenticationUser"];
        }

        private string GetDSAuthenticationPassword()
        {
            return base["DSAuthenticationPassword"];
        }

        /// <summary>
        /// Timeouts are passed through as raw strings, with no parsing or default applied here.
        /// </summary>
        private string GetConnectTimeout()
        {
            return base["ConnectTimeout"];
        }

        private string GetCommunicationTimeout()
        {
            return base["CommunicationTimeout"];
        }

        /// <summary>
        /// Each call frees the previously returned collection and builds a new one from the stored
        /// JSON. A reference taken from an earlier read must not be used after the property is read
        /// again. An empty entry yields an empty collection rather than a parse. OnChange is wired
        /// to OnFiltersChange so that edits to the returned collection are serialized back into
        /// "Filters".
        /// </summary>
        private TTransportFilterCollection GetFilters()
        {
            this.FFilters.Free();
            string text1 = base["Filters"];
            if (Elrevia.Delphi.Units.System._string_compare(text1, SysUtils.EmptyStr) != 0)
            {
                this.FFilters = TTransportFilterCollection.FromJSON(text1);
            }
            else
            {
                this.FFilters = new TTransportFilterCollection();
            }
            this.FFilters.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.OnFiltersChange));
            return this.FFilters;
        }

        private string GetDatasnapContext()
        {
            return base["DatasnapContext"];
        }

        private string GetDSAuthenticationScheme()
        {
            return base["DSAuthenticationScheme"];
        }

        private string GetDSProxyHost()
        {
            return base["DSProxyHost"];
        }

        /// <summary>
        /// Falls back to 0x22b8 (8888) when "DSProxyPort" is missing or not numeric.
        /// </summary>
        private int GetDSProxyPort()
        {
            return SysUtils.StrToIntDef(base["DSProxyPort"], 0x22b8);
        }

        private string GetDSProxyUsername()
        {
            return base["DSProxyUsername"];
        }

        private string GetDSProxyPassword()
        {
            return base["DSProxyPassword"];
        }

        /// <summary>
        /// Stored as decimal text so that GetPort can parse it back. For example, 8080 is stored as
        /// "8080".
        /// </summary>
        private void SetPort([In] int Value)
        {
            base["Port"] = SysUtils.IntToStr(Value);
        }

        private void SetHostName([In] string Value)
        {
            base["HostName"] = Value;
        }

        private void SetPassword([In] string Value)
        {
            base["Password"] = Value;
        }

        private void SetUserName([In] string Value)
        {
            base["User_Name"] = Value;
        }

        private void SetBufferKBSize([In] int Value)
        {
            base["BufferKBSize"] = SysUtils.IntToStr(Value);
        }

        private void SetServerConnection([In] string Value)
        {
            base["ServerConnection"] = Value;
        }

        private void SetCommunicationProtocol([In] string Value)
        {
            base["CommunicationProtocol"] = Value;
        }

        private void SetURLPath([In] string Value)
        {
            base["URLPath"] = Value;
        }

        private void SetDSAuthenticationUser([In] string Value)
        {
            base["DSAuthenticationUser"] = Value;
        }

        private void SetDSAuthenticationPassword([In] string Value)
        {
            base["DSAuthenticationPassword"] = Value;
        }

        private void SetConnectTimeout([In] string Value)
        {
            base["ConnectTimeout"] = Value;
        }

        private void SetCommunicationTimeout([In] string Value)
        {
            base["CommunicationTimeout"] = Value;
        }

        /// <summary>
        /// Takes ownership of Value. The previous collection is freed only when it is a different
        /// object, so assigning the current collection back does not free it. A null value stores
        /// an empty string, which GetFilters later turns into an empty collection. No OnChange
        /// handler is attached to Value here.
        /// </summary>
        private void SetFilters([In] TTransportFilterCollection Value)
        {
            if (this.FFilters != Value)
            {
                this.FFilters.Free();
            }
            this.FFilters = Value;
            if (Value != null)
            {
                base["Filters"] = Value.ToJSON();
            }
            else
            {
                base["Filters"] = SysUtils.EmptyStr;
            }
        }

        private void SetDatasnapContext([In] string Value)
        {
            base["DatasnapContext"] = Value;
        }

        private void SetDSAuthenticationScheme([In] string Value)
        {
            base["DSAuthenticationScheme"] = Value;
        }

        private void SetDSProxyHost([In] string Value)
        {
            base["DSProxyHost"] = Value;
        }

        private void SetDSProxyPort([In] int Value)
        {
            base["DSProxyPort"] = SysUtils.IntToStr(Value);
        }

        private void SetDSProxyUsername([In] string Value)
        {
            base["DSProxyUsername"] = Value;
        }

        private void SetDSProxyPassword([In] string Value)
        {
            base["DSProxyPassword"] = Value;
        }

        /// <summary>
        /// Handler attached by GetFilters. Each time the collection reports a change, it rewrites
        /// the whole "Filters" entry from FFilters.
        /// </summary>
        private void OnFiltersChange(object source)
        {
            base["Filters"] = this.FFilters.ToJSON();
        }

        /// <summary>
        /// Seeds the defaults and is called from both constructors. Because it is virtual, an
        /// override runs in its place. The "211" port matches the GetPort fallback. The "tcp/ip"
        /// protocol is also the value TDBXSocketChannel.Open uses when the entry is empty. Filters
        /// starts as empty text, so the first read yields an empty collection.
        /// </summary>
        protected internal virtual void Init()
        {
            base["DriverUnit"] = "DbxDatasnap";
            base["HostName"] = "localhost";
            base["Port"] = "211";
            base["CommunicationProtocol"] = "tcp/ip";
            base["Filters"] = SysUtils.EmptyStr;
            base["DatasnapContext"] = "datasnap/";
        }

        /// <summary>
        /// Both constructors end in Init, so a new instance already holds the default entries.
        /// </summary>
        public TDBXDatasnapProperties(TDBXContext DBXContext) : base(DBXContext)
        {
            this.Init();
        }

        public TDBXDatasnapProperties()
        {
            this.Init();
        }

        /// <summary>
        /// Disposed_ prevents a second run. The filter collection is cleared and freed before the
        /// base store is disposed, and the flag is set last.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                if (this.FFilters != null)
                {
                    this.FFilters.Clear();
                    this.FFilters.Free();
                }
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        [Browsable(true)]
        public string HostName
        {
            get
            {
                return this.GetHostName();
            }
            [param: In]
            set
            {
                this.SetHostName(value);
            }
        }

        [Browsable(true)]
        public string UserName
        {
            get
            {
                return this.GetUserName();
            }
            [param: In]
            set
            {
                this.SetUserName(value);
            }
        }

        [Browsable(true)]
        public string Password
        {
            get
            {
                return this.GetPassword();
            }
            [param: In]
            set
            {
                this.SetPassword(value);
            }
        }

        /// <summary>
        /// DefaultValue 0xd3 equals both the GetPort fallback and the value Init stores, so
        /// component designers treat 211 as the unchanged value.
        /// </summary>
        [Browsable(true), DefaultValue(0xd3)]
        public int Port
        {
            get
            {
                return this.GetPort();
            }
            [param: In]
            set
            {
                this.SetPort(value);
            }
        }

        /// <summary>
        /// DefaultValue 0x20 mirrors the GetBufferKBSize fallback of 32.
        /// </summary>
        [Browsable(true), DefaultValue(0x20)]
        public int BufferKBSize
        {
            get
            {
                return this.GetBufferKBSize();
            }
            [param: In]
            set
            {
                this.SetBufferKBSize(value);
            }
        }

        [Browsable(true)]
        public string ServerConnection
        {
            get
            {
                return this.GetServerConnection();
            }
            [param: In]
            set
            {
                this.SetServerConnection(value);
            }
        }

        [Browsable(true)]
        public string CommunicationProtocol
        {
            get
            {
                return this.GetCommunicationProtocol();
            }
            [param: In]
            set
            {
                this.SetCommunicationProtocol(value);
            }
        }

        [Browsable(true)]
        public string URLPath
        {
            get
            {
                return this.GetURLPath();
            }
            [param: In]
            set
            {
                this.SetURLPath(value);
            }
        }

        /// <summary>
        /// Maps to the "DSAuthenticationUser" key through GetDSAuthenticationUser, even though the
        /// property name differs from the key.
        /// </summary>
        [Browsable(true)]
        public string DSAuthUser
        {
            get
            {
                return this.GetDSAuthenticationUser();
            }
            [param: In]
            set
            {
                this.SetDSAuthenticationUser(value);
            }
        }

        [Browsable(true)]
        public string DSAuthPassword
        {
            get
            {
                return this.GetDSAuthenticationPassword();
            }
            [param: In]
            set
            {
                this.SetDSAuthenticationPassword(value);
            }
        }

        [Browsable(true)]
        public string DSAuthScheme
        {
            get
            {
                return this.GetDSAuthenticationScheme();
            }
            [param: In]
            set
            {
                this.SetDSAuthenticationScheme(value);
            }
        }

        [Browsable(true)]
        public string ConnectTimeout
        {
            get
            {
                return this.GetConnectTimeout();
            }
            [param: In]
            set
            {
                this.SetConnectTimeout(value);
            }
        }

        [Browsable(true)]
        public string CommunicationTimeout
        {
            get
            {
                return this.GetCommunicationTimeout();
            }
            [param: In]
            set
            {
                this.SetCommunicationTimeout(value);
            }
        }

        /// <summary>
        /// Every get returns a freshly built collection (see GetFilters). Every set hands ownership
        /// of the value to this object.
        /// </summary>
        [Browsable(true)]
        public TTransportFilterCollection Filters
        {
            get
            {
                return this.GetFilters();
            }
            [param: In]
            set
            {
                this.SetFilters(value);
            }
        }

        [Browsable(true)]
        public string DatasnapContext
        {
            get
            {
                return this.GetDatasnapContext();
            }
            [param: In]
            set
            {
                this.SetDatasnapContext(value);
            }
        }

        [Browsable(true)]
        public string DSProxyHost
        {
            get
            {
                return this.GetDSProxyHost();
            }
            [param: In]
            set
            {
                this.SetDSProxyHost(value);
            }
        }

        /// <summary>
        /// This property has no DefaultValue attribute, but GetDSProxyPort returns 8888 when the
        /// entry is unset.
        /// </summary>
        [Browsable(true)]
        public int DSProxyPort
        {
            get
            {
                return this.GetDSProxyPort();
            }
            [param: In]
            set
            {
                this.SetDSProxyPort(value);
            }
        }

        [Browsable(true)]
        public string DSProxyUsername
        {
            get
            {
                return this.GetDSProxyUsername();
            }
            [param: In]
            set
            {
                this.SetDSProxyUsername(value);
            }
        }

        [Browsable(true)]
        public string DSProxyPassword
        {
            get
            {
                return this.GetDSProxyPassword();
            }
            [param: In]
            set
            {
                this.SetDSProxyPassword(value);
            }
        }
        /// <summary>
        /// Runs the DbxDatasnap unit's static constructor so its initialization happens before any
        /// member of this type is used.
        /// </summary>
        static TDBXDatasnapProperties()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxDatasnap).TypeHandle);
        }
    }
}
