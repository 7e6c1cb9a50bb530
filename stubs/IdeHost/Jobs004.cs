// Stands in for the remote data client's connection (004), which hands each message through its
// transport filters before the socket and back after it: here the bytes go through each registered
// filter on a client and a server side, without the socket.
using System;
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;

namespace IdeHost
{
    internal static class Jobs004
    {
        /// <summary>
        /// text [key]: starts the DBXTransport unit (which registers its filters), then for each
        /// registered filter id: a client filter and a server filter made by the factory, the
        /// server told the client's parameters as its confederate ones (the key and the control
        /// code it checks), the text's bytes through the client's ProcessInput and back through
        /// the server's ProcessOutput.
        /// </summary>
        public static int Filter(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
            int Result = 0;
            foreach (string Id in TTransportFilterFactory.RegisteredFiltersId())
            {
                TTransportFilter Client = TTransportFilterFactory.CreateFilter(Id);
                TTransportFilter Server = TTransportFilterFactory.CreateFilter(Id);
                Server.ServerInstance = true;
                if (args.Length > 1)
                    Client.SetParameterValue("Key", args[1]);
                foreach (string Name in Client.Parameters)
                {
                    bool Accepted = Server.SetConfederateParameter(Name, Client.GetParameterValue(Name));
                    Console.WriteLine("{0}: {1} = {2}{3}", Id, Name, Client.GetParameterValue(Name), Accepted ? "" : " (refused)");
                    if (!Accepted)
                        Result = 1;
                }
                byte[] Data = Encoding.UTF8.GetBytes(args[0]);
                byte[] Sent = Client.ProcessInput((byte[])Data.Clone());
                Console.WriteLine("{0}: sent {1}", Id, TTransportFilter.Encode(Sent, 0, -1));
                byte[] Received = Server.ProcessOutput(Sent);
                string Text = Encoding.UTF8.GetString(Received);
                Console.WriteLine("{0}: received \"{1}\"{2}", Id, Text, Text == args[0] ? "" : " (differs)");
                if (Text != args[0])
                    Result = 1;
            }
            return Result;
        }
    }
}
