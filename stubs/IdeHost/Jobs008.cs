// Stands in for the native IDE core's data explorer calls into a connection's metadata (008): the
// metadata commands (Dbx.MetaData) of a DBX connection, read by its dialect's metadata reader.
using System;
using ZaldeTix;

namespace IdeHost
{
    public static class Jobs008
    {
        /// <summary>
        /// folder connection [command ...]: opens the connection by name through the factory over
        /// the folder's ini files (the MySQL units started), then runs each metadata command
        /// (GetTables, GetColumns customers, GetIndexes customers by default) as a Dbx.MetaData
        /// command of the connection and prints its rows.
        /// </summary>
        public static int Reader(string[] args)
        {
            Jobs091.StartMySqlUnits();
            var Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = System.IO.Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = System.IO.Path.Combine(args[0], "dbxconnections.ini");
            Factory.Open();
            TDBXConnection Connection = Factory.GetConnection(args[1], "", "");
            Console.WriteLine("open: {0} {1} {2}", Connection.GetType().Name, Connection.ProductName, Connection.ProductVersion);
            string[] Texts = args.Length > 2 ? new string[args.Length - 2] : new[] { "GetTables", "GetColumns customers", "GetIndexes customers" };
            if (args.Length > 2)
                Array.Copy(args, 2, Texts, 0, Texts.Length);
            int Result = 0;
            foreach (string Text in Texts)
            {
                Console.WriteLine("{0}:", Text);
                TDBXCommand Command = Connection.CreateCommand();
                try
                {
                    Command.CommandType = TDBXCommandTypes.DbxMetaData;
                    Command.Text = Text;
                    TDBXReader Rows = Command.ExecuteQuery();
                    int Count = 0;
                    while (Rows.Next())
                    {
                        var Line = new System.Text.StringBuilder("  ");
                        for (int I = 0; I < Rows.ColumnCount; I++)
                            if (!Rows[I].IsNull())
                                Line.Append(Rows[I].ValueType.Name).Append('=').Append(Rows[I].AsString).Append(' ');
                        Console.WriteLine(Line.ToString().TrimEnd());
                        Count++;
                    }
                    Console.WriteLine("  {0} rows", Count);
                    Rows.Dispose();
                }
                catch (Exception E)
                {
                    Console.WriteLine("  stops: {0}: {1}", E.GetType().Name, E.Message);
                    Result = 1;
                }
                Command.Dispose();
            }
            Connection.Free();
            return Result;
        }
    }
}
