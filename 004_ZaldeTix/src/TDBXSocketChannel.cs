/*
 * A channel whose reads and writes are delegated to a communication layer chosen by the
 * "CommunicationProtocol" property. Open first closes any earlier state, then gets a layer from
 * TDBXCommunicationLayerFactory, opens it with the channel's properties and builds the channel
 * info from it. Close and Terminate free both the layer and the info. Read and Write call
 * FCommLayer directly, so a successful Open must come first.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using NativeInt = System.Int32;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXSocketChannelManaged")]
    public class TDBXSocketChannel : TDbxChannel
    {
        private TDBXCommunicationLayer FCommLayer;

        protected internal override TDBXChannelInfo GetChannelInfo()
        {
            TDBXChannelInfo info1 = this.FChannelInfo;
            return info1;
        }

        public TDBXSocketChannel()
        {
        }

        public TDBXSocketChannel([In] int id)
        {
        }

        [Elrevia.Delphi.TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.Close();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// An empty protocol falls back to "tcp/ip". A protocol with no registered layer raises
        /// TDBXError, with a resource message formatted with the protocol name and the layer and
        /// factory class names.
        /// </summary>
        public override void Open()
        {
            this.Close();
            string text1 = base.DBXProperties["CommunicationProtocol"];
            if (Elrevia.Delphi.Units.System._string_compare(text1, "") == 0)
            {
                text1 = "tcp/ip";
            }
            this.FCommLayer = TDBXCommunicationLayerFactory.CommunicationLayer(text1);
            if (this.FCommLayer == null)
            {
                int error_1 = 0;
                string text2 = Elrevia.Delphi.Units.System._getres(typeof(DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SNoRegisteredLayer");
                object[] objArray1 = new object[] { text1, TFactoryObject.ClassName(new TFactoryObject.TMetaClass(typeof(TDBXCommunicationLayer))), TDBXCommunicationLayerFactory.ClassName(new TDBXCommunicationLayerFactory.f()) };
                throw new TDBXError(error_1, SysUtils.Format(text2, objArray1));
            }
            this.FCommLayer.Open(this.DBXProperties);
            // Channel info is built only after the layer has opened. If the layer's Open throws,
            // FCommLayer stays assigned and FChannelInfo stays null from the earlier Close.
            this.FChannelInfo = new TDBXSocketChannelInfo((NativeInt) 0, this.FCommLayer.Info());
        }

        /// <summary>
        /// Can run repeatedly: FreeAndNil leaves both fields null, and the null check skips closing
        /// the layer a second time.
        /// </summary>
        public override void Close()
        {
            object obj1;
            if (this.FCommLayer != null)
            {
                this.FCommLayer.Close();
                obj1 = this.FCommLayer;
                SysUtils.FreeAndNil(ref obj1);
                this.FCommLayer = obj1 as TDBXCommunicationLayer;
            }
            object info1 = this.FChannelInfo;
            SysUtils.FreeAndNil(ref info1);
            this.FChannelInfo = info1 as TDBXChannelInfo;
        }

        /// <summary>
        /// Frees the channel info first, then calls Terminate on the layer instead of Close. Any
        /// exception raised while freeing the layer is caught, stored in LastException and cleared
        /// at once, so Terminate does not pass it on.
        /// </summary>
        public void Terminate()
        {
            object info1 = this.FChannelInfo;
            SysUtils.FreeAndNil(ref info1);
            this.FChannelInfo = info1 as TDBXChannelInfo;
            if (this.FCommLayer != null)
            {
                this.FCommLayer.Terminate();
                try
                {
                    object layer1 = this.FCommLayer;
                    SysUtils.FreeAndNil(ref layer1);
                    this.FCommLayer = layer1 as TDBXCommunicationLayer;
                }
                catch (Exception exception1)
                {
                    object obj1 = exception1;
                    if (exception1 is RuntimeWrappedException)
                    {
                        obj1 = ((RuntimeWrappedException) exception1).WrappedException;
                    }
                    Elrevia.Delphi.Units.System.LastException = obj1;
                    Elrevia.Delphi.Units.System.LastException = null;
                }
            }
        }

        /// <summary>
        /// Returns the layer's byte count as is; no retry is made for short reads.
        /// </summary>
        public override int Read([In] byte[] Buffer, [In] int Offset, [In] int Count)
        {
            int num1 = this.FCommLayer.Read(Buffer, Offset, Count);
            return num1;
        }

        public override int Write([In] byte[] Buffer, [In] int Offset, [In] int Count)
        {
            int num1 = this.FCommLayer.Write(Buffer, Offset, Count);
            return num1;
        }

        static TDBXSocketChannel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXSocketChannelManaged).TypeHandle);
        }

    }
}
