// Stands in for the remote data ("Datasnap") server that the client driver (004) connects to, which
// this machine does not have. It listens on this machine, takes each client through the client's own
// filter channel (TDBXFilterSocketChannel: its read side answers the filter query the client sends
// first, with this server's filters, if any) and answers, with the client's own JSON stream writer,
// the messages the client sends to open and use a session: connect (checking the user and password
// the server is given, if any), the metadata query GetDatabase the open sends (its table written by
// the client's own JSON connection handler), txbegin, txend and disconnect. Any other method or
// command is answered with an error reply: server methods and SQL commands are not served.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZaldeTix;

namespace DatasnapServer
{
    public sealed class DatasnapServer : IDisposable
    {
        public const string ProductName = "Datasnap stand-in";
        private readonly TcpListener FListener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string FFilters;
        private readonly string FUser;
        private readonly string FPassword;
        private int FLastHandle;

        /// <summary>Messages served, one line each ("connect 1", "txbegin 1" ...), for the caller to print.</summary>
        public readonly List<string> Log = new List<string>();

        /// <param name="Filters">the server's transport filters, in the "Filters" property's JSON form, or null</param>
        /// <param name="User">the DSAuthenticationUser a client must give with Password, or null for any</param>
        public DatasnapServer(string Filters, string User, string Password)
        {
            FFilters = Filters;
            FUser = User;
            FPassword = Password;
            FListener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)FListener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            FListener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient Client = FListener.AcceptTcpClient();
                    new Thread(() => Serve(Client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient Client)
        {
            using (Client)
            {
                TDBXFilterSocketChannel Channel = new TDBXFilterSocketChannel();
                Channel.Channel = new StreamChannel(Client.GetStream());
                TDBXProperties Properties = new TDBXProperties();
                if (FFilters != null)
                    Properties["Filters"] = FFilters;
                Channel.DBXProperties = Properties;
                TDBXJSonStreamWriter Writer = new TDBXJSonStreamWriter();
                Writer.DbxChannel = Channel;
                Writer.Open();
                MessageReader Reader = new MessageReader(Channel);
                try
                {
                    TJSONObject Message;
                    while ((Message = Reader.Next()) != null)
                        if (!Answer(Message, Writer))
                            break;
                }
                catch (IOException)
                {
                }
                catch (Exception E)
                {
                    lock (Log)
                        Log.Add("error: " + E.Message);
                }
            }
        }

        /// <summary>Answers one message; false after a disconnect.</summary>
        private bool Answer(TJSONObject Message, TDBXJSonStreamWriter Writer)
        {
            string Method = ((TJSONString)Message.Get("method").JsonValue).Value();
            TJSONArray Params = Message.Get("params").JsonValue as TJSONArray;
            lock (Log)
                Log.Add(Method + (Params != null && Params.Size() > 0 && !(Params.Get(0) is TJSONObject) ? " " + Params.Get(0) : ""));
            switch (Method)
            {
                case "connect":
                    TJSONObject Settings = (TJSONObject)Params.Get(0);
                    if (FUser != null && (Setting(Settings, "DSAuthenticationUser") != FUser || Setting(Settings, "DSAuthenticationPassword") != FPassword))
                        return Error(Writer, TDBXJSonErrorCodes.ServiceError, "Authentication failed for user " + Setting(Settings, "DSAuthenticationUser"));
                    Writer.WriteResultObjectStart();
                    Writer.WriteInt(Interlocked.Increment(ref FLastHandle));
                    Writer.WriteValueSeparator();
                    Writer.WriteString(ProductName);
                    Writer.WriteValueSeparator();
                    Writer.WriteInt(TDBXJSonStreamWriter.ProtocolVersion);
                    Writer.WriteArrayEnd();
                    Writer.WriteObjectEnd();
                    Writer.Flush();
                    return true;
                case "execute":
                    TJSONArray Fields = Params.Size() > 0 && Params.Get(0) is TJSONObject && ((TJSONObject)Params.Get(0)).Get("fields") != null
                        ? (TJSONArray)((TJSONObject)Params.Get(0)).Get("fields").JsonValue : null;
                    if (Fields != null && Fields.Size() > 3 && ((TJSONString)Fields.Get(2)).Value() == "Dbx.MetaData" && ((TJSONString)Fields.Get(3)).Value() == "GetDatabase")
                    {
                        WriteTable(Writer, ((TJSONNumber)Fields.Get(0)).AsInt, Description());
                        return true;
                    }
                    break;
                case "txbegin":
                    Writer.WriteResultObject(Interlocked.Increment(ref FLastHandle));
                    return true;
                case "txend":
                    Writer.WriteResultVoidObject();
                    return true;
                case "disconnect":
                    return false;
            }
            return Error(Writer, TDBXJSonErrorCodes.ProcedureNotFound, "Method " + Method + " is not served");
        }

        /// <summary>
        /// What this server says of itself to the metadata query GetDatabase, as a JSON table
        /// (TDBXJSONTableReader's form): the quote characters, no limit on commands, transactions
        /// but no nested ones, no row set size.
        /// </summary>
        private static TJSONObject Description()
        {
            TJSONObject Table = new TJSONObject();
            TJSONArray Columns = new TJSONArray();
            Table.AddPair("table", Columns);
            object[][] Rows = {
                new object[] { "QuoteChar", TDBXDataTypes.WideStringType, "\"" },
                new object[] { "ProcedureQuoteChar", TDBXDataTypes.WideStringType, "\"" },
                new object[] { "MaxCommands", TDBXDataTypes.Int32Type, 0 },
                new object[] { "SupportsTransactions", TDBXDataTypes.BooleanType, true },
                new object[] { "SupportsNestedTransactions", TDBXDataTypes.BooleanType, false },
                new object[] { "SupportsRowSetSize", TDBXDataTypes.BooleanType, false } };
            for (int I = 0; I < Rows.Length; I++)
            {
                string Name = (string)Rows[I][0];
                Columns.AddElement(new TJSONArray().Add(Name).Add((int)Rows[I][1]).Add(I).Add(0).Add(0).Add(32.0).Add(32.0)
                    .Add(0).Add(false).Add(false).Add(0).Add(false).Add(false));
                TJSONValue Value = Rows[I][2] is string ? new TJSONString((string)Rows[I][2])
                    : Rows[I][2] is bool ? ((bool)Rows[I][2] ? (TJSONValue)new TJSONTrue() : new TJSONFalse())
                    : new TJSONNumber(Rows[I][2].ToString());
                TJSONArray Column = new TJSONArray();
                Column.AddElement(Value);
                Table.AddPair(Name, Column);
            }
            return Table;
        }

        /// <summary>
        /// Answers an execute with the rows of a table: the result's table metadata, then its
        /// first rows as a data block, written by the client's own JSON connection handler.
        /// </summary>
        private static void WriteTable(TDBXJSonStreamWriter Writer, int CommandHandle, TJSONObject Table)
        {
            TDBXContext Context = new TDBXContext();
            TDBXJSONTableReader Reader = new TDBXJSONTableReader(Context, Table, true);
            TDBXJSonClientInputConnectionHandler Handler = new TDBXJSonClientInputConnectionHandler(Context, null, Writer, null);
            TDBXJSonRow Row = Handler.CreateJSonRow(CommandHandle, true);
            Writer.WriteResultObjectStart();
            Handler.WriteFirst(CommandHandle, CommandHandle, Row, Reader, 0);
            Writer.WriteArrayEnd();
            Writer.WriteObjectEnd();
            Handler.WriteNext(CommandHandle, Row, Reader, true);
            Writer.Flush();
        }

        private static string Setting(TJSONObject Settings, string Name)
        {
            TJSONPair Pair = Settings.Get(Name);
            return Pair == null ? null : ((TJSONString)Pair.JsonValue).Value();
        }

        private static bool Error(TDBXJSonStreamWriter Writer, int Code, string Text)
        {
            Writer.WriteRpcError("TDBXError", Code, Text, null);
            Writer.WriteResultEnd();
            Writer.Flush();
            return true;
        }

        /// <summary>Cuts the bytes the client sends into its JSON messages (objects at depth 0).</summary>
        private sealed class MessageReader
        {
            private readonly TDbxChannel FChannel;
            private readonly byte[] FBuffer = new byte[8192];
            private readonly MemoryStream FMessage = new MemoryStream();
            private int FCount;
            private int FPosition;
            private int FDepth;
            private bool FInString;
            private bool FEscaped;

            public MessageReader(TDbxChannel Channel)
            {
                FChannel = Channel;
            }

            /// <summary>The next message, or null when the client has gone.</summary>
            public TJSONObject Next()
            {
                while (true)
                {
                    if (FPosition == FCount)
                    {
                        FCount = FChannel.Read(FBuffer, 0, FBuffer.Length);
                        FPosition = 0;
                        if (FCount <= 0)
                            return null;
                    }
                    byte b = FBuffer[FPosition++];
                    if (FDepth == 0 && b != '{')
                        continue;
                    FMessage.WriteByte(b);
                    if (FInString)
                    {
                        if (FEscaped)
                            FEscaped = false;
                        else if (b == '\\')
                            FEscaped = true;
                        else if (b == '"')
                            FInString = false;
                    }
                    else if (b == '"')
                        FInString = true;
                    else if (b == '{' || b == '[')
                        FDepth++;
                    else if ((b == '}' || b == ']') && --FDepth == 0)
                    {
                        byte[] Bytes = FMessage.ToArray();
                        FMessage.SetLength(0);
                        return (TJSONObject)TJSONObject.ParseJSONValue(Bytes, 0, Bytes.Length, true);
                    }
                }
            }
        }

        /// <summary>The accepted socket's stream as the channel the filter channel reads and writes.</summary>
        private sealed class StreamChannel : TDbxChannel
        {
            private readonly Stream FStream;

            public StreamChannel(Stream AStream)
            {
                FStream = AStream;
            }

            public override void Open()
            {
            }

            public override void Close()
            {
                FStream.Close();
            }

            public override int Read(byte[] Buffer, int Offset, int Count)
            {
                return FStream.Read(Buffer, Offset, Count);
            }

            public override int Write(byte[] Buffer, int Offset, int Count)
            {
                FStream.Write(Buffer, Offset, Count);
                return Count;
            }

            protected override TDBXChannelInfo GetChannelInfo()
            {
                return FChannelInfo;
            }
        }
    }
}
