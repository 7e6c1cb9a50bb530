/*
 * Wraps an InputStream and forwards reads, skip, available and the mark operations to it. The one
 * exception is close, which does nothing, so closing this wrapper leaves the underlying stream
 * open for further reading. mark and reset are synchronized on this wrapper object rather than on
 * the wrapped stream.
 */
using System.Runtime.CompilerServices;

namespace com.elrevia.cbuilder.parser
{
    // to cheat on indefinite length preprocesor parsing
    public class PreprocessorStream : java.io.InputStream
    {

        private java.io.InputStream ins;
        public PreprocessorStream(java.io.InputStream ins)
        {
            this.ins = ins;
        }

        public override int read()
        {
            return ins.read();
        }

        public override int read(sbyte[] b)
        {
            return ins.read(b);
        }

        public override int read(sbyte[] b, int off, int len)
        {
            return ins.read(b, off, len);
        }

        public override long skip(long n)
        {
            return ins.skip(n);
        }

        public override int available()
        {
            return ins.available();
        }

        public override void close()
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void mark(int readlimit)
        {
            ins.mark(readlimit);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void reset()
        {
            ins.reset();
        }

        public override bool markSupported()
        {
            return ins.markSupported();
        }

    }
}
