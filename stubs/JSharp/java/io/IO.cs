// Stands in for the J# class library: java.io, the files, streams, readers and writers that
// Java-style code calls, doing their work on System.IO.
using System.IO;
using System.Text;

namespace java.io
{
    /// <summary>
    /// Imitates java.io on top of System.IO. File wraps a normalized path string. The InputStream
    /// and OutputStream subclasses move bytes to or from a .NET Stream and hand it out through
    /// asStream, so that readers and writers can wrap it. The Reader and Writer subclasses move
    /// chars through a .NET TextReader or TextWriter.
    /// </summary>
    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }

    public class EOFException : IOException
    {
        public EOFException() { }
        public EOFException(string message) : base(message) { }
    }

    /// <summary>A file or directory path.</summary>
    public class File : java.lang.Comparable
    {
        public static readonly char separatorChar = Path.DirectorySeparatorChar;
        public static readonly string separator = separatorChar.ToString();
        public static readonly char pathSeparatorChar = Path.PathSeparator;
        public static readonly string pathSeparator = pathSeparatorChar.ToString();

        private readonly string path;

        public File(string pathname)
        {
            if (pathname == null) throw new java.lang.NullPointerException();
            path = normalize(pathname);
        }

        public File(string parent, string child)
        {
            if (child == null) throw new java.lang.NullPointerException();
            path = parent == null ? normalize(child) : join(normalize(parent), normalize(child));
        }

        public File(File parent, string child) : this(parent == null ? null : parent.path, child) { }

        /// <summary>Both separators become this system's one; a trailing separator is dropped.</summary>
        private static string normalize(string p)
        {
            p = p.Replace('\\', separatorChar).Replace('/', separatorChar);
            while (p.Length > 1 && p[p.Length - 1] == separatorChar && !(p.Length == 3 && p[1] == ':'))
                p = p.Substring(0, p.Length - 1);
            return p;
        }

        private static string join(string parent, string child)
        {
            if (parent.Length == 0) return child;
            return parent[parent.Length - 1] == separatorChar ? parent + child : parent + separator + child;
        }

        public virtual string getPath() { return path; }
        public virtual string getName()
        {
            int i = path.LastIndexOf(separatorChar);
            return i < 0 ? path : path.Substring(i + 1);
        }
        public virtual string getParent()
        {
            int i = path.LastIndexOf(separatorChar);
            if (i < 0) return null;
            return i == 0 ? separator : path.Substring(0, i);
        }
        public virtual File getParentFile()
        {
            string parent = getParent();
            return parent == null ? null : new File(parent);
        }
        public virtual bool isAbsolute() { return Path.IsPathRooted(path); }
        public virtual string getAbsolutePath() { return isAbsolute() ? path : Path.Combine(global::System.Environment.CurrentDirectory, path); }
        public virtual File getAbsoluteFile() { return new File(getAbsolutePath()); }
        public virtual string getCanonicalPath() { return Path.GetFullPath(getAbsolutePath()); }

        public virtual bool exists() { return System.IO.File.Exists(path) || Directory.Exists(path); }
        public virtual bool isFile() { return System.IO.File.Exists(path); }
        public virtual bool isDirectory() { return Directory.Exists(path); }
        /// <summary>
        /// This only checks that the path exists, unlike Java, which also gives false when the file
        /// cannot be read for lack of permission.
        /// </summary>
        public virtual bool canRead() { return exists(); }
        public virtual long length() { return isFile() ? new FileInfo(path).Length : 0; }





        /// <summary>
        /// A directory that cannot be created throws the .NET exception from CreateDirectory here,
        /// where Java's mkdirs returns false.
        /// </summary>
        public virtual bool mkdirs()
        {
            if (exists()) return false;
            Directory.CreateDirectory(path);
            return true;
        }


        public virtual bool delete()
        {
            try
            {
                if (isDirectory()) Directory.Delete(path);
                else if (isFile()) System.IO.File.Delete(path);
                else return false;
                return true;
            }
            catch (System.IO.IOException) { return false; }
            catch (global::System.UnauthorizedAccessException) { return false; }
        }


        public virtual int compareTo(object o) { return string.CompareOrdinal(path, ((File)o).path); }
        public override bool Equals(object o) { return o is File && ((File)o).path == path; }
        public override int GetHashCode() { return path.GetHashCode() ^ 1234321; }
        public override string ToString() { return path; }
    }

    public abstract class InputStream
    {
        /// <summary>The next byte (0-255), or -1 at the end.</summary>
        public abstract int read();

        public virtual int read(sbyte[] b) { return read(b, 0, b.Length); }

        public virtual int read(sbyte[] b, int off, int len)
        {
            int i = 0;
            for (; i < len; i++)
            {
                int c = read();
                if (c < 0) break;
                b[off + i] = (sbyte)c;
            }
            return i == 0 && len > 0 ? -1 : i;
        }

        public virtual int available() { return 0; }
        public virtual void close() { }

        /// <summary>Reads and drops up to n bytes; gives how many were dropped.</summary>
        public virtual long skip(long n)
        {
            long i = 0;
            while (i < n && read() >= 0) i++;
            return i;
        }

        public virtual void mark(int readlimit) { }
        public virtual void reset() { throw new IOException("mark/reset not supported"); }
        public virtual bool markSupported() { return false; }

        /// <summary>This stream as a .NET stream, for the readers.</summary>
        internal virtual Stream asStream() { return new InputStreamAdapter(this); }

        private sealed class InputStreamAdapter : Stream
        {
            private readonly InputStream input;
            internal InputStreamAdapter(InputStream input) { this.input = input; }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new global::System.NotSupportedException(); } }
            public override long Position { get { throw new global::System.NotSupportedException(); } set { throw new global::System.NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new global::System.NotSupportedException(); }
            public override void SetLength(long value) { throw new global::System.NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new global::System.NotSupportedException(); }
            public override int Read(byte[] buffer, int offset, int count)
            {
                int i = 0;
                for (; i < count; i++)
                {
                    int c = input.read();
                    if (c < 0) break;
                    buffer[offset + i] = (byte)c;
                }
                return i;
            }
        }
    }

    public class FileInputStream : InputStream
    {
        private readonly Stream stream;

        public FileInputStream(string name) : this(new File(name)) { }
        internal FileInputStream(Stream stream) { this.stream = stream; }
        public FileInputStream(File file)
        {
            if (!file.isFile()) throw new FileNotFoundException(file.getPath());
            stream = System.IO.File.OpenRead(file.getPath());
        }

        public override int read() { return stream.ReadByte(); }
        /// <summary>
        /// Unlike Java, a stream that cannot seek, such as the console input wrapped by
        /// java.lang.System.in, throws NotSupportedException here instead of giving a count.
        /// </summary>
        public override int available() { return (int)(stream.Length - stream.Position); }
        public override void close() { stream.Dispose(); }
        internal override Stream asStream() { return stream; }
    }

    public abstract class OutputStream
    {
        public abstract void write(int b);
        public virtual void write(sbyte[] b) { write(b, 0, b.Length); }
        public virtual void write(sbyte[] b, int off, int len)
        {
            for (int i = 0; i < len; i++) write(b[off + i]);
        }
        public virtual void flush() { }
        public virtual void close() { }

        internal virtual Stream asStream() { return new OutputStreamAdapter(this); }

        private sealed class OutputStreamAdapter : Stream
        {
            private readonly OutputStream output;
            internal OutputStreamAdapter(OutputStream output) { this.output = output; }
            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new global::System.NotSupportedException(); } }
            public override long Position { get { throw new global::System.NotSupportedException(); } set { throw new global::System.NotSupportedException(); } }
            public override void Flush() { output.flush(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new global::System.NotSupportedException(); }
            public override void SetLength(long value) { throw new global::System.NotSupportedException(); }
            public override int Read(byte[] buffer, int offset, int count) { throw new global::System.NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count)
            {
                for (int i = 0; i < count; i++) output.write(buffer[offset + i]);
            }
        }
    }

    /// <summary>An output stream over a .NET stream.</summary>
    public class FileOutputStream : OutputStream
    {
        private readonly Stream stream;

        public FileOutputStream(string name) : this(new File(name)) { }
        public FileOutputStream(File file) : this(file, false) { }
        public FileOutputStream(File file, bool append)
        {
            // When the file cannot be opened, FileStream's .NET exception (bad directory, denied
            // access) propagates, unlike Java, which throws FileNotFoundException.
            stream = new FileStream(file.getPath(), append ? FileMode.Append : FileMode.Create, FileAccess.Write);
        }
        internal FileOutputStream(Stream stream) { this.stream = stream; }

        public override void write(int b) { stream.WriteByte((byte)b); }
        public override void write(sbyte[] b, int off, int len) { stream.Write((byte[])(global::System.Array)b, off, len); }
        public override void flush() { stream.Flush(); }
        public override void close() { stream.Dispose(); }
        internal override Stream asStream() { return stream; }
    }

    public class BufferedOutputStream : OutputStream
    {
        private readonly OutputStream output;

        public BufferedOutputStream(OutputStream output) { this.output = output; }
        /// <summary>
        /// The size is ignored and nothing is buffered: every write goes straight to the wrapped
        /// stream, unlike Java's BufferedOutputStream.
        /// </summary>
        public BufferedOutputStream(OutputStream output, int size) { this.output = output; }

        public override void write(int b) { output.write(b); }
        public override void write(sbyte[] b, int off, int len) { output.write(b, off, len); }
        public override void flush() { output.flush(); }
        public override void close() { output.close(); }
    }

    public class DataOutputStream : OutputStream
    {
        private readonly OutputStream output;

        public DataOutputStream(OutputStream output) { this.output = output; }

        public override void write(int b) { output.write(b); }

        /// <summary>Writes the low byte of each char.</summary>
        public virtual void writeBytes(string s)
        {
            foreach (char c in s) output.write((byte)c);
        }
        public override void flush() { output.flush(); }
        public override void close() { output.close(); }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        private readonly MemoryStream stream = new MemoryStream();

        public override void write(int b) { stream.WriteByte((byte)b); }
        public virtual sbyte[] toByteArray() { return (sbyte[])(global::System.Array)stream.ToArray(); }
        public virtual int size() { return (int)stream.Length; }
        public override string ToString() { return Encoding.Default.GetString(stream.ToArray()); }
    }

    /// <summary>Prints text to an output stream in the default encoding, with no byte-order mark (Java's streams write none).</summary>
    public class PrintStream : OutputStream
    {
        internal static readonly Encoding NoMark = Encoding.Default.GetPreamble().Length == 0 ? Encoding.Default : new UTF8Encoding(false);
        private readonly TextWriter writer;
        private readonly Stream stream;

        public PrintStream(OutputStream output) : this(output.asStream()) { }
        /// <summary>
        /// autoFlush is ignored: the writer flushes after every print, where Java's PrintStream
        /// flushes the underlying stream only with autoFlush on. Write errors also propagate, where
        /// Java's PrintStream catches them.
        /// </summary>
        public PrintStream(OutputStream output, bool autoFlush) : this(output.asStream()) { }
        internal PrintStream(Stream stream)
        {
            this.stream = stream;
            writer = new StreamWriter(stream, NoMark) { AutoFlush = true };
        }

        public override void write(int b) { writer.Flush(); stream.WriteByte((byte)b); }
        public virtual void print(string s) { writer.Write(s ?? "null"); }
        public virtual void print(object o) { writer.Write(java.lang.JavaText.of(o)); }
        public virtual void println() { writer.WriteLine(); }
        public virtual void println(string s) { writer.WriteLine(s ?? "null"); }
        public virtual void println(object o) { writer.WriteLine(java.lang.JavaText.of(o)); }
        public override void flush() { writer.Flush(); }
        public override void close() { writer.Dispose(); }
        internal override Stream asStream() { writer.Flush(); return stream; }
    }

    /// <summary>A reader of chars; the ones here read a .NET TextReader.</summary>
    public abstract class Reader
    {
        internal readonly TextReader text;

        protected Reader() { }
        internal Reader(TextReader text) { this.text = text; }

        /// <summary>Reads chars into the buffer; the count read, or -1 at the end.</summary>
        public virtual int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int n;
            try { n = text.Read(cbuf, off, len); }
            catch (global::System.ObjectDisposedException) { throw new IOException("Stream closed"); }
            return n == 0 ? -1 : n;
        }

        public virtual int read()
        {
            // On a closed reader this throws ObjectDisposedException, where Java, and the array
            // overload above, throw IOException.
            if (text != null) return text.Read();
            var c = new char[1];
            return read(c, 0, 1) <= 0 ? -1 : c[0];
        }

        public virtual int read(char[] cbuf) { return read(cbuf, 0, cbuf.Length); }
        public virtual void close() { text.Dispose(); }
    }

    public class StringReader : Reader
    {
        public StringReader(string s) : base(new System.IO.StringReader(s)) { }
    }

    public class InputStreamReader : Reader
    {
        public InputStreamReader(InputStream input) : base(new StreamReader(input.asStream(), Encoding.Default)) { }
        /// <summary>
        /// An unknown charset name throws ArgumentException from Encoding.GetEncoding, not Java's
        /// UnsupportedEncodingException.
        /// </summary>
        public InputStreamReader(InputStream input, string charsetName) : base(new StreamReader(input.asStream(), Encoding.GetEncoding(charsetName))) { }
    }

    public class FileReader : InputStreamReader
    {
        public FileReader(string fileName) : this(new File(fileName)) { }
        public FileReader(File file) : base(new FileInputStream(file)) { }
    }

    /// <summary>Reads text a line at a time; a line ends at \n, \r or \r\n.</summary>
    public class BufferedReader : Reader
    {
        private readonly Reader input;
        private int pending = -2;

        public BufferedReader(Reader input) { this.input = input; }
        /// <summary>
        /// The size is ignored and reads go one char at a time through the wrapped reader. Unlike
        /// Java's BufferedReader, there is no mark or reset.
        /// </summary>
        public BufferedReader(Reader input, int size) : this(input) { }

        private int take()
        {
            if (pending != -2) { int c = pending; pending = -2; return c; }
            return input.read();
        }

        public override int read() { return take(); }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0) return 0;
            int i = 0;
            if (pending != -2)
            {
                if (pending < 0) return take();
                cbuf[off + i++] = (char)take();
            }
            if (i < len)
            {
                int n = input.read(cbuf, off + i, len - i);
                if (n > 0) i += n;
            }
            return i == 0 ? -1 : i;
        }

        /// <summary>The next line without its end, or null at the end of the input.</summary>
        public virtual string readLine()
        {
            int c = take();
            if (c < 0) return null;
            var sb = new StringBuilder();
            while (c >= 0 && c != '\n' && c != '\r')
            {
                sb.Append((char)c);
                c = take();
            }
            if (c == '\r')
            {
                int next = take();
                if (next != '\n') pending = next;
            }
            return sb.ToString();
        }

        public override void close() { input.close(); }
    }

    /// <summary>A writer of chars; the ones here write to a .NET TextWriter.</summary>
    public abstract class Writer
    {
        internal readonly TextWriter text;

        protected Writer() { }
        internal Writer(TextWriter text) { this.text = text; }

        public virtual void write(char[] cbuf, int off, int len) { text.Write(cbuf, off, len); }
        public virtual void flush() { text.Flush(); }
        public virtual void close() { text.Dispose(); }

        public virtual void write(int c) { write(new[] { (char)c }, 0, 1); }
        public virtual void write(string s) { write(s.ToCharArray(), 0, s.Length); }
        public virtual void write(string s, int off, int len) { write(s.ToCharArray(off, len), 0, len); }
        public virtual void write(char[] cbuf) { write(cbuf, 0, cbuf.Length); }
    }

    public class StringWriter : Writer
    {
        public StringWriter() : base(new System.IO.StringWriter()) { }
        public virtual StringBuilder getBuffer() { return ((System.IO.StringWriter)text).GetStringBuilder(); }
        public override string ToString() { return text.ToString(); }
    }

    public class OutputStreamWriter : Writer
    {
        public OutputStreamWriter(OutputStream output) : base(new StreamWriter(output.asStream(), PrintStream.NoMark)) { }
        public OutputStreamWriter(OutputStream output, string charsetName) : base(new StreamWriter(output.asStream(), Encoding.GetEncoding(charsetName))) { }
    }


    public class BufferedWriter : Writer
    {
        private readonly Writer output;

        public BufferedWriter(Writer output) { this.output = output; }

        public override void write(char[] cbuf, int off, int len) { output.write(cbuf, off, len); }
        public virtual void newLine() { output.write(global::System.Environment.NewLine); }
        public override void flush() { output.flush(); }
        public override void close() { output.close(); }
    }

    public class PrintWriter : Writer
    {
        private readonly Writer output;

        public PrintWriter(Writer output) { this.output = output; }
        /// <summary>
        /// Java wraps this in a BufferedWriter; no BufferedWriter is added here. Errors from the
        /// writer propagate, where Java's PrintWriter catches them and reports them only through
        /// checkError.
        /// </summary>
        public PrintWriter(OutputStream output) { this.output = new OutputStreamWriter(output); }

        public override void write(char[] cbuf, int off, int len) { output.write(cbuf, off, len); }
        public virtual void print(string s) { output.write(s ?? "null"); }
        public virtual void print(object o) { output.write(java.lang.JavaText.of(o)); }
        public virtual void println() { output.write(global::System.Environment.NewLine); }
        public virtual void println(string s) { print(s); println(); }
        public virtual void println(object o) { print(o); println(); }
        public override void flush() { output.flush(); }
        public override void close() { output.close(); }
    }
}
