/*
 * Wraps another channel and, when both peers agree, passes every message through a list of
 * transport filters. The first Read or Write on a fresh channel runs a handshake over 5-byte
 * headers. The writing side sends a filter query. The reading side answers with either a no-filter
 * header or its own filter parameters. Both sides then exchange parameters, public-key filters
 * first, until HandshakeComplete. After that FFilterFlag stays Filtered or Regular. Filtered
 * writes go out as a length header plus a filtered payload. Filtered reads decode one frame into
 * FLeftover and hand it out across calls. The channel owns FDelegate, and owns its filter list
 * when FOwnFilterList is set.
 */
using ZaldeTix;
using ZaldeTix.Common;
using System;

using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
    //------------------------------------------------------------------
    /// <summary>
    /// TDBXFilterSocketChannel
    /// </summary>
    //-------------------------------------------------------------------

    [TUnitName("ZaldeTix.DBXTransportFilter")]
    public class TDBXFilterSocketChannel : TDbxChannel
    {
        /// <summary>
        /// Handshake-state codes held in FFilterFlag. They are static and every constructor
        /// reassigns them, so all instances share the values 0, 1 and -1.
        /// </summary>
        public static int Pendant;

        public static int Filtered;

        public static int Regular;

        /// <summary>
        /// Filters applied in list order to every filtered payload; null or empty means this side
        /// has no filters.
        /// </summary>
        internal TTransportFilterCollection FFilterList;

        /// <summary>
        /// True when this channel created FFilterList itself (SetFilterList, SetDBXProperties or
        /// RestoreFilterList), so Dispose must free the collection and its filters.
        /// </summary>
        internal bool FOwnFilterList;

        /// <summary>
        /// Five-byte scratch buffer reused for every header sent or received.
        /// ReceiveAndSetConfederateFilterParameters decodes whatever header was last read into it.
        /// </summary>
        internal byte[] FHeaderData;

        /// <summary>
        /// Underlying channel that carries the bytes; Dispose frees it.
        /// </summary>
        internal TDbxChannel FDelegate;

        /// <summary>
        /// Pendant until the first Read or Write finishes the handshake, then Filtered or Regular
        /// for the rest of the channel's life.
        /// </summary>
        internal int FFilterFlag;

        /// <summary>
        /// Decoded bytes of the last filtered frame that Read has not yet returned; null when none
        /// remain.
        /// </summary>
        internal byte[] FLeftover;

        /// <summary>
        /// Index in FLeftover of the next byte to return.
        /// </summary>
        internal int FLeftoverPos;

        public virtual bool HasLeftover()
        {
            bool Result = FLeftover != null;

            return Result;
        }

        /// <summary>
        /// Allocates the 5-byte header buffer and starts in the Pendant state with no owned filter
        /// list.
        /// </summary>
        public TDBXFilterSocketChannel() : base()
        {
            Pendant = 0;
            Filtered = 1;
            Regular = -1;
            FHeaderData = ResizeArray(FHeaderData,5);
            FFilterFlag = TDBXFilterSocketChannel.Pendant;
            FOwnFilterList = false;
        }

        /// <summary>
        /// Copies List through the FilterList setter, so the channel owns a fresh collection and
        /// the caller keeps ownership of List.
        /// </summary>
        public TDBXFilterSocketChannel([System.Runtime.InteropServices.In] TTransportFilterCollection List) : this()
        {
            Pendant = 0;
            Filtered = 1;
            Regular = -1;
            FilterList = List;
        }
        

        [TIdentifier("Destroy")] // delphi original Identifier
        public override void  Dispose()
        {
            // Disposed_ makes repeated calls do nothing.
            if (!Disposed_) {
                if (FOwnFilterList && FFilterList != null ) {
                    {
                        // Owned filters are freed from last to first before the collection itself;
                        // an empty list skips the loop.
                        int LCV = FFilterList.Count - 1;

                        if (LCV >= 0) {
                            do {
                                FFilterList[LCV].Free();
                                LCV = LCV - 1;
                            }
                            while (LCV != -1)
                            ;
                        }
                    }
                    object LocalObjectRef = FFilterList;
                    SysUtils.FreeAndNil(ref LocalObjectRef);
                    FFilterList = LocalObjectRef as TTransportFilterCollection;
                }
                if (FDelegate != null ) {
                    FDelegate.Free();
                    FDelegate = null;
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns false for a null list as well as an empty one. Either case lets Read serve a
        /// peer that never sent a filter query.
        /// </summary>
        public virtual bool HasFilters()
        {
            bool Result = (FFilterList != null && FFilterList.Count != 0) ? true : false;

            return Result;
        }



        /// <summary>
        /// Reads into Buffer at Offset and returns the byte count or -1. On the first call it runs
        /// the reading side of the handshake before any data is returned.
        /// </summary>
        public override int Read([System.Runtime.InteropServices.In] Byte[] Buffer, [System.Runtime.InteropServices.In] int Offset, [System.Runtime.InteropServices.In] int Count)
        {
            Byte[] RawHeader = { };

            int Result = 0;

            TDBXFilterSocketChannel LSelf = this;

            int PayloadLen;

            // The first 5 bytes decide the mode. A filter query starts the handshake; anything
            // else is data from a peer that sent no query.
            if (LSelf.FFilterFlag == TDBXFilterSocketChannel.Pendant) {
                if (!LSelf.FillBuffer(LSelf.FHeaderData, 0, 5)) {
                    return -1;
                }
                if (TTransportFilterTools.IsFilterQuery(LSelf.FHeaderData)) {
                    if (LSelf.HasFilters()) {
                        LSelf.FFilterFlag = TDBXFilterSocketChannel.Filtered;
                        // With public-key filters, their parameters are exchanged first in plain
                        // form, so the later parameter messages can be encrypted by them.
                        LSelf.FFilterList.StartHandshake();
                        bool PublicKeyCryptography = TTransportFilterTools.HasPublicKeyCryptography(LSelf.FFilterList);
                        if (PublicKeyCryptography) {
                            if (LSelf.SendFilterParameters(true) < 0) {
                                return -1;
                            }
                            if (!LSelf.FillBuffer(LSelf.FHeaderData, 0, 5)) {
                                return -1;
                            }
                            if (LSelf.ReceiveAndSetConfederateFilterParameters(false) < 0) {
                                return -1;
                            }
                        }
                        // The other filters' parameters are sent through the public-key filters.
                        // The peer's reply is decrypted only when public-key filters exist.
                        if (LSelf.SendFilterParameters(false) < 0) {
                            return -1;
                        }
                        if (!LSelf.FillBuffer(LSelf.FHeaderData, 0, 5)) {
                            return -1;
                        }
                        if (LSelf.ReceiveAndSetConfederateFilterParameters(PublicKeyCryptography) < 0) {
                            return -1;
                        }
                        // A completed handshake falls through to the Filtered branch below, so
                        // this same call already returns decoded bytes from the first data frame.
                        if (!LSelf.FFilterList.HandshakeComplete()) {
                            return -1;
                        }
                    }
                    else {
                        // With no local filters, the reply is a no-filter header; the channel
                        // stays Regular and reads straight from the delegate.
                        LSelf.FFilterFlag = TDBXFilterSocketChannel.Regular;
                        if (LSelf.FDelegate.Write(TTransportFilterTools.NoFilter(LSelf.FHeaderData), 0, 5) < 0) {
                            return -1;
                        }
                        return LSelf.FDelegate.Read(Buffer, Offset, Count);
                    }
                }
                else {
                    // A peer that skipped the query cannot be served when filters are configured.
                    if (LSelf.HasFilters()) {
                        return -1;
                    }
                    LSelf.FFilterFlag = TDBXFilterSocketChannel.Regular;
                    // The 5 header bytes already read belong to the data. They lead the buffer,
                    // the rest is read after them, and the result counts them, e.g. 5 + 95 = 100.
                    TDBXPlatform.CopyByteArray(LSelf.FHeaderData, 0, Buffer, Offset, 5);
                    int Actual = LSelf.FDelegate.Read(Buffer, Offset + 5, Count - 5);
                    if (Actual < 0) {
                        return -1;
                    }
                    return 5 + Actual;
                }
            }
            if (LSelf.FFilterFlag == TDBXFilterSocketChannel.Filtered) {
                // A frame is decoded whole and handed out over as many calls as Count requires, so
                // the delegate is read only once FLeftover is empty.
                if (LSelf.HasLeftover()) {
                    Result = LSelf.ConsumeLeftover(Buffer, Offset, Count);
                }
                else if (!LSelf.FillBuffer(LSelf.FHeaderData, 0, 5)) {
                    Result = -1;
                }
                else {
                    // Each frame is a 5-byte length header followed by that many filtered bytes.
                    PayloadLen = TTransportFilterTools.DecodeDataLen(LSelf.FHeaderData);
                    if (PayloadLen < 0) {
                        Result = -1;
                    }
                    else {
                        if (!LSelf.FillPayload(PayloadLen, out RawHeader)) {
                            Result = -1;
                        }
                        else {
                            Debug.Assert((RawHeader == null ? 0 : RawHeader.Length) == PayloadLen, "Assertion failure");
                            // Decodes with the non-public-key filters, then returns up to Count
                            // bytes from the start of the result.
                            byte[] X = LSelf.FilterDataRead(RawHeader, PayloadLen, false);
                            LSelf.SetLeftover(X, 0);
                            Result = LSelf.ConsumeLeftover(Buffer, Offset, Count);
                        }
                    }
                }
            }
            else {
                // Regular mode passes reads straight through.
                Result = LSelf.FDelegate.Read(Buffer, Offset, Count);
            }
            return Result;
        }

        /// <summary>
        /// Writes Count bytes from Buffer and returns the delegate's count or -1. The first
        /// non-empty call runs the querying side of the handshake.
        /// </summary>
        public override int Write([System.Runtime.InteropServices.In] Byte[] Buffer, [System.Runtime.InteropServices.In] int Offset, [System.Runtime.InteropServices.In] int Count)
        {
            int Result = 0;

            TDBXFilterSocketChannel LSelf = this;

            int     LCV;

            bool PublicKey = true;

            TTransportFilter LFilter;

            bool HasPublicKey = false;

            // A zero-length write returns before the handshake, so it never changes FFilterFlag.
            if (Count == 0) {
                return 0;
            }
            if (LSelf.FFilterFlag == TDBXFilterSocketChannel.Pendant) {
                // Sends the filter query and reads the reply header. That header is either a
                // no-filter header or the header of the peer's first parameter message.
                if (LSelf.FDelegate.Write(TTransportFilterTools.FilterQuery(LSelf.FHeaderData), 0, 5) < 0) {
                    return -1;
                }
                if (!LSelf.FillBuffer(LSelf.FHeaderData, 0, 5)) {
                    return -1;
                }
                if (!TTransportFilterTools.HasNoFilter(LSelf.FHeaderData) && TTransportFilterTools.HasPublicKey(LSelf.FHeaderData)) {
                    HasPublicKey = true;
                }
                // If the peer offers no public key, no local public-key filter can be matched, and
                // the call throws TDBXError naming that filter.
                if (!HasPublicKey && LSelf.FFilterList != null ) {
                    {
                        LCV = LSelf.FFilterList.Count - 1;

                        if (LCV >= 0) {
                            do {
                                LFilter = LSelf.FFilterList.GetFilter(LCV);
                                if (LFilter.PublicKeyCryptograph == PublicKey) {
                                    throw new TDBXError(0, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SNoMatchingFilter"), new object[] {LFilter.Id()}));
                                }
                                LCV = LCV - 1;
                            }
                            while (LCV != -1)
                            ;
                        }
                    }
                }
                if (TTransportFilterTools.HasNoFilter(LSelf.FHeaderData)) {
                    LSelf.FFilterFlag = TDBXFilterSocketChannel.Regular;
                }
                else {
                    LSelf.FFilterFlag = TDBXFilterSocketChannel.Filtered;
                    // Message order mirrors Read: take the peer's plain public-key parameters,
                    // send ours in plain form, then read the peer's other parameters decrypted by
                    // the public-key filters.
                    if (HasPublicKey) {
                        if (LSelf.ReceiveAndSetConfederateFilterParameters(false) < 0) {
                            return -1;
                        }
                        if (LSelf.SendFilterParameters(true) < 0) {
                            return -1;
                        }
                        if (!LSelf.FillBuffer(LSelf.FHeaderData, 0, 5) || LSelf.ReceiveAndSetConfederateFilterParameters(true) < 0) {
                            return -1;
                        }
                    }
                    else if (LSelf.ReceiveAndSetConfederateFilterParameters(false) < 0) {
                        return -1;
                    }
                    // Our non-public-key parameters go last, passed through the public-key filters
                    // by SendFilterParameters.
                    if (LSelf.SendFilterParameters(false) < 0) {
                        return -1;
                    }
                    if (!LSelf.FFilterList.HandshakeComplete()) {
                        return -1;
                    }
                }
            }
            if (LSelf.FFilterFlag == TDBXFilterSocketChannel.Filtered) {
                // FilterDataWrite copies from index 0 of Buffer, so the filtered path takes Count
                // bytes from the start of Buffer whatever Offset is.
                Debug.Assert(Offset == 0, "Assertion failure");
                Byte[] LFilteredData = LSelf.FilterDataWrite(Buffer, Count, false);
                // The header carries the filtered length, which can differ from Count. The result
                // is the delegate's count for that filtered payload.
                TTransportFilterTools.EncodeDataLength(LSelf.FHeaderData, LFilteredData == null ? 0 : LFilteredData.Length);
                if (LSelf.FDelegate.Write(LSelf.FHeaderData, 0, 5) == -1) {
                    Result = -1;
                }
                else Result = LSelf.FDelegate.Write(LFilteredData, 0, LFilteredData == null ? 0 : LFilteredData.Length);
            }
            else {
                Result = LSelf.FDelegate.Write(Buffer, Offset, Count);
            }
            return Result;
        }

        /// <summary>
        /// Only forwarded to the delegate; FFilterFlag and the filter list stay as they are.
        /// </summary>
        public override void  Close()
        {
            FDelegate.Close();
        }

        public override void  Open()
        {
            FDelegate.Open();
        }

        protected internal virtual int GetFlag()
        {
            int Result = FFilterFlag;

            return Result;
        }

        /// <summary>
        /// Replaces the delegate reference; the previous delegate is not freed here.
        /// </summary>
        protected internal virtual void  SetChannel([System.Runtime.InteropServices.In] TDbxChannel
        Channel)
        {
            TDBXFilterSocketChannel LSelf = this;

            LSelf.FDelegate = Channel;
        }

        /// <summary>
        /// Builds an owned copy. Each filter is recreated by its Id through TTransportFilterFactory
        /// and given the source filter's user parameter values, so the channel never holds the
        /// caller's collection or filter objects.
        /// </summary>
        protected internal virtual void  SetFilterList([System.Runtime.InteropServices.In] TTransportFilterCollection
        Filters)
        {
            TDBXFilterSocketChannel LSelf = this;

            TTransportFilter LFilter;

            TTransportFilter LNewFilter;

            String[] LParameters;

            // A previously owned collection is freed before the new one replaces it.
            if (FOwnFilterList && FFilterList != null ) {
                FFilterList.Free();
            }
            FFilterList = new TTransportFilterCollection();
            FOwnFilterList = true;
            for (int LCV = 0; LCV <= Filters.Count - 1; LCV++) {
                LFilter = Filters.GetFilter(LCV);
                LNewFilter = TTransportFilterFactory.CreateFilter(LFilter.Id());
                LParameters = LFilter.UserParameters;
                for (int LCV1 = 0; LCV1 <= (LParameters == null ? 0 : LParameters.Length) - 1; LCV1++) {
                    LNewFilter.SetParameterValue(LParameters[LCV1], LFilter.GetParameterValue(LParameters[LCV1]));
                }
                LSelf.FFilterList.AddFilter(LNewFilter);
            }
        }


        /// <summary>
        /// Channel info comes from the delegate.
        /// </summary>
        protected internal override TDBXChannelInfo GetChannelInfo()
        {
            TDBXChannelInfo Result = FDelegate.ChannelInfo;

            return Result;
        }

        protected internal override TDBXProperties GetDBXProperties()
        {
            TDBXProperties Result = FDelegate.DBXProperties;

            return Result;
        }

        /// <summary>
        /// Passes the properties to the delegate. A non-empty Filters property replaces FFilterList
        /// with a collection parsed from its JSON, which the channel then owns.
        /// </summary>
        protected internal override void  SetDBXProperties([System.Runtime.InteropServices.In] TDBXProperties
                                                       Properties)
        {
            TDBXFilterSocketChannel LSelf = this;

            String S;

            LSelf.FDelegate.DBXProperties = Properties;
            S = Properties["Filters"];
            if ((S == null ? 0 : S.Length) > 0) {
                FFilterList = TTransportFilterCollection.FromJSON(S);
                FOwnFilterList = true;
            }
        }

        /// <summary>
        /// Returns false when no delegate is set.
        /// </summary>
        protected internal override bool IsConnectionLost()
        {
            TDBXFilterSocketChannel LSelf = this;

            bool Result = LSelf.FDelegate != null && LSelf.FDelegate.ConnectionLost ? true : false;

            return Result;
        }


        /// <summary>
        /// Copies up to Len unread bytes of FLeftover into Data and clears FLeftover once every
        /// byte is used. For a 10-byte frame and Len 4, three calls return 4, 4 and 2, and the
        /// third leaves FLeftover null.
        /// </summary>
        internal int ConsumeLeftover([System.Runtime.InteropServices.In] Byte[] Data, [System.Runtime.InteropServices.In] int Offset, [System.Runtime.InteropServices.In] int Len)
        {
            int Result = 0;

            TDBXFilterSocketChannel LSelf = this;

            int Ready = (LSelf.FLeftover == null ? 0 : LSelf.FLeftover.Length) - LSelf.FLeftoverPos;

            if (Ready > Len) {
                Ready = Len;
            }
            TDBXPlatform.CopyByteArray(FLeftover, FLeftoverPos, Data, Offset, Ready);
            FLeftoverPos += Ready;
            if (FLeftoverPos >= (FLeftover == null ? 0 : FLeftover.Length) ) {
                FLeftoverPos = 0;
                FLeftover = null;
            }
            Result = Ready;
            return Result;
        }

        /// <summary>
        /// Replaces any unread bytes. Read calls it only after FLeftover is empty.
        /// </summary>
        internal void  SetLeftover([System.Runtime.InteropServices.In] Byte[] Data, [System.Runtime.InteropServices.In] int Offset)
        {
            TDBXFilterSocketChannel LSelf = this;

            LSelf.FLeftover = Data;
            LSelf.FLeftoverPos = Offset;
        }

        /// <summary>
        /// Builds a JSON object that maps each filter Id to an object of parameter names and
        /// values. Only filters whose PublicKeyCryptograph equals the flag are taken. A nil value
        /// becomes JSON null, and a null or empty list gives an empty object.
        /// </summary>
        internal TJSONObject FilterParameters([System.Runtime.InteropServices.In] bool OnlyPublicKeyCryptographs)
        {
            TJSONPair     pair;

            TTransportFilter     Filter;

            TDBXFilterSocketChannel LSelf = this;

            TJSONObject Result = new TJSONObject();

            TJSONObject     JsonParameters;

            String[] LParameters;

            String     LValue;

            TJSONObject jfilter = Result;

            if (LSelf.FFilterList != null && LSelf.FFilterList.Count > 0) {
                for (int LCV = 0; LCV <= LSelf.FFilterList.Count - 1; LCV++) {
                    Filter = LSelf.FFilterList.GetFilter(LCV);
                    if (Filter.PublicKeyCryptograph == OnlyPublicKeyCryptographs) {
                        pair = new TJSONPair();
                        jfilter.AddPair(pair);
                        pair.JsonString = new TJSONString(Filter.Id());
                        JsonParameters = new TJSONObject();
                        pair.JsonValue = JsonParameters;
                        LParameters = Filter.Parameters;
                        if (LParameters != null ) {
                            if ((LParameters == null ? 0 : LParameters.Length) > 0) {
                                for (int LCV1 = 0; LCV1 <= LParameters.Length - 1; LCV1++) {
                                    pair = new TJSONPair();
                                    pair.JsonString = new TJSONString(LParameters[LCV1]);
                                    LValue = Filter.GetParameterValue(LParameters[LCV1]);
                                    if (!ZaldeTix.Units.DBXPlatform.StringIsNil(LValue)) {
                                        pair.JsonValue = new TJSONString(LValue);
                                    }
                                    else {
                                        pair.JsonValue = new TJSONNull();
                                    }
                                    JsonParameters.AddPair(pair);
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Parses the peer's parameter JSON from Data at Pos and applies each value to the matching
        /// local filter, creating and appending filters the list lacks. Returns false if parsing
        /// yields nothing. Throws TDBXError for an unregistered filter name or a rejected
        /// parameter, freeing the parsed object first.
        /// </summary>
        internal bool RestoreFilterList([System.Runtime.InteropServices.In] Byte[] Data, [System.Runtime.InteropServices.In] int Pos)
        {
            TJSONPair     LPair;

            TTransportFilter     LFilter;

            TJSONObject     Parameters;

            int         LCV;

            TJSONValue     LJsonValue;

            String     LFilterName;

            String     LName;

            String     LValue;

            TJSONObject jfilters;

            TDBXFilterSocketChannel LSelf = this;

            Boolean     NewFilter = false;

            // With no list yet, one is created and owned so the peer's filters can be added to it.
            if (LSelf.FFilterList == null ) {
                LSelf.FFilterList = new TTransportFilterCollection();
                LSelf.FOwnFilterList = true;
            }
            jfilters = new TJSONObject();
            if (jfilters.Parse(Data, Pos) <= 0) {
                jfilters.Free();
                return false;
            }
            {
                // Pairs are visited from last to first.
                LCV = jfilters.Size() - 1;

                if (LCV >= 0) {
                    do {
                        NewFilter = false;
                        LPair = jfilters.Get(LCV);
                        LFilterName = LPair.JsonString.Value();
                        LFilter = LSelf.FFilterList.GetFilter(LFilterName);
                        if (LFilter == null ) {
                            LFilter = TTransportFilterFactory.CreateFilter(LFilterName);
                            if (LFilter == null ) {
                                jfilters.Free();
                                throw new TDBXError(0, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SFilterNotRegistered"), new object[] {LFilterName}));
                            }
                            NewFilter = true;
                        }
                        // Every filter named by the peer is marked as not a server instance, bound
                        // to this list and restarted in its handshake before the peer's values are
                        // set.
                        LFilter.ServerInstance = false;
                        LFilter.FilterCollection = LSelf.FFilterList;
                        LFilter.StartHandshake();
                        Parameters = LPair.JsonValue as TJSONObject;
                        for (int LCV1 = 0; LCV1 <= Parameters.Size() - 1; LCV1++) {
                            LPair = Parameters.Get(LCV1);
                            LName = LPair.JsonString.Value();
                            LJsonValue = LPair.JsonValue;
                            // JSON null is passed on as a null string.
                            if (LJsonValue.Null) {
                                LValue = null;
                            }
                            else LValue = (LJsonValue as TJSONString).Value();
                            if (!LFilter.SetConfederateParameter(LName, LValue)) {
                                jfilters.Free();
                                throw new TDBXError(0, SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SInvalidFilterParameter"), new object[] {LFilter.Id(), LName, LValue}));
                            }
                        }
                        if (NewFilter) {
                            LSelf.FFilterList.AddFilter(LFilter);
                        }
                        LCV = LCV - 1;
                    }
                    while (LCV != -1)
                    ;
                }
            }
            jfilters.Free();
            return true;
        }


        /// <summary>
        /// Keeps reading from the delegate until exactly Count bytes fill Buffer from Offset, since
        /// one Read may return fewer. A -1 from the delegate gives false, and Count 0 returns true
        /// without reading.
        /// </summary>
        internal bool FillBuffer([System.Runtime.InteropServices.In] Byte[] Buffer, [System.Runtime.InteropServices.In] int Offset, [System.Runtime.InteropServices.In] int Count)
        {
            TDBXFilterSocketChannel LSelf = this;

            int Read = 0;

            int     Actual;

            if (Read < Count) {
                do {
                    Actual = LSelf.FDelegate.Read(Buffer, Offset + Read, Count - Read);
                    if (Actual == -1) {
                        return false;
                    }
                    Read += Actual;
                }
                while(Read < Count);
            }
            Debug.Assert(Read == Count, "Assertion failure");
            return true;
        }

        /// <summary>
        /// Serialises FilterParameters for the chosen group and writes a 5-byte header, then the
        /// payload. Public-key parameters go out plain under a public-key length header. The rest
        /// are first passed through the public-key filters and sent under a data length header.
        /// Returns the delegate's count, or -1 on failure including a thrown TDBXError.
        /// </summary>
        internal int SendFilterParameters([System.Runtime.InteropServices.In] bool OnlyPublickKeyCryptographs)
        {
            byte[] RawHeader = { };

            int Result = 0;

            Byte[] S = { };

            TDBXFilterSocketChannel LSelf = this;

            TJSONObject     JsonParameters;

            int     Len;

            RawHeader = ResizeArray(RawHeader,5);
            try {
                JsonParameters = LSelf.FilterParameters(OnlyPublickKeyCryptographs);
                Len = JsonParameters.EstimatedByteSize();
                S = ResizeArray(S,Len);
                // EstimatedByteSize only sizes the buffer. ToBytes gives the real length, and only
                // that many bytes are filtered or written.
                Len = JsonParameters.ToBytes(S, 0);
                object LocalObjectRef = JsonParameters;
                SysUtils.FreeAndNil(ref LocalObjectRef);
                JsonParameters = LocalObjectRef as TJSONObject;
                if (!OnlyPublickKeyCryptographs) {
                    S = LSelf.FilterDataWrite(S, Len, true);
                    Len = S == null ? 0 : S.Length;
                    TTransportFilterTools.EncodeDataLength(RawHeader, Len);
                }
                else TTransportFilterTools.EncodePublicKeyLength(RawHeader, Len);
                if (LSelf.FDelegate.Write(RawHeader, 0, 5) < 0) {
                    Result = -1;
                }
                else Result = LSelf.FDelegate.Write(S, 0, Len);
            }
            catch (TDBXError) {
                Result = -1;
            }
            return Result;
        }

        /// <summary>
        /// Reads the payload whose length is in the header the caller has just placed in
        /// FHeaderData. It decrypts the payload with the public-key filters when
        /// PublicKeyEncrypted, then applies it through RestoreFilterList. Returns 0 on success or
        /// -1.
        /// </summary>
        internal int ReceiveAndSetConfederateFilterParameters([System.Runtime.InteropServices.In] bool PublicKeyEncrypted)
        {
            TDBXFilterSocketChannel LSelf = this;

            int Len = TTransportFilterTools.DecodeDataLen(LSelf.FHeaderData);

            Byte[] S = { };

            if (Len < 0) {
                return -1;
            }
            if (!LSelf.FillPayload(Len, out S)) {
                return -1;
            }
            if (PublicKeyEncrypted) {
                S = LSelf.FilterDataRead(S, Len, true);
            }
            if (!LSelf.RestoreFilterList(S, 0)) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Copies the first Count bytes of Data and runs them through ProcessOutput of each filter
        /// in the chosen group, in list order, each filter taking the previous one's output.
        /// </summary>
        internal Byte[] FilterDataRead([System.Runtime.InteropServices.In] Byte[] Data, [System.Runtime.InteropServices.In] int Count, [System.Runtime.InteropServices.In] bool
        OnlyPublikKeyCryptographs)
        {
            Byte[] Result = { };

            TTransportFilter     LFilter;

            byte[] Target = { };

            TDBXFilterSocketChannel LSelf = this;

            Target = ResizeArray(Target,Count);
            TDBXPlatform.CopyByteArray(Data, 0, Target, 0, Count);
            for (int LCV = 0; LCV <= LSelf.FFilterList.Count - 1; LCV++) {
                LFilter = LSelf.FFilterList.GetFilter(LCV);
                if (LFilter.PublicKeyCryptograph == OnlyPublikKeyCryptographs) {
                    Target = LFilter.ProcessOutput(Target);
                }
            }
            Result = Target;
            return Result;
        }

        /// <summary>
        /// Mirror of FilterDataRead for outgoing bytes: the same copy of Count bytes and the same
        /// list order, but through each filter's ProcessInput.
        /// </summary>
        internal Byte[] FilterDataWrite([System.Runtime.InteropServices.In] Byte[] Data, [System.Runtime.InteropServices.In] int Count, [System.Runtime.InteropServices.In] bool
        OnlyPublikKeyCryptographs)
        {
            Byte[] Result = { };

            TTransportFilter     LFilter;

            byte[] Target = { };

            TDBXFilterSocketChannel LSelf = this;

            Target = ResizeArray(Target,Count);
            TDBXPlatform.CopyByteArray(Data, 0, Target, 0, Count);
            for (int LCV = 0; LCV <= LSelf.FFilterList.Count - 1; LCV++) {
                LFilter = LSelf.FFilterList.GetFilter(LCV);
                if (LFilter.PublicKeyCryptograph == OnlyPublikKeyCryptographs) {
                    Target = LFilter.ProcessInput(Target);
                }
            }
            Result = Target;
            return Result;
        }

        /// <summary>
        /// Returns a new array of Length bytes holding the start of Source; a negative Length gives
        /// an empty array. A shorter Source leaves zeros after it, e.g. 3 bytes into Length 5 gives
        /// those 3 bytes and two zeros.
        /// </summary>
        private static byte[] ResizeArray(byte[] Source, int Length)
        {
            byte[] Target = new byte[Length < 0 ? 0 : Length];
            if (Length > 0 && Source != null) {
                int Copied = Source.Length > Length ? Length : Source.Length;
                if (Copied > 0) {
                    Array.Copy(Source, Target, Copied);
                }
            }
            return Target;
        }

        /// <summary>
        /// Reads exactly Length bytes into a new array. The array starts at no more than 4096 bytes
        /// and doubles until the next doubling would pass Length, then grows to Length itself. For
        /// Length 10000: read 4096, grow to 8192 and read 4096 more, grow to 10000 and read the
        /// last 1808. Length 0 gives an empty array and true.
        /// </summary>
        private bool FillPayload(int Length, out byte[] Payload)
        {
            Payload = new byte[Length < 4096 ? Length : 4096];
            int Read = 0;
            while (Read < Length) {
                if (Read == Payload.Length) {
                    int Size = Payload.Length > Length - Payload.Length ? Length : Payload.Length * 2;
                    Array.Resize(ref Payload, Size);
                }
                if (!FillBuffer(Payload, Read, Payload.Length - Read)) {
                    return false;
                }
                Read = Payload.Length;
            }
            return true;
        }
        
#region PROPERTIES

        /// <summary>
        /// Current handshake state: Pendant, Filtered or Regular.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Flag {
            get {
                return GetFlag();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ZaldeTix.TDbxChannel Channel {
            get {
                return FDelegate;
            }
            set {
                SetChannel(value);
            }
        }

        /// <summary>
        /// Write-only; assigning copies the collection as SetFilterList describes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ZaldeTix.TTransportFilterCollection FilterList {
            set {
                SetFilterList(value);
            }
        }

#endregion PROPERTIES

    }//class
}
