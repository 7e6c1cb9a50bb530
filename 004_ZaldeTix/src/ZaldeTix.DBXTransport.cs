/*
 * Provides an in-memory channel that passes byte blocks between two sides without a socket, plus a
 * collection of named transport filters with per-filter string properties. The channel holds one
 * pending block per direction. Write copies data that ReadLocalData drains, and WriteLocalData
 * keeps a caller's array that Read drains. Each side throws on a new block until the previous one
 * is fully consumed. TTransportFilterItem creates filters by id through TTransportFilterFactory,
 * owns them, and keeps a property list copied from the filter's user parameters, pushed back
 * lazily when Filter is read after an edit. TTransportFilterCollection adds, finds and removes
 * items, runs handshakes across all filters, and converts the ids and properties to and from a
 * JSON object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using NativeInt = System.Int32;

namespace ZaldeTix
{
    /// <summary>In-memory local channel</summary>
    [TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public class TDBXLocalChannel : TDbxChannel
    {

        /// <summary>
        /// Block stored by Write and drained by ReadLocalData; FReadCount is the number of bytes
        /// still unread and FReadOffset is where the next read starts.
        /// </summary>
        internal byte[] FReadBuffer;
        internal Int32 FReadCount;
        internal Int32 FReadOffset;

        /// <summary>
        /// True while the Write block has unread bytes; Write throws while it is set and
        /// ReadLocalData throws while it is clear.
        /// </summary>
        internal bool FHasReadData;

        /// <summary>
        /// Block handed in by WriteLocalData and drained by Read. It is the caller's own array, not
        /// a copy, so its contents must stay unchanged until Read has consumed it.
        /// </summary>
        internal byte[] FWriteBuffer;
        internal Int32 FWriteCount;
        internal Int32 FWriteOffset;

        /// <summary>
        /// True while the WriteLocalData block has unread bytes; WriteLocalData throws while it is
        /// set and Read throws while it is clear.
        /// </summary>
        internal bool FHasWriteData;


        /// <summary>
        /// Both directions start empty. The channel info carries id 0 and the server name, and
        /// GetChannelInfo returns it.
        /// </summary>
        public TDBXLocalChannel([In] string ServerName )
        {
            FChannelInfo = new TDBXSocketChannelInfo(((NativeInt)0), ServerName);
            FHasReadData = false;
            FHasWriteData = false;
        }

        [TIdentifierAttribute("Destroy")]
        public override void Dispose()
        {
            // Disposed_ turns repeated calls into no-ops; the buffer references are dropped before
            // the base class is disposed.
            if (!Disposed_)
            {
                FReadBuffer = null;
                FWriteBuffer = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>Closes the channel</summary>
        public override void Close()
        {
        }

        /// <summary>Opens the channel</summary>
        public override void Open()
        {
        }

        /// <summary>Reads a specified number of bytes</summary>
        public override Int32 Read([In] byte[] Buffer, [In] Int32 Offset, [In] Int32 Count)
        {
            // Read drains the block given to WriteLocalData, not the one from Write; calling it
            // with nothing pending throws.
            if (!FHasWriteData)
            {
                throw new TDBXError(0, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SNoReadDataAvailable"));
            }
            // Result is Count capped at the bytes left. Example: with 10 bytes pending, Count 4
            // copies 4 bytes, leaving FWriteCount 6 and FWriteOffset advanced by 4; a following
            // Count of 8 copies only the last 6.
            Int32 Result = Count;
            if (Count > FWriteCount)
            {
                Result = FWriteCount;
            }
            TDBXPlatform.CopyByteArray(FWriteBuffer, FWriteOffset, Buffer, Offset, Result);
            FWriteCount = FWriteCount - Result;
            FWriteOffset = FWriteOffset + Result;
            // Once the block is used up, the reference and flag are cleared, which lets
            // WriteLocalData accept the next block.
            if (FWriteCount == 0)
            {
                FWriteBuffer = null;
                FHasWriteData = false;
            }
            int Result_ = Result;
            return Result_;
        }

        /// <summary>Writes data to the local channel</summary>
        public virtual Int32 WriteLocalData([In] byte[] Buffer, [In] Int32 Offset, [In] Int32 Count)
        {
            // Only one block may be pending; a second WriteLocalData before Read has drained the
            // first throws instead of overwriting it.
            if (FHasWriteData)
            {
                throw new TDBXError(0, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SNoWriteDataAvailable"));
            }
            // The array is kept by reference and Count bytes starting at Offset are served from
            // it; the whole Count is reported as accepted.
            FWriteBuffer = Buffer;
            FHasWriteData = true;
            FWriteCount = Count;
            FWriteOffset = Offset;
            Int32 Result = Count;
            return Result;
        }

        /// <summary>Writes the specified data</summary>
        public override Int32 Write([In] byte[] Buffer, [In] Int32 Offset, [In] Int32 Count)
        {
            // Write fills the block that ReadLocalData consumes, and throws while the previous one
            // still has unread bytes.
            if (FHasReadData)
            {
                throw new TDBXError(0, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SNoWriteDataAvailable"));
            }
            // A new array of Count bytes is made (0 for a negative Count) and any earlier array's
            // leading bytes are copied in. The first Count bytes are then overwritten from Buffer
            // at Offset, so the stored block is a private copy of the caller's data.
            byte[] Loc_old = FReadBuffer;
            FReadBuffer = new byte[(Count < 0 ? 0 : Count)];
            if (Count > 0 && null != Loc_old) Array.Copy(Loc_old, 0, FReadBuffer, 0, ((Loc_old.Length > Count) ? Count : Loc_old.Length));
            TDBXPlatform.CopyByteArray(Buffer, Offset, FReadBuffer, 0, Count);
            FHasReadData = true;
            FReadCount = Count;
            // Reading restarts at offset 0 of the copy.
            FReadOffset = 0;
            Int32 Result = Count;
            return Result;
        }

        /// <summary>Read from local channel</summary>
        public virtual Int32 ReadLocalData([In] byte[] Buffer, [In] Int32 Offset, [In] Int32 Count)
        {
            // Mirrors Read for the other direction: it throws when Write has left nothing to read.
            if (!FHasReadData)
            {
                throw new TDBXError(0, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SNoReadDataAvailable"));
            }
            // Count is capped at FReadCount; with 3 bytes left and Count 16, Result is 3 and the
            // block is released afterwards.
            Int32 Result = Count;
            if (FReadCount < Count)
            {
                Result = FReadCount;
            }
            TDBXPlatform.CopyByteArray(FReadBuffer, FReadOffset, Buffer, Offset, Result);
            FReadCount = FReadCount - Result;
            FReadOffset = FReadOffset + Result;
            if (FReadCount == 0)
            {
                FReadBuffer = null;
                FHasReadData = false;
            }
            int Result_ = Result;
            return Result_;
        }

        /// <summary>Returns True if there is read data available</summary>
        public virtual bool HasReadData()
        {
            // True while bytes from Write remain for ReadLocalData.
            bool Result = FHasReadData;
            return Result;
        }

        /// <summary>Returns True if there is write data</summary>
        public virtual bool HasWriteData()
        {
            // True while bytes from WriteLocalData remain for Read.
            bool Result = FHasWriteData;
            return Result;
        }

        protected internal override TDBXChannelInfo GetChannelInfo()
        {
            // Returns the info built in the constructor.
            TDBXChannelInfo Result = FChannelInfo;
            return Result;
        }
        static TDBXLocalChannel()
        {
            // Each class here forces the Units.DBXTransport static constructor to run before its
            // own first use.
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXTransport).TypeHandle);
        }

    }

    /// <summary>Information about socket server and remote port</summary>
    [TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public class TDBXSocketChannelInfo : TDBXChannelInfo
    {
        /// <summary>
        /// Text returned by GetInfo; for TDBXLocalChannel this is the server name.
        /// </summary>
        internal string FInfo;

        /// <summary>
        /// AId goes to the base class; AInfo is kept unchanged for GetInfo.
        /// </summary>
        public TDBXSocketChannelInfo([In] NativeInt AId, [In] string AInfo ) : 
            base(((Int32)AId))
        {
            FInfo = AInfo;
        }

        protected internal override string GetInfo()
        {
            var Result = FInfo;
            return Result;
        }
        static TDBXSocketChannelInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXTransport).TypeHandle);
        }

    }

    /// <summary>Filter Properties collection</summary>
    [TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public class TFilterProperties : TBaseFilterProperties
    {
        static TFilterProperties()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXTransport).TypeHandle);
        }

        public TFilterProperties() : 
            base()
        {
        }

        /// <summary>
        /// OwnsObjects is passed straight to the base collection.
        /// </summary>
        public TFilterProperties(bool OwnsObjects) : 
            base(OwnsObjects)
        {
        }

    }

    /// <summary>Transport Filter</summary>
    [TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public abstract class TTransportFilter : TFactoryObject
    {
        /// <summary>
        /// Set through ServerInstance; ClientInstance is derived from it.
        /// </summary>
        internal bool FServerInstance;
        /// <summary>
        /// Owning collection, used by GetCollectionFilter to reach sibling filters; null when the
        /// filter is not placed in one.
        /// </summary>
        internal TTransportFilterCollection FFilterCollection;
        /// <summary>
        /// Set by StartHandshake and cleared by the default HandshakeComplete.
        /// </summary>
        internal bool FHandshakeStarted;

        /// <summary>Returns the processed identifier</summary>
        public abstract string Id();

        /// <summary>Processes the input data</summary>
        public abstract byte[] ProcessInput([In] byte[] Data);

        /// <summary>Processes the output</summary>
        public abstract byte[] ProcessOutput([In] byte[] Data);

        /// <summary>Converts bytes to hex string</summary>
        public static string Encode([In] byte[] Data, [In] Int32 Pos, [In] Int32 DataLength)
        {
            // Each byte becomes two characters, high nibble first, produced by TJSONString.Hex.
            // Example: byte 0xAB gives nibbles 10 and then 11.
            StringBuilder r = new StringBuilder();
            Int32 Loc_len = DataLength;
            // DataLength is used as the exclusive end index, not as a count from Pos; a negative
            // value means the end of the array. Example: Pos 2 and DataLength 5 encode bytes 2, 3
            // and 4.
            if (DataLength < 0)
            {
                Loc_len = (Data != null ? Data.Length : 0);
            }
            for (Int32 i = Pos; i < Loc_len; i++)
            {
                r.Append((char)TJSONString.Hex((TInt15)(int)(byte)((Data[i] & 240) >> 4)));
                r.Append((char)TJSONString.Hex((TInt15)(int)(byte)(Data[i] & 15)));
            }
            string Result = r.ToString();
            object Temp_r = r;
            // The builder is released after its text has been taken.
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp_r);
            return Result;
        }

        /// <summary>Converts hex string to bytes</summary>
        public static byte[] Decode([In] string StrData)
        {
            // Two characters make one byte, so the result holds length/2 bytes and the input is
            // expected to have an even length.
            Int32 Loc_len = (StrData != null ? StrData.Length : 0) >> 1;
            byte[] Result = new byte[(Loc_len < 0 ? 0 : Loc_len)];
            Int32 Loc_i = 0;
            Int32 Loc_n = 0;
            while (Loc_i < (StrData != null ? StrData.Length : 0))
            {
                Int32 Loc_B;
                // The first character gives the high nibble and the second the low one; each
                // IncrAfter call steps its counter, so Loc_i moves two characters and Loc_n one
                // byte per pass. Example: digits worth 10 and 11 give (10 << 4) | 11 = 0xAB.
                Loc_B = TJSONObject.HexToDecimal((byte)StrData[1 + ZaldeTix.Units.DBXPlatform.IncrAfter(ref Loc_i) - 1]) << 4;
                Loc_B = Loc_B | TJSONObject.HexToDecimal((byte)StrData[1 + ZaldeTix.Units.DBXPlatform.IncrAfter(ref Loc_i) - 1]);
                Result[ZaldeTix.Units.DBXPlatform.IncrAfter(ref Loc_n)] = ((byte)Loc_B);
            }
            byte[] result = Result;
            return result;
        }

        public TTransportFilter() : 
            base()
        {
            // A new filter starts outside any handshake.
            FHandshakeStarted = false;
        }

        /// <summary>Returns the value for the given property name</summary>
        public virtual string GetParameterValue([In] string ParamName)
        {
            // By default no parameter is known: reads return an empty string, and the setters
            // below report false. Concrete filters override these.
            string Result = "";
            return Result;
        }

        /// <summary>Sets the value for the given property</summary>
        public virtual bool SetParameterValue([In] string ParamName, [In] string ParamValue)
        {
            bool Result = false;
            return Result;
        }

        /// <summary>Sets the cconfederate parameter. For compression this is called by encryption</summary>
        public virtual bool SetConfederateParameter([In] string ParamName, [In] string ParamValue)
        {
            bool Result = false;
            return Result;
        }

        /// <summary>Virtual function. Signals filter to start handshaking. Default method sets an internal flag</summary>
        public virtual void StartHandshake()
        {
            // The flag is readable through HandshakeStarted.
            FHandshakeStarted = true;
        }

        public virtual bool HandshakeComplete()
        {
            // The default completes at once: the started flag is cleared and true is returned, so
            // a filter without a handshake never holds up
            // TTransportFilterCollection.HandshakeComplete.
            FHandshakeStarted = false;
            bool Result = true;
            return Result;
        }

        public virtual TTransportFilter GetCollectionFilter([In] string FilterId)
        {
            TTransportFilter Result;
            // Looks up a sibling filter by id through the owning collection; with no collection,
            // or with no match there, the result is null.
            if (null != FFilterCollection)
            {
                Result = FFilterCollection.GetFilter(FilterId);
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        /// <summary>Returns the internal variables for this object</summary>
        protected internal virtual string[] GetParameters()
        {
            // Default is no internal parameters.
            string[] Result = null;
            return Result;
        }

        /// <summary>Returns the user configurable parameters</summary>
        protected internal virtual string[] GetUserParameters()
        {
            // TTransportFilterItem.UpdateFilterProperties builds its property list from this array
            // and treats null as an empty list.
            string[] Result = null;
            return Result;
        }

        protected internal virtual void SetServerInstance([In] bool IsServerSide)
        {
            FServerInstance = IsServerSide;
        }

        protected internal virtual bool IsPublicKeyCryptograph()
        {
            bool Result = false;
            return Result;
        }

        protected internal virtual bool IsServerInstance()
        {
            bool Result = FServerInstance;
            return Result;
        }

        protected internal virtual bool IsClientInstance()
        {
            // Goes through the ServerInstance property and so through the virtual
            // IsServerInstance; an override of that changes both answers.
            bool Result = !(ServerInstance);
            return Result;
        }

        protected internal virtual TTransportFilterCollection GetFilterCollection()
        {
            TTransportFilterCollection Result = FFilterCollection;
            return Result;
        }

        protected internal virtual void SetFilterCollection([In] TTransportFilterCollection FilterCollection)
        {
            FFilterCollection = FilterCollection;
        }

        protected internal virtual bool IsHandshakeStarted()
        {
            bool Result = FHandshakeStarted;
            return Result;
        }

        /// <summary>
        /// These read-only properties call the virtual getters, so subclass overrides show through.
        /// </summary>
        [Browsable(false)]
        public string[] Parameters
        {
            get
            {
                string[] Result = GetParameters();
                return Result;
            }
        }

        [Browsable(false)]
        public string[] UserParameters
        {
            get
            {
                string[] Result = GetUserParameters();
                return Result;
            }
        }

        [Browsable(false)]
        public bool PublicKeyCryptograph
        {
            get
            {
                bool Result = IsPublicKeyCryptograph();
                return Result;
            }
        }

        /// <summary>
        /// The setter routes through the virtual SetServerInstance.
        /// </summary>
        [Browsable(false)]
        public bool ServerInstance
        {
            get
            {
                bool Result = IsServerInstance();
                return Result;
            }
            set
            {
                SetServerInstance(value);
            }
        }

        [Browsable(false)]
        public bool ClientInstance
        {
            get
            {
                bool Result = IsClientInstance();
                return Result;
            }
        }

        /// <summary>
        /// Stores the reference only; the filter does not add itself to the collection.
        /// </summary>
        [Browsable(false)]
        public TTransportFilterCollection FilterCollection
        {
            get
            {
                TTransportFilterCollection Result = GetFilterCollection();
                return Result;
            }
            set
            {
                SetFilterCollection(value);
            }
        }

        [Browsable(false)]
        public bool HandshakeStarted
        {
            get
            {
                bool Result = IsHandshakeStarted();
                return Result;
            }
        }
        static TTransportFilter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXTransport).TypeHandle);
        }

    }

    /// <summary>Transport Filter Collection</summary>
    [TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public class TTransportFilterCollection : TBaseTransportFilterCollection
    {
        /// <summary>
        /// The base class receives TTransportFilterItem.Lo_tp.Lo_class; items from Add are cast to
        /// TTransportFilterItem throughout this class.
        /// </summary>
        public TTransportFilterCollection() : 
            base(TTransportFilterItem.Lo_tp.Lo_class)
        {
        }

        /// <summary>Adds the given filter</summary>
        public virtual Int32 AddFilter([In] string FilterId)
        {
            // Null or empty ids add nothing and return -1.
            if ((!(((FilterId == null) || (FilterId.Length == 0)))))
            {
                TTransportFilterItem LItem = Add() as TTransportFilterItem;
                try
                {
                    // Setting FilterId creates the filter through TTransportFilterFactory and
                    // throws when the id is unknown.
                    LItem.FilterId = FilterId;
                    LItem.OnChangeNotify(this);
                    NotifyChange();
                    // The new item's index is the last one, Count - 1.
                    return Count - 1;
                }
                catch (System.Exception)
                {
                    // Any exception removes the last item, which the code takes to be the
                    // half-built one just added. The method then falls through to return -1
                    // instead of rethrowing.
                    Delete(Count - 1);
                }
            }
            return -1;
        }

        /// <summary>Adds the given filter object</summary>
        public virtual Int32 AddFilter([In] TTransportFilter Filter)
        {
            Int32 Result;
            if (null != Filter)
            {
                TTransportFilterItem LItem = Add() as TTransportFilterItem;
                // The item takes ownership. Its Filter setter takes the id from Filter.Id() and
                // loads the filter's user parameters as properties, and the item's Dispose later
                // frees the filter.
                LItem.Filter = Filter;
                NotifyChange();
                Result = Count - 1;
            }
            else
            {
                Result = -1;
            }
            return Result;
        }

        /// <summary>Remove the filter at the given index</summary>
        public virtual bool RemoveFilter([In] Int32 Index)
        {
            bool Result;
            // Out-of-range indexes change nothing and return false; NotifyChange runs only after
            // an actual delete.
            if ((Index >= 0) && (Index < Count))
            {
                Delete(Index);
                NotifyChange();
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>Returns the Filter for the given index pos. Return Null if Pos out of bounds</summary>
        public virtual TTransportFilter GetFilter([In] Int32 Pos)
        {
            TTransportFilter Result;
            if ((Pos >= 0) && (Pos < Count))
            {
                // Reading the item's Filter first pushes any pending property edits into the
                // filter.
                Result = (GetItem(Pos) as TTransportFilterItem).Filter;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>Returns the filter with the given id</summary>
        public virtual TTransportFilter GetFilter([In] string Id)
        {
            Int32 Loc_i;
            {
                Int32 __temp_7 = 0;
                Int32 __temp_8 = Count - 1;
                // Linear scan in index order. The first filter whose Id() matches wins, so among
                // duplicate ids later ones are never returned; no match gives null.
                for (Loc_i = __temp_7; Loc_i <= __temp_8; Loc_i++)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(GetFilter(Loc_i).Id(), Id) == 0)
                    {
                        return GetFilter(Loc_i);
                    }
                }
            }
            return null;
        }

        /// <summary>Returns a single boolean value indicating if all filters have completed its handshake algorithms</summary>
        public virtual bool HandshakeComplete()
        {
            Int32 Loc_i;
            bool Loc_bAll;
            {
                // Every filter is called even after one reports false, so each default
                // HandshakeComplete still clears its started flag. The result is true only if all
                // returned true, and true for an empty collection.
                Loc_bAll = true;
                Int32 __temp_1 = 0;
                Int32 __temp_2 = Count - 1;
                for (Loc_i = __temp_1; Loc_i <= __temp_2; Loc_i++)
                {
                    if (!GetFilter(Loc_i).HandshakeComplete())
                    {
                        Loc_bAll = false;
                    }
                }
            }
            bool Result = Loc_bAll;
            return Result;
        }

        /// <summary>Starts the filter's handshake process, if one is required</summary>
        public virtual void StartHandshake()
        {
            Int32 Loc_i;
            {
                Int32 __temp_2 = 0;
                Int32 __temp_3 = Count - 1;
                for (Loc_i = __temp_2; Loc_i <= __temp_3; Loc_i++)
                {
                    // Starts each filter in index order.
                    GetFilter(Loc_i).StartHandshake();
                }
            }
        }

        public virtual string ToJSON()
        {
            string result;
            TFilterProperties Loc_props;
            Int32 Loc_j;
            Int32 Loc_lPairs;
            TJSONObject Loc_jp;
            // Builds one pair per item, named by its FilterId, whose value is an object of that
            // item's property names and values; one item X with property k=v gives
            // {"X":{"k":"v"}}. Duplicate ids produce duplicate pair names.
            TJSONObject Loc_json = new TJSONObject();
            byte[] Loc_bytes = default(byte[]);
            try
            {
                TTransportFilterItem Loc_item;
                Int32 Loc_i;
                Int32 Loc_ln;
                {
                    Int32 __temp_8 = 0;
                    Int32 __temp_9 = Count - 1;
                    for (Loc_i = __temp_8; Loc_i <= __temp_9; Loc_i++)
                    {
                        Loc_jp = new TJSONObject();
                        Loc_item = GetItem(Loc_i) as TTransportFilterItem;
                        Loc_json.AddPair(Loc_item.FilterId, ((TJSONValue)Loc_jp));
                        Loc_props = Loc_item.Properties;
                        if (null != Loc_props)
                        {
                            {
                                Int32 __temp_10 = 0;
                                Int32 __temp_11 = (int)(Loc_props.Count - 1);
                                for (Loc_j = __temp_10; Loc_j <= __temp_11; Loc_j++)
                                {
                                    Loc_jp.AddPair(Loc_props.GetName(Loc_j), Loc_props.GetValue(Loc_j));
                                }
                            }
                        }
                    }
                }
                {
                    // The buffer is sized from EstimatedByteSize, and ToBytes returns how many
                    // bytes it filled; only that many bytes become the string.
                    Loc_ln = Loc_json.EstimatedByteSize();
                    Loc_bytes = new byte[((Loc_ln < 0 ? 0 : Loc_ln))];
                }
                {
                    Loc_lPairs = Loc_json.ToBytes(Loc_bytes, 0);
                }
            }
            finally
            {
                // The root object is freed even if serialisation throws.
                Loc_json.Free();
            }
            result = TDBXPlatform.StringOf(null, Loc_bytes, Loc_lPairs);
            return result;
        }

        public static TTransportFilterCollection FromJSON([In] string Json)
        {
            Int32 Loc_i;
            TJSONObject Loc_jp;
            Int32 Loc_j;
            TFilterProperties Loc_tp;
            TTransportFilterCollection Result;
            byte[] Loc_bytes;
            Int32 Loc_n;
            string Loc_v;
            string Loc_c;
            Result = null;
            {
                // The text is converted to bytes for the parser; input that does not parse to a
                // JSON object yields null rather than an empty collection.
                Loc_bytes = Elrevia.Delphi.Units.System.BytesOf(Json);
            }
            {
                TJSONObject LoObj = (TJSONObject.ParseJSONValue(Loc_bytes, 0, true) as TJSONObject);
                if (null != LoObj)
                {
                    Result = new TTransportFilterCollection();
                    {
                        Int32 __temp_2 = 0;
                        Int32 __temp_3 = LoObj.Size() - 1;
                        for (Loc_i = __temp_2; Loc_i <= __temp_3; Loc_i++)
                        {
                            // Each pair's name is used as a filter id; an id the factory cannot
                            // create adds no item and is skipped.
                            Loc_n = Result.AddFilter(LoObj.Get(Loc_i).JsonString.Value());
                            if (Loc_n < 0)
                            {
                                continue;
                            }
                            // Each filter's value is expected to be an object whose values are
                            // JSON strings; its names and values are gathered into a temporary
                            // list.
                            Loc_tp = new TFilterProperties();
                            Loc_jp = LoObj.Get(Loc_i).JsonValue as TJSONObject;
                            {
                                Int32 __temp_4 = 0;
                                Int32 __temp_5 = (int)(Loc_jp.Size() - 1);
                                for (Loc_j = __temp_4; Loc_j <= __temp_5; Loc_j++)
                                {
                                    Loc_v = Loc_jp.Get(Loc_j).JsonString.Value();
                                    Loc_c = (Loc_jp.Get(Loc_j).JsonValue as TJSONString).Value();
                                    Loc_tp.Add(Loc_v, Loc_c);
                                }
                            }
                            (Result.GetItem(Loc_n) as TTransportFilterItem).Properties = Loc_tp;
                            // The item's Properties setter has just Assigned this list into the
                            // item's own properties object, so the temporary can be freed.
                            Loc_tp.Free();
                        }
                    }
                    // The parsed tree is freed after all items are built.
                    LoObj.Free();
                }
            }
            return Result;
        }

        protected internal virtual string[] GetFilterIdList()
        {
            string[] result;
            Int32 Loc_i;
            string[] Loc_list;
            {
                // Entries come from each filter's Id() in index order; an empty collection gives
                // an empty array.
                Loc_list = new string[((Count < 0 ? 0 : Count))];
            }
            {
                Int32 __temp_3 = 0;
                Int32 __temp_4 = (int)((Loc_list != null ? Loc_list.Length : 0) - 1);
                for (Loc_i = __temp_3; Loc_i <= __temp_4; Loc_i++)
                {
                    Loc_list[Loc_i] = GetFilter(Loc_i).Id();
                }
            }
            result = Loc_list;
            return result;
        }

        [Browsable(false)]
        public string[] FilterIdList
        {
            get
            {
                string[] Result = GetFilterIdList();
                return Result;
            }
        }
        static TTransportFilterCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXTransport).TypeHandle);
        }

    }

    /// <summary>Transport Filter Collection Item</summary>
    [TUnitNameAttribute("ZaldeTix.DBXTransport")]
    public partial class TTransportFilterItem : TBaseTransportFilterItem
    {
        /// <summary>
        /// Id the current filter was created from, or the filter's own Id() when it was set through
        /// Filter.
        /// </summary>
        internal string FFilterId;
        /// <summary>
        /// Owned by the item: a replaced filter is freed, and so is the last one on Dispose.
        /// </summary>
        internal TTransportFilter FFilter;
        /// <summary>
        /// Name/value pairs mirroring the filter's user parameters; edits are pushed into the
        /// filter lazily.
        /// </summary>
        internal TFilterProperties FFilterProperties;
        /// <summary>
        /// Set by the properties' OnChange handler and cleared after each sync in either direction;
        /// while true, the next Filter read calls UpdateFilter.
        /// </summary>
        internal bool FFilterPropertiesChanged;

        public TTransportFilterItem(TCollection Collection) : 
            base(Collection)
        {
            // The OnChange hook is attached once the properties object exists, so later edits
            // through Properties mark the item as changed.
            OnChangeNotify(Collection as TBaseTransportFilterCollection);
            FFilterProperties = new TFilterProperties();
            FFilterProperties.OnChange = new TNotifyEvent(this.OnFilterPropertiesChange);
        }

        [TIdentifierAttribute("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Properties are freed before the filter. FreeAndNil takes an object variable by
                // ref, so each field goes through a local and is reassigned from the nulled local.
                object Temp_5 = FFilterProperties;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp_5);
                FFilterProperties = Temp_5 as TFilterProperties;
                object Temp_6 = FFilter;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp_6);
                FFilter = Temp_6 as TTransportFilter;
                base.Dispose();
                Disposed_ = true;
            }
        }


        protected internal virtual void SetFilterId([In] string FilterId)
        {
            // Setting the same id again keeps the existing filter and its properties untouched.
            if (Elrevia.Delphi.Units.System.CompareStr(FilterId, FFilterId) != 0)
            {
                // The old filter is freed before the factory call. If the id is unknown, the item
                // is left with no filter while FFilterId keeps the old id, and an exception is
                // raised.
                object Temp_2 = FFilter;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp_2);
                FFilter = Temp_2 as TTransportFilter;
                FFilter = TTransportFilterFactory.CreateFilter(FilterId);
                if (null != FFilter)
                {
                    FFilterId = FilterId;
                    // Properties are reloaded from the new filter's user parameters, discarding
                    // values that belonged to the old filter.
                    UpdateFilterProperties();
                    NotifyChange();
                }
                else
                {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIllegalArgument"));
                }
            }
        }

        protected internal virtual string GetFilterId()
        {
            string result = FFilterId;
            return result;
        }

        protected internal virtual TTransportFilter GetFilter()
        {
            // Lazy sync: edits made to Properties since the last sync are applied to the filter
            // before it is handed out.
            if (null != FFilter && FFilterPropertiesChanged)
            {
                UpdateFilter();
            }
            TTransportFilter result = FFilter;
            return result;
        }

        protected internal virtual void SetFilter([In] TTransportFilter Filter)
        {
            // Filter must not be null, since its Id() is read; the previous filter is freed first
            // and the new one becomes owned by the item.
            object Temp_2 = FFilter;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Temp_2);
            FFilter = Temp_2 as TTransportFilter;
            FFilter = Filter;
            FFilterId = Filter.Id();
            UpdateFilterProperties();
            NotifyChange();
        }

        protected internal virtual void SetProperties([In] TFilterProperties Value)
        {
            // Copies the values into the item's own properties object; the caller keeps ownership
            // of Value.
            FFilterProperties.Assign(Value);
            NotifyChange();
        }

        protected internal virtual TFilterProperties GetProperties()
        {
            TFilterProperties result = FFilterProperties;
            return result;
        }

        internal void UpdateFilterProperties()
        {
            // Rebuilds the list from scratch with one pair per user parameter name and the
            // filter's current value. Example: names a and b give pairs a=GetParameterValue("a")
            // and b=GetParameterValue("b").
            FFilterProperties.Clear();
            if (null != FFilter)
            {
                string[] Loc_names = FFilter.UserParameters;
                Int32 Loc_i;
                {
                    Int32 __temp_1 = 0;
                    Int32 __temp_2 = (int)((Loc_names != null ? Loc_names.Length : 0) - 1);
                    for (Loc_i = __temp_1; Loc_i <= __temp_2; Loc_i++)
                    {
                        string Loc_val = FFilter.GetParameterValue(Loc_names[Loc_i]);
                        FFilterProperties.Add(Loc_names[Loc_i], Loc_val);
                    }
                }
            }
            // Cleared last, so whatever Clear and Add do to the flag, a list just read from the
            // filter is not written back on the next Filter read.
            FFilterPropertiesChanged = false;
        }

        internal void UpdateFilter()
        {
            if (null != FFilter)
            {
                Int32 Loc_i;
                {
                    Int32 __temp_2 = 0;
                    // Every pair is passed to SetParameterValue in order; its result is not
                    // checked, so a name the filter rejects leaves no trace.
                    Int32 __temp_3 = FFilterProperties.Count - 1;
                    for (Loc_i = __temp_2; Loc_i <= __temp_3; Loc_i++)
                    {
                        FFilter.SetParameterValue(FFilterProperties.GetName(Loc_i), FFilterProperties.GetValue(Loc_i));
                    }
                }
            }
            FFilterPropertiesChanged = false;
        }

        internal void OnFilterPropertiesChange(object Sender)
        {
            // Only marks the list as changed; the filter is updated on the next Filter read.
            FFilterPropertiesChanged = true;
        }

        [Browsable(false)] 
        public TTransportFilter Filter
        {
            get
            {
                TTransportFilter result = GetFilter();
                return result;
            }
            set
            {
                SetFilter(value);
            }
        }

        /// <summary>
        /// Assigning an id recreates the filter through SetFilterId.
        /// </summary>
        [Browsable(true)]
        public string FilterId
        {
            get
            {
                string result = GetFilterId();
                return result;
            }
            set
            {
                SetFilterId(value);
            }
        }

        [Browsable(true)]
        public TFilterProperties Properties
        {
            get
            {
                TFilterProperties result = GetProperties();
                return result;
            }
            set
            {
                SetProperties(value);
            }
        }
        static TTransportFilterItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXTransport).TypeHandle);
        }

    }
}
