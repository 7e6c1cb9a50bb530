/*
 * Carries channel bytes over a single TCP connection made with TcpClient. Open connects to the
 * HostName and Port properties and wraps the client's socket in two NetworkStreams, one for
 * reading and one for writing. Read and Write go straight to those streams. Close drops the
 * socket, the client and both streams, and Terminate and Dispose both end in it.
 */
using ZaldeTix;
using ZaldeTix.Common;
using System;

using System.Net.Sockets;
using System.IO;
using ZaldeTix.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXSocketChannelManaged")] 
    public class TDBXTCPLayer : TDBXCommunicationLayer, IDisposable
    {
        public TDBXTCPLayer() : base() {
        }

#region METHODS

        /// <summary>
        /// Closes once; Disposed_ makes later calls do nothing.
        /// </summary>
        [TIdentifier("Destroy")] // delphi original Identifier
        public virtual void  Dispose() {
            if (!Disposed_) {
                Close();
                Disposed_ = true;
            }
        }

#endregion METHODS


        public override String Info() {
            string Result = FTcpClient.ToString();

            return Result;
        }

        /// <summary>
        /// Does nothing while a client exists. If the write stream was never created, the finally
        /// block closes whatever was built, so a failed connect leaves the layer closed while the
        /// exception still propagates.
        /// </summary>
        public override void Open([System.Runtime.InteropServices.In] TDBXProperties DBXProperties) {
            if (FTcpClient == null ) {
                try {
                    FTcpClient = new TcpClient(DBXProperties["HostName"], DBXProperties.GetInteger("Port"));
                    FSocket = FTcpClient.Client;
                    FSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, 1);
                    FInStream = new NetworkStream(FSocket);
                    FOutStream = new NetworkStream(FSocket);
                }
                finally {
                    if (FOutStream == null ) {
                        Close();
                    }
                }
            }
        }

        public override void Close() {
            if (FSocket != null ) {
                FSocket.Close();
                FSocket = null;
            }

            if (FTcpClient != null ) {
                FTcpClient.Close();
                FTcpClient = null;
            }
            FInStream = null;
            FOutStream = null;
        }

        /// <summary>
        /// Returns what NetworkStream.Read returns, which is 0 once the peer has closed the
        /// connection.
        /// </summary>
        public override int Read([System.Runtime.InteropServices.In] Byte[] Buffer, [System.Runtime.InteropServices.In] int Offset, [System.Runtime.InteropServices.In] int Count) {
            int Result = FInStream.Read(Buffer, Offset, Count);

            return Result;
        }


        /// <summary>
        /// NetworkStream.Write returns nothing and throws on failure, so a normal return always
        /// reports all Count bytes.
        /// </summary>
        public override int Write([System.Runtime.InteropServices.In] Byte[] Buffer, [System.Runtime.InteropServices.In] int Offset, [System.Runtime.InteropServices.In] int Count) {
            FOutStream.Write(Buffer, Offset, Count);
            int Result = Count;

            return Result;
        }

        public override void  Terminate() {
            Close();
        }

#region FIELDS

        private TcpClient FTcpClient;

        private Socket FSocket;

        private Stream FInStream;

        private Stream FOutStream;

        protected internal bool Disposed_;

#endregion FIELDS
    }
}
