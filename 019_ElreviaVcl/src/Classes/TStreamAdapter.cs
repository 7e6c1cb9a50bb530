// The Classes unit's TStreamAdapter, which no file held: written from its callers (036's IStreams,
// ComponentDesigner and Interop units). It shows a TStream to the IDE as a COM IStream and as a
// CLR stream; the IDE's stream wrappers (TVirtualStream) take it as the latter.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Classes
{
#pragma warning disable 618 // UCOMIStream: the interface the callers name
    public class TStreamAdapter : Stream, UCOMIStream
    {
        // STG_E_INVALIDFUNCTION: what a plain stream answers to locking and cloning.
        const int InvalidFunction = unchecked((int) 0x80030001);

        protected TStream FStream;
        protected TStreamOwnership FOwnership;

        public TStreamAdapter(TStream Stream, [DefaultParameterValue(TStreamOwnership.soReference)] TStreamOwnership Ownership)
        {
            FStream = Stream;
            FOwnership = Ownership;
        }

        /// <summary>The adapted stream.</summary>
        public TStream Stream { get { return FStream; } }

        public TStreamOwnership StreamOwnership { get { return FOwnership; } set { FOwnership = value; } }

        protected internal bool Disposed_;

        /// <summary>Closing the adapter destroys it once.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !Disposed_)
                Destroy();
            base.Dispose(disposing);
        }

        /// <summary>An owned stream is freed with the adapter.</summary>
        public virtual void Destroy()
        {
            if (FOwnership == TStreamOwnership.soOwned && FStream != null)
                FStream.Free();
            FStream = null;
            Disposed_ = true;
        }

        // The IStream side: counts and positions are written where the caller points, if anywhere.
        public virtual void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int Count = FStream.Read(ref pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, Count);
        }

        public virtual void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            int Count = FStream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, Count);
        }

        public virtual void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long Position = FStream.Seek(dlibMove, (TSeekOrigin) dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, Position);
        }

        public virtual void SetSize(long libNewSize)
        {
            FStream.Size = libNewSize;
        }

        public virtual void CopyTo(UCOMIStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            byte[] Buffer = new byte[(int) System.Math.Min(cb, 65536)];
            long Done = 0;
            while (Done < cb)
            {
                int Count = FStream.Read(ref Buffer, 0, (int) System.Math.Min(cb - Done, Buffer.Length));
                if (Count <= 0) break;
                byte[] Chunk = Buffer;
                if (Count < Buffer.Length) { Chunk = new byte[Count]; Array.Copy(Buffer, Chunk, Count); }
                pstm.Write(Chunk, Count, IntPtr.Zero);
                Done += Count;
            }
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, Done);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt64(pcbWritten, Done);
        }

        public virtual void Commit(int grfCommitFlags)
        {
        }

        public virtual void Revert()
        {
        }

        public virtual void LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new COMException(null, InvalidFunction);
        }

        public virtual void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new COMException(null, InvalidFunction);
        }

        public virtual void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG();
            pstatstg.type = 2; // STGTY_STREAM
            pstatstg.cbSize = FStream.Size;
        }

        public virtual void Clone(out UCOMIStream ppstm)
        {
            throw new COMException(null, InvalidFunction);
        }

        // The CLR side: a write goes through the IStream Write, so what a descendant does there
        // (dating, marking written) happens for both.
        public override bool CanRead { get { return FStream != null; } }
        public override bool CanSeek { get { return FStream != null; } }
        public override bool CanWrite { get { return FStream != null; } }
        public override long Length { get { return FStream.Size; } }
        public override long Position { get { return FStream.Position; } set { FStream.Position = value; } }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return FStream.Read(ref buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] Data = buffer;
            if (offset != 0) { Data = new byte[count]; Array.Copy(buffer, offset, Data, 0, count); }
            Write(Data, count, IntPtr.Zero);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return FStream.Seek(offset, (TSeekOrigin) origin);
        }

        public override void SetLength(long value)
        {
            SetSize(value);
        }
    }
#pragma warning restore 618
}
