/*
 * Initializes the listed units, passes Finalization to System.AddFinalization, and then calls gu.
 * gu registers TDBXTCPLayer with TDBXCommunicationLayerFactory under the key "tcp/ip", and
 * Finalization unregisters that same key. TypeReferences declares fields typed TDBXSocketChannel
 * and TDBXTCPLayer.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXSocketChannelManaged
    {
        static DBXSocketChannelManaged()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXSocketChannelManaged).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXTransport).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXClientResStrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            // The handler is handed over before gu registers anything. If a dependency's
            // initializer throws, neither step happens.
            System.AddFinalization(new _FinalizeHandler(Finalization));
            gu();
        }

        public static void Finalization()
        {
            // Uses the same "tcp/ip" key that gu registers under.
            TDBXCommunicationLayerFactory.UnregisterLayer("tcp/ip");
        }

        public static void gu()
        {
            // The layer class is passed as a TFactoryObject.TMetaClass wrapping
            // typeof(TDBXTCPLayer), not as an instance.
            TDBXCommunicationLayerFactory.RegisterLayer("tcp/ip", new TFactoryObject.TMetaClass(typeof(TDBXTCPLayer)));
        }

        private static class TypeReferences
        {
            private static TDBXSocketChannel TDBXSocketChannel;

            private static TDBXTCPLayer TDBXTCPLayer;
        }
    }
}
