/*
 * Checks the filters the transport filter factory makes once the transport unit's class
 * constructor has run. A client and a server PC1 filter agree on parameters and pass data through
 * each other. A server keyed differently refuses the client's CODE. A filter collection read from
 * JSON keeps only the filters the factory can make.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P004
{
    public class TransportFilterTests
    {
        static TTransportFilter Filter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
            return TTransportFilterFactory.CreateFilter("PC1");
        }

        [Fact]
        public void ThePc1FilterCyphersWhatTheClientSendsAndTheServerReadsItBack()
        {
            TTransportFilter Client = Filter();
            TTransportFilter Server = Filter();
            Client.SetParameterValue("Key", "secretkey");
            // The server takes every client parameter as its confederate's value, and each one
            // must be accepted. The client's ProcessInput output is then read back through the
            // server's ProcessOutput.
            foreach (string Name in Client.Parameters)
                Assert.True(Server.SetConfederateParameter(Name, Client.GetParameterValue(Name)));
            byte[] Sent = Client.ProcessInput(Encoding.UTF8.GetBytes("Hello, filters"));
            Assert.NotEqual("Hello, filters", Encoding.UTF8.GetString(Sent));
            Assert.Equal("Hello, filters", Encoding.UTF8.GetString(Server.ProcessOutput(Sent)));
        }

        [Fact]
        public void AServerWithAnotherKeyRefusesTheClientsControlCode()
        {
            TTransportFilter Client = Filter();
            TTransportFilter Server = Filter();
            Client.SetParameterValue("Key", "secretkey");
            Assert.True(Server.SetConfederateParameter("Key", "otherkey"));
            // With its own key already set to another value, the server refuses the client's CODE.
            Assert.False(Server.SetConfederateParameter("CODE", Client.GetParameterValue("CODE")));
        }

        [Fact]
        public void FiltersNamingAFilterTheFactoryDoesNotKnowKeepTheOthers()
        {
            // Called only to run the unit's class constructor; the returned filter is discarded.
            Filter();
            TTransportFilterCollection Filters = TTransportFilterCollection.FromJSON(
                "{\"ZLibCompression\":{\"CompressMoreThan\":\"1024\"},\"PC1\":{\"Key\":\"secretkey\"}}");
            // The ZLibCompression entry is dropped, and PC1 stays at index 0 with its Key.
            Assert.Equal(new[] { "PC1" }, Filters.FilterIdList);
            Assert.Equal("secretkey", Filters.GetFilter(0).GetParameterValue("Key"));
        }
    }
}
