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

    /// <summary>
    /// Typed view over the string property list. Every property reads and writes a named key, so
    /// values survive as text, and numeric getters fall back to defaults when the text is missing
    /// or not an integer.
    /// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DbxDatasnap")]
    public class TDBXDatasnapProperties : TDBXProperties
    {
        private TTransportFilterCollection FFilters;

        private string GetHostName()
        {
            string text1 = base["HostName"];
            return text1;
        }

        private string GetPassword()
        {
            string text1 = base["Password"];
            return text1;
        }

        private string GetUserName()
        {
            string text1 = base["User_Name"];
            return text1;
        }

        private int GetPort()
        {
            // StrToIntDef returns 0xd3 (211) for an absent or non-numeric Port, matching the "211"
            // written by Init and the DefaultValue on the property.
            int num1 = SysUtils.StrToIntDef(base["Port"], 0xd3);
            return num1;
        }

        private int GetBufferKBSize()
        {
            // Missing or non-numeric text gives 0x20, i.e. 32 KB.
            int num1 = SysUtils.StrToIntDef(base["BufferKBSize"], 0x20);
            return num1;
        }

        private string GetServerConnection()
        {
            string text1 = base["ServerConnection"];
            return text1;
        }

        private string GetCommunicationProtocol()
        {
            string text1 = base["CommunicationProtocol"];
            return text1;
        }

        private string GetURLPath()
        {
            string text1 = base["URLPath"];
            return text1;
        }

        private string GetDSAuthenticationUser()
        {
            string text1 = base["DSAuthenticationUser"];
            return text1;
        }

        private string GetDSAuthenticationPassword()
        {
            string text1 = base["DSAuthenticationPassword"];
            return text1;
        }

        private string GetConnectTimeout()
        {
            string text1 = base["ConnectTimeout"];
            return text1;
        }

        private string GetCommunicationTimeout()
        {
            string text1 = base["CommunicationTimeout"];
            return text1;
        }

        /// <summary>
        /// Each read frees the previously returned collection and parses a new one from the
        /// "Filters" text, so a collection obtained earlier must not be used after a later read of
        /// Filters.
        /// </summary>
        private TTransportFilterCollection GetFilters()
        {
            this.FFilters.Free();
            TTransportFilterCollection collection2;
            string text1 = base["Filters"];
            if (Elrevia.Delphi.Units.System._string_compare(text1, SysUtils.EmptyStr) != 0)
            {
                // A non-empty value is parsed as JSON; an empty one yields an empty collection
                // rather than null.
                this.FFilters = TTransportFilterCollection.FromJSON(text1);
            }
            else
            {
                this.FFilters = new TTransportFilterCollection();
            }
            // Hooking OnChange keeps the stored JSON in step with edits made to the returned
            // collection.
            this.FFilters.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.OnFiltersChange));
            collection2 = this.FFilters;
            return collection2;
        }

        private string GetDatasnapContext()
        {
            string text1 = base["DatasnapContext"];
            return text1;
        }

        private string GetDSAuthenticationScheme()
        {
            string text1 = base["DSAuthenticationScheme"];
            return text1;
        }

        private string GetDSProxyHost()
        {
            string text1 = base["DSProxyHost"];
            return text1;
        }

        private int GetDSProxyPort()
        {
            // Missing or non-numeric text gives 0x22b8, i.e. 8888.
            int num1 = SysUtils.StrToIntDef(base["DSProxyPort"], 0x22b8);
            return num1;
        }

        private string GetDSProxyUsername()
        {
            string text1 = base["DSProxyUsername"];
            return text1;
        }

        private string GetDSProxyPassword()
        {
            string text1 = base["DSProxyPassword"];
            return text1;
        }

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
        /// The collection passed in replaces and becomes the cached instance, and a null value
        /// stores empty text, which the getter reads back as an empty collection.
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
        /// Reserializes the whole collection on any change, so the "Filters" text always mirrors
        /// the live instance.
        /// </summary>
        private void OnFiltersChange(object source)
        {
            base["Filters"] = this.FFilters.ToJSON();
        }

        /// <summary>
        /// Virtual so subclasses can change the defaults; it runs from both constructors before any
        /// caller can set values.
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

        public TDBXDatasnapProperties(TDBXContext DBXContext) : base(DBXContext)
        {
            this.Init();
        }

        public TDBXDatasnapProperties()
        {
            this.Init();
        }

        [Elrevia.Delphi.TIdentifier("Destroy")]
        public override void Dispose()
        {
            // Clearing before Free empties the filter list before the collection itself is
            // released; Disposed_ stops a second pass.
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
                string text1 = this.GetHostName();
                return text1;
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
                string text1 = this.GetUserName();
                return text1;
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
                string text1 = this.GetPassword();
                return text1;
            }
            [param: In]
            set
            {
                this.SetPassword(value);
            }
        }

        [Browsable(true), DefaultValue(0xd3)]
        public int Port
        {
            get
            {
                int num1 = this.GetPort();
                return num1;
            }
            [param: In]
            set
            {
                this.SetPort(value);
            }
        }

        [Browsable(true), DefaultValue(0x20)]
        public int BufferKBSize
        {
            get
            {
                int num1 = this.GetBufferKBSize();
                return num1;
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
                string text1 = this.GetServerConnection();
                return text1;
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
                string text1 = this.GetCommunicationProtocol();
                return text1;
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
                string text1 = this.GetURLPath();
                return text1;
            }
            [param: In]
            set
            {
                this.SetURLPath(value);
            }
        }

        [Browsable(true)]
        public string DSAuthUser
        {
            get
            {
                string text1 = this.GetDSAuthenticationUser();
                return text1;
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
                string text1 = this.GetDSAuthenticationPassword();
                return text1;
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
                string text1 = this.GetDSAuthenticationScheme();
                return text1;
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
                string text1 = this.GetConnectTimeout();
                return text1;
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
                string text1 = this.GetCommunicationTimeout();
                return text1;
            }
            [param: In]
            set
            {
                this.SetCommunicationTimeout(value);
            }
        }

        [Browsable(true)]
        public TTransportFilterCollection Filters
        {
            get
            {
                TTransportFilterCollection collection1 = this.GetFilters();
                return collection1;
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
                string text1 = this.GetDatasnapContext();
                return text1;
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
                string text1 = this.GetDSProxyHost();
                return text1;
            }
            [param: In]
            set
            {
                this.SetDSProxyHost(value);
            }
        }

        [Browsable(true)]
        public int DSProxyPort
        {
            get
            {
                int num1 = this.GetDSProxyPort();
                return num1;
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
                string text1 = this.GetDSProxyUsername();
                return text1;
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
                string text1 = this.GetDSProxyPassword();
                return text1;
            }
            [param: In]
            set
            {
                this.SetDSProxyPassword(value);
            }
        }
        static TDBXDatasnapProperties()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxDatasnap).TypeHandle);
        }
    }
}
