// Stands in for the native IDE core's data explorer calls into the data framework (005): JSON
// values and connection factories over dbxdrivers.ini/dbxconnections.ini.
using System;
using System.IO;
using System.Text;
using Elrevia.Vcl.Classes;
using ZaldeTix;

namespace IdeHost
{
    public static class Jobs005
    {
        /// <summary>
        /// name=value ...: builds a JSON object (numbers, true/false/null, [a,b] arrays, else
        /// strings), prints it as text and as UTF-8 bytes, then parses the bytes back and lists the
        /// pairs.
        /// </summary>
        public static int JsonBuild(string[] args)
        {
            TJSONObject Obj = new TJSONObject();
            foreach (string Arg in args)
            {
                int P = Arg.IndexOf('=');
                Obj.AddPair(Arg.Substring(0, P), JsonValueOf(Arg.Substring(P + 1)));
            }
            Console.WriteLine(Obj.ToString());
            byte[] Bytes = new byte[Obj.EstimatedByteSize()];
            int Length = Obj.ToBytes(Bytes, 0);
            Console.WriteLine("{0} bytes", Length);
            TJSONObject Parsed = TJSONObject.ParseJSONValue(Bytes, 0, Length, true) as TJSONObject;
            for (int I = 0; I < Parsed.Size(); I++)
                Console.WriteLine("{0} ({1}) = {2}", Parsed.Get(I).JsonString.Value(), Parsed.Get(I).JsonValue.GetType().Name, Parsed.Get(I).JsonValue);
            return 0;
        }

        private static TJSONValue JsonValueOf(string Text)
        {
            double Number;
            if (Text == "true") return new TJSONTrue();
            if (Text == "false") return new TJSONFalse();
            if (Text == "null") return new TJSONNull();
            if (Text.StartsWith("[") && Text.EndsWith("]"))
            {
                TJSONArray Array = new TJSONArray();
                foreach (string Element in Text.Substring(1, Text.Length - 2).Split(','))
                    if (Element.Length > 0) Array.Add(JsonValueOf(Element));
                return Array;
            }
            if (double.TryParse(Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Number))
                return new TJSONNumber(Text);
            return new TJSONString(Text);
        }

        /// <summary>text ...: parses each JSON text and prints what it holds, or where it is wrong.</summary>
        public static int JsonParse(string[] args)
        {
            int Result = 0;
            foreach (string Text in args)
            {
                TJSONValue Value = TJSONObject.ParseJSONValue(Text);
                if (Value == null)
                {
                    TJSONObject Probe = new TJSONObject();
                    byte[] Bytes = Encoding.UTF8.GetBytes(Text);
                    Console.WriteLine("not JSON: {0} (stops at byte {1})", Text, -Probe.Parse(Bytes, 0));
                    Result = 1;
                    continue;
                }
                Print(Value, "");
                Console.WriteLine(Value.ToString());
            }
            return Result;
        }

        private static void Print(TJSONValue Value, string Indent)
        {
            if (Value is TJSONObject)
            {
                TJSONObject Obj = (TJSONObject)Value;
                Console.WriteLine("{0}object of {1}", Indent, Obj.Size());
                for (int I = 0; I < Obj.Size(); I++)
                {
                    Console.WriteLine("{0}  {1}:", Indent, Obj.Get(I).JsonString.Value());
                    Print(Obj.Get(I).JsonValue, Indent + "    ");
                }
            }
            else if (Value is TJSONArray)
            {
                TJSONArray Array = (TJSONArray)Value;
                Console.WriteLine("{0}array of {1}", Indent, Array.Size());
                for (int I = 0; I < Array.Size(); I++)
                    Print(Array.Get(I), Indent + "  ");
            }
            else
                Console.WriteLine("{0}{1} {2}", Indent, Value.GetType().Name.Substring(5).ToLowerInvariant(), Value);
        }

        /// <summary>
        /// folder connection [user password]: opens the connection factory over the folder's
        /// dbxdrivers.ini and dbxconnections.ini, lists their drivers and connections and the
        /// named connection's settings, then opens the connection by name through the factory
        /// and the driver registry.
        /// </summary>
        public static int Connect(string[] args)
        {
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(args[0], "dbxconnections.ini");
            try
            {
                Factory.Open();
                TDBXConnectionFactory.SetConnectionFactory(Factory);
                TStringList Names = new TStringList();
                Factory.GetDriverNames(Names);
                Console.WriteLine("drivers: {0}", Names.CommaText);
                Names.Clear();
                Factory.GetConnectionItems(Names);
                Console.WriteLine("connections: {0}", Names.CommaText);
                TDBXProperties Properties = Factory.GetConnectionProperties(args[1]);
                Console.WriteLine("{0}: {1}", args[1], Properties.Properties.CommaText);
                TDBXConnection Connection = TDBXConnectionFactory.GetConnectionFactory().GetConnection(args[1], args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : "");
                Console.WriteLine("open: {0} {1}", Connection.GetType().Name, Connection.ProductName);
                Connection.Free();
                return 0;
            }
            catch (TDBXError E)
            {
                Console.WriteLine("TDBXError {0}: {1}", E.ErrorCode, E.Message);
                return 1;
            }
            catch (EClassRegistryError E)
            {
                Console.WriteLine("EClassRegistryError: {0}", E.Message);
                return 1;
            }
        }
            /// <summary>
        /// folder connection [user password]: opens the connection by name through the factory,
        /// where its DelegateConnection names a connection on the pool driver (DBXPool); lists the
        /// pools (the Dbx.Pool command GetPools), gives the connection back, opens it again (the
        /// pool hands the same connection out again) and a second one beside it.
        /// </summary>
        public static int Pool(string[] args)
        {
            // The MySQL driver's units, as dbx-connect-mysql starts them, for the connection under the delegate.
            Jobs091.StartMySqlUnits();
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(args[0], "dbxconnections.ini");
            string Name = args.Length > 1 ? args[1] : "MySQLPooled";
            string User = args.Length > 2 ? args[2] : "", Password = args.Length > 3 ? args[3] : "";
            try
            {
                Factory.Open();
                TDBXConnectionFactory.SetConnectionFactory(Factory);
                TDBXProperties Properties = Factory.GetConnectionProperties(Name);
                Console.WriteLine("{0}: delegate connection {1}", Name, Properties["DelegateConnection"]);
                TDBXConnection First = Factory.GetConnection(Name, User, Password);
                Console.WriteLine("first: {0}", First.GetType().Name);
                PrintPools(First);
                First.Free();
                Console.WriteLine("first given back");
                TDBXConnection Again = Factory.GetConnection(Name, User, Password);
                Console.WriteLine("again: {0}", Again.GetType().Name);
                PrintPools(Again);
                TDBXConnection Second = Factory.GetConnection(Name, User, Password);
                Console.WriteLine("second beside it:");
                PrintPools(Second);
                Second.Free();
                Again.Free();
                return 0;
            }
            catch (TDBXError E)
            {
                Console.WriteLine("TDBXError {0}: {1}", E.ErrorCode, E.Message);
                return 1;
            }
        }

        /// <summary>The GetPools command of the pool's own command type, one line a pool.</summary>
        private static void PrintPools(TDBXConnection Connection)
        {
            TDBXCommand Command = Connection.CreateCommand();
            Command.CommandType = TDBXCommandTypes.DbxPool;
            Command.Text = TDBXPoolCommands.GetPools;
            TDBXReader Reader = Command.ExecuteQuery();
            while (Reader.Next())
            {
                StringBuilder Line = new StringBuilder("  pool:");
                for (int I = 0; I < Reader.ColumnCount; I++)
                    Line.Append(' ').Append(Reader[I].ValueType.Name).Append('=').Append(Reader[I].IsNull() ? "" : Reader[I].AsString);
                Console.WriteLine(Line);
            }
            Reader.Free();
            Command.Free();
        }
            /// <summary>
        /// folder [connection "sql" id]: opens the connection by name through the factory, where its
        /// DelegateConnection names a connection on the trace driver (DBXTrace), runs the query
        /// with one integer parameter and prints its rows; what the trace driver traced goes to
        /// the trace connection's TraceFile (printed afterwards) or, with none, to the console.
        /// </summary>
        public static int Trace(string[] args)
        {
            // The MySQL driver's units, as dbx-connect-mysql starts them, for the connection under the delegate.
            Jobs091.StartMySqlUnits();
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(args[0], "dbxconnections.ini");
            string Name = args.Length > 1 ? args[1] : "MySQLTraced";
            string Sql = args.Length > 2 ? args[2] : "SELECT name FROM customers WHERE id = ?";
            int Id = args.Length > 3 ? int.Parse(args[3]) : 1;
            Factory.Open();
            TDBXConnectionFactory.SetConnectionFactory(Factory);
            string TraceConnection = Factory.GetConnectionProperties(Name)["DelegateConnection"];
            string TraceFile = Factory.GetConnectionProperties(TraceConnection)[TDBXTracePropertyNames.TraceFile];
            Console.WriteLine("{0}: delegate connection {1}, trace file {2}", Name, TraceConnection, string.IsNullOrEmpty(TraceFile) ? "(console)" : TraceFile);
            int Result = 0;
            try
            {
                TDBXConnection Connection = Factory.GetConnection(Name, "", "");
                TDBXCommand Command = Connection.CreateCommand();
                Command.Text = Sql;
                TDBXParameter Parameter = Command.CreateParameter();
                Parameter.DataType = TDBXDataTypes.Int32Type;
                Command.Parameters.AddParameter(Parameter);
                Parameter.Value.SetInt32(Id);
                TDBXReader Reader = Command.ExecuteQuery();
                while (Reader.Next())
                    Console.WriteLine("  row: {0}", Reader[0].AsString);
                Reader.Free();
                Command.Free();
                Connection.Free();
            }
            catch (TDBXError E)
            {
                Console.WriteLine("TDBXError {0}: {1}", E.ErrorCode, E.Message);
                Result = 1;
            }
            if (!string.IsNullOrEmpty(TraceFile) && File.Exists(TraceFile))
            {
                Console.WriteLine("{0}:", TraceFile);
                foreach (string Line in File.ReadAllLines(TraceFile))
                    Console.WriteLine("  " + Line);
            }
            return Result;
        }
    }
}
