/*
 * Serializes protocol messages as JSON bytes into a fixed-size byte buffer and passes them to a
 * TDbxChannel. The first instance constructor builds static byte tables once, holding fixed
 * fragments such as method names and object keys. The message methods chain those fragments with
 * the integer, long, boolean and escaped-string writers. Each single-byte write advances
 * FWriteBufferPosition; when the position reaches FWriteBufferSize, FlushFullBuffer sends the full
 * buffer and writing restarts at index 0. Open must run before any write so that the buffers
 * exist, and DbxChannel must be set before anything flushes.
 */
namespace ZaldeTix
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	/// <summary>
	/// <para>Writes JSON text to a buffer.</para>
	/// </summary>
	[TUnitName("ZaldeTix.DBXStream")]
	public partial class TDBXJSonStreamWriter : System.IDisposable
	{
		/// <summary>
		/// <para>Gets whether the buffer is closed. (Read-only).</para>
		/// <para>For runtime use only. Not available at design-time.</para>
		/// </summary>
		[Browsable(false)]
		public bool Closed
		{
			get
			{
				// IsClosed as shown always yields false, so this property is false for every
				// instance.
				return IsClosed();
			}
		}

		/// <summary>
		/// <para>Sets the channel used by this buffer to write data. (Write-only).</para>
		/// <para>For runtime use only. Not available at design-time.</para>
		/// </summary>
		[Browsable(false)]
		public TDbxChannel DbxChannel
		{
			set
			{
				// Only stores the reference; no bytes are sent until Flush or FlushFullBuffer
				// calls the channel's Write.
				FChannel = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets the size of the data buffer.</para>
		/// <para>For runtime use only. Not available at design-time.</para>
		/// </summary>
		[Browsable(false)]
		public int WriteBufferSize
		{
			get
			{
				// This is the size in effect when the buffer was last created, unless the setter
				// has been used since.
				return FWriteBufferSize;
			}
			set
			{
				// Only the stored size changes here; the array itself is reallocated to this size
				// on the next Open through CreateBuffers, which copies over as many old bytes as
				// fit.
				FWriteBufferSize = value;
			}
		}

		/// <summary>
		/// <para>Gets the data buffer. (Read-only).</para>
		/// <para>For runtime use only. Not available at design-time.</para>
		/// </summary>
		/// <returns>the data buffer.</returns>
		[Browsable(false)]
		public byte[] Buffer
		{
			get
			{
				// Returns the internal array itself, not a copy, so bytes written through it land
				// directly in the pending output.
				return FWriteBuffer;
			}
		}

		/// <summary>
		/// <para>Gets the position in the buffer. (Read-only).</para>
		/// <para>For runtime use only. Not available at design-time.</para>
		/// </summary>
		/// <returns>the position in the buffer. Zero is the first position in the buffer.</returns>
		/// <remarks>Consider also the functions Open, Close, Skip, and ConnectionLost.</remarks>
		[Browsable(false)]
		public int BufferPosition
		{
			get
			{
				// Index of the last byte written, not a count: -1 means the buffer is empty, so
				// the pending length is BufferPosition + 1.
				return FWriteBufferPosition;
			}
		}

		/// <summary>
		/// <para>Returns True if the channel reports a lost connection. (Read-only).</para>
		/// <para>For runtime use only. Not available at design-time.</para>
		/// </summary>
		[Browsable(false)]
		public bool ConnectionLost
		{
			get
			{
				// False when no channel has been assigned, because IsConnectionLost checks for
				// null before asking the channel.
				return IsConnectionLost();
			}
		}

		#region Delphi Visibility protected

		/// <summary>
		/// Guards Dispose so that the buffers are released and the flag is set only on the first
		/// call.
		/// </summary>
		protected internal System.Boolean Disposed_;

		/// <summary>
		/// Holds the JSON bytes written so far; indexes 0 through FWriteBufferPosition are pending
		/// output.
		/// </summary>
		protected internal byte[] FWriteBuffer;

		/// <summary>
		/// Scratch space of 20 bytes, set up by CreateBuffers, in which WriteInt and WriteLong
		/// build decimal digits from right to left before copying them out. Twenty bytes covers the
		/// 19 digits of the largest long.
		/// </summary>
		protected internal byte[] FDecimalBuffer;

		/// <summary>
		/// <para>Controls the size of the buffer used to write data.</para>
		/// </summary>
		/// <remarks>Validate the required the maximum size during send operations, this is a trade off between send performance and memory consumption.</remarks>
		protected internal System.Int32 FWriteBufferSize;

		/// <summary>
		/// <para>Provides the position of the buffer.</para>
		/// </summary>
		protected internal Int32 FWriteBufferPosition;

		/// <summary>
		/// <para>Controls how many bytes were processed.</para>
		/// </summary>
		protected internal int FWriteCount;

		/// <summary>
		/// <para>Controls the channel implementation to be used by this object.</para>
		/// </summary>
		protected internal TDbxChannel FChannel;

		#endregion

		/// <summary>
		/// The instance constructor sets this to 2 each time an object is created.
		/// </summary>
		public static int ProtocolVersion2;
		
		/// <summary>
		/// Copied from ProtocolVersion2 in the constructor, so it reads 2 after any instance
		/// exists.
		/// </summary>
		public static int ProtocolVersion;

		internal static byte[] Hex;

		/// <summary>
		/// Opens a request object with the method key, so a method name fragment such as Connect
		/// must follow directly.
		/// </summary>
		internal static byte[] MethodStart;

		/// <summary>
		/// Opens the params array after a method name. Each method name fragment ends in a comma so
		/// that this fragment can follow it directly.
		/// </summary>
		internal static byte[] ParamsStart;

		internal static byte[] Connect;

		internal static byte[] Disconnect;

		internal static byte[] Prepare;

		internal static byte[] Parameters;

		/// <summary>
		/// Not assigned by the constructor; WriteBytes treats a null array as zero bytes.
		/// </summary>
		internal static byte[] ParameterMetadataStart;
		
		internal static byte[] Execute;
		
		internal static byte[] CommandClose;
		
		internal static byte[] ReaderClose;
		
		internal static byte[] ResultStart;
		
		internal static byte[] ErrorStart;
		
		internal static byte[] CodeLabel;
		
		internal static byte[] MessageLabel;
		
		internal static byte[] NullValue;
		
		internal static byte[] TrueValue;
		
		internal static byte[] FalseValue;
		
		internal static byte[] ColumnsStart;
		
		internal static byte[] TableStart;
		
		internal static byte[] SessionStart;
		
		internal static byte[] RowsStart;
		
		internal static byte[] DataStart;
		
		internal static byte[] Next;
		
		internal static byte[] NextStart;
		
		internal static byte[] HandleStart;
		
		internal static byte[] FieldsStart;
		
		internal static byte[] Txbegin;
		
		internal static byte[] Txend;

		internal static byte[] MoreBlob;

		internal static byte[] MoreBlobStart;

		internal static byte[] NextResult;

		internal static byte[] VendorProperty;

		internal static byte[] CallbackStart;

		internal static byte[] MetadataStart;

		/// <summary>
		/// Static tables are shared by every instance. The null test on Hex alone decides whether
		/// all of them are built, so they are created together exactly once, by the first
		/// construction, and later instances reuse them.
		/// </summary>
		public TDBXJSonStreamWriter()
		{
			ProtocolVersion2 = 2;
			// ProtocolVersion mirrors ProtocolVersion2 and is rewritten on every construction,
			// outside the one-time table setup.
			ProtocolVersion = ProtocolVersion2;
			// Hex is the sentinel for the whole block; any table added below must be filled inside
			// this branch or it stays null.
			if (object.Equals(Hex, null))
			{
				Hex = new byte[16];
				Hex[0] = (byte)'0';
				Hex[1] = (byte)'1';
				Hex[2] = (byte)'2';
				Hex[3] = (byte)'3';
				Hex[4] = (byte)'4';
				Hex[5] = (byte)'5';
				Hex[6] = (byte)'6';
				Hex[7] = (byte)'7';
				Hex[8] = (byte)'8';
				Hex[9] = (byte)'9';
				Hex[10] = (byte)'A';
				Hex[11] = (byte)'B';
				Hex[12] = (byte)'C';
				Hex[13] = (byte)'D';
				Hex[14] = (byte)'E';
				Hex[15] = (byte)'F';
				// Method name fragments below all start with a quote and end with a quoted name
				// plus comma, for example Disconnect yields "disconnect", so that they sit between
				// MethodStart and ParamsStart.
				MethodStart = new byte[10];
				MethodStart[0] = (byte)'{';
				MethodStart[1] = (byte)'"';
				MethodStart[2] = (byte)'m';
				MethodStart[3] = (byte)'e';
				MethodStart[4] = (byte)'t';
				MethodStart[5] = (byte)'h';
				MethodStart[6] = (byte)'o';
				MethodStart[7] = (byte)'d';
				MethodStart[8] = (byte)'"';
				MethodStart[9] = (byte)':';
				ParamsStart = new byte[10];
				ParamsStart[0] = (byte)'"';
				ParamsStart[1] = (byte)'p';
				ParamsStart[2] = (byte)'a';
				ParamsStart[3] = (byte)'r';
				ParamsStart[4] = (byte)'a';
				ParamsStart[5] = (byte)'m';
				ParamsStart[6] = (byte)'s';
				ParamsStart[7] = (byte)'"';
				ParamsStart[8] = (byte)':';
				ParamsStart[9] = (byte)'[';
				Connect = new byte[10];
				Connect[0] = (byte)'"';
				Connect[1] = (byte)'c';
				Connect[2] = (byte)'o';
				Connect[3] = (byte)'n';
				Connect[4] = (byte)'n';
				Connect[5] = (byte)'e';
				Connect[6] = (byte)'c';
				Connect[7] = (byte)'t';
				Connect[8] = (byte)'"';
				Connect[9] = (byte)',';
				Disconnect = new byte[13];
				Disconnect[0] = (byte)'"';
				Disconnect[1] = (byte)'d';
				Disconnect[2] = (byte)'i';
				Disconnect[3] = (byte)'s';
				Disconnect[4] = (byte)'c';
				Disconnect[5] = (byte)'o';
				Disconnect[6] = (byte)'n';
				Disconnect[7] = (byte)'n';
				Disconnect[8] = (byte)'e';
				Disconnect[9] = (byte)'c';
				Disconnect[10] = (byte)'t';
				Disconnect[11] = (byte)'"';
				Disconnect[12] = (byte)',';
				Prepare = new byte[10];
				Prepare[0] = (byte)'"';
				Prepare[1] = (byte)'p';
				Prepare[2] = (byte)'r';
				Prepare[3] = (byte)'e';
				Prepare[4] = (byte)'p';
				Prepare[5] = (byte)'a';
				Prepare[6] = (byte)'r';
				Prepare[7] = (byte)'e';
				Prepare[8] = (byte)'"';
				Prepare[9] = (byte)',';
				Parameters = new byte[15];
				Parameters[0] = (byte)'{';
				Parameters[1] = (byte)'"';
				Parameters[2] = (byte)'p';
				Parameters[3] = (byte)'a';
				Parameters[4] = (byte)'r';
				Parameters[5] = (byte)'a';
				Parameters[6] = (byte)'m';
				Parameters[7] = (byte)'e';
				Parameters[8] = (byte)'t';
				Parameters[9] = (byte)'e';
				Parameters[10] = (byte)'r';
				Parameters[11] = (byte)'s';
				Parameters[12] = (byte)'"';
				Parameters[13] = (byte)':';
				Parameters[14] = (byte)'[';
				Execute = new byte[10];
				Execute[0] = (byte)'"';
				Execute[1] = (byte)'e';
				Execute[2] = (byte)'x';
				Execute[3] = (byte)'e';
				Execute[4] = (byte)'c';
				Execute[5] = (byte)'u';
				Execute[6] = (byte)'t';
				Execute[7] = (byte)'e';
				Execute[8] = (byte)'"';
				Execute[9] = (byte)',';
				CommandClose = new byte[16];
				CommandClose[0] = (byte)'"';
				CommandClose[1] = (byte)'c';
				CommandClose[2] = (byte)'o';
				CommandClose[3] = (byte)'m';
				CommandClose[4] = (byte)'m';
				CommandClose[5] = (byte)'a';
				CommandClose[6] = (byte)'n';
				CommandClose[7] = (byte)'d';
				CommandClose[8] = (byte)'_';
				CommandClose[9] = (byte)'c';
				CommandClose[10] = (byte)'l';
				CommandClose[11] = (byte)'o';
				CommandClose[12] = (byte)'s';
				CommandClose[13] = (byte)'e';
				CommandClose[14] = (byte)'"';
				CommandClose[15] = (byte)',';
				ReaderClose = new byte[15];
				ReaderClose[0] = (byte)'"';
				ReaderClose[1] = (byte)'r';
				ReaderClose[2] = (byte)'e';
				ReaderClose[3] = (byte)'a';
				ReaderClose[4] = (byte)'d';
				ReaderClose[5] = (byte)'e';
				ReaderClose[6] = (byte)'r';
				ReaderClose[7] = (byte)'_';
				ReaderClose[8] = (byte)'c';
				ReaderClose[9] = (byte)'l';
				ReaderClose[10] = (byte)'o';
				ReaderClose[11] = (byte)'s';
				ReaderClose[12] = (byte)'e';
				ReaderClose[13] = (byte)'"';
				ReaderClose[14] = (byte)',';
				// Fragments ending in an opening bracket start an array that callers must close
				// with WriteArrayEnd, and close the object with WriteObjectEnd when the fragment
				// also opened a brace.
				ResultStart = new byte[11];
				ResultStart[0] = (byte)'{';
				ResultStart[1] = (byte)'"';
				ResultStart[2] = (byte)'r';
				ResultStart[3] = (byte)'e';
				ResultStart[4] = (byte)'s';
				ResultStart[5] = (byte)'u';
				ResultStart[6] = (byte)'l';
				ResultStart[7] = (byte)'t';
				ResultStart[8] = (byte)'"';
				ResultStart[9] = (byte)':';
				ResultStart[10] = (byte)'[';
				// ErrorStart opens two objects, the outer one and the error object, and ends at
				// the name key, so WriteRpcError writes the name value directly after it.
				ErrorStart = new byte[17];
				ErrorStart[0] = (byte)'{';
				ErrorStart[1] = (byte)'"';
				ErrorStart[2] = (byte)'e';
				ErrorStart[3] = (byte)'r';
				ErrorStart[4] = (byte)'r';
				ErrorStart[5] = (byte)'o';
				ErrorStart[6] = (byte)'r';
				ErrorStart[7] = (byte)'"';
				ErrorStart[8] = (byte)':';
				ErrorStart[9] = (byte)'{';
				ErrorStart[10] = (byte)'"';
				ErrorStart[11] = (byte)'n';
				ErrorStart[12] = (byte)'a';
				ErrorStart[13] = (byte)'m';
				ErrorStart[14] = (byte)'e';
				ErrorStart[15] = (byte)'"';
				ErrorStart[16] = (byte)':';
				CodeLabel = new byte[7];
				CodeLabel[0] = (byte)'"';
				CodeLabel[1] = (byte)'c';
				CodeLabel[2] = (byte)'o';
				CodeLabel[3] = (byte)'d';
				CodeLabel[4] = (byte)'e';
				CodeLabel[5] = (byte)'"';
				CodeLabel[6] = (byte)':';
				MessageLabel = new byte[10];
				MessageLabel[0] = (byte)'"';
				MessageLabel[1] = (byte)'m';
				MessageLabel[2] = (byte)'e';
				MessageLabel[3] = (byte)'s';
				MessageLabel[4] = (byte)'s';
				MessageLabel[5] = (byte)'a';
				MessageLabel[6] = (byte)'g';
				MessageLabel[7] = (byte)'e';
				MessageLabel[8] = (byte)'"';
				MessageLabel[9] = (byte)':';
				NullValue = new byte[4];
				NullValue[0] = (byte)'n';
				NullValue[1] = (byte)'u';
				NullValue[2] = (byte)'l';
				NullValue[3] = (byte)'l';
				TrueValue = new byte[4];
				TrueValue[0] = (byte)'t';
				TrueValue[1] = (byte)'r';
				TrueValue[2] = (byte)'u';
				TrueValue[3] = (byte)'e';
				FalseValue = new byte[5];
				FalseValue[0] = (byte)'f';
				FalseValue[1] = (byte)'a';
				FalseValue[2] = (byte)'l';
				FalseValue[3] = (byte)'s';
				FalseValue[4] = (byte)'e';
				ColumnsStart = new byte[12];
				ColumnsStart[0] = (byte)'{';
				ColumnsStart[1] = (byte)'"';
				ColumnsStart[2] = (byte)'c';
				ColumnsStart[3] = (byte)'o';
				ColumnsStart[4] = (byte)'l';
				ColumnsStart[5] = (byte)'u';
				ColumnsStart[6] = (byte)'m';
				ColumnsStart[7] = (byte)'n';
				ColumnsStart[8] = (byte)'s';
				ColumnsStart[9] = (byte)'"';
				ColumnsStart[10] = (byte)':';
				ColumnsStart[11] = (byte)'[';
				TableStart = new byte[10];
				TableStart[0] = (byte)'{';
				TableStart[1] = (byte)'"';
				TableStart[2] = (byte)'t';
				TableStart[3] = (byte)'a';
				TableStart[4] = (byte)'b';
				TableStart[5] = (byte)'l';
				TableStart[6] = (byte)'e';
				TableStart[7] = (byte)'"';
				TableStart[8] = (byte)':';
				TableStart[9] = (byte)'[';
				SessionStart = new byte[12];
				SessionStart[0] = (byte)'{';
				SessionStart[1] = (byte)'"';
				SessionStart[2] = (byte)'s';
				SessionStart[3] = (byte)'e';
				SessionStart[4] = (byte)'s';
				SessionStart[5] = (byte)'s';
				SessionStart[6] = (byte)'i';
				SessionStart[7] = (byte)'o';
				SessionStart[8] = (byte)'n';
				SessionStart[9] = (byte)'"';
				SessionStart[10] = (byte)':';
				SessionStart[11] = (byte)'[';
				RowsStart = new byte[9];
				RowsStart[0] = (byte)'{';
				RowsStart[1] = (byte)'"';
				RowsStart[2] = (byte)'r';
				RowsStart[3] = (byte)'o';
				RowsStart[4] = (byte)'w';
				RowsStart[5] = (byte)'s';
				RowsStart[6] = (byte)'"';
				RowsStart[7] = (byte)':';
				RowsStart[8] = (byte)'[';
				DataStart = new byte[9];
				DataStart[0] = (byte)'{';
				DataStart[1] = (byte)'"';
				DataStart[2] = (byte)'d';
				DataStart[3] = (byte)'a';
				DataStart[4] = (byte)'t';
				DataStart[5] = (byte)'a';
				DataStart[6] = (byte)'"';
				DataStart[7] = (byte)':';
				DataStart[8] = (byte)'[';
				Next = new byte[7];
				Next[0] = (byte)'"';
				Next[1] = (byte)'n';
				Next[2] = (byte)'e';
				Next[3] = (byte)'x';
				Next[4] = (byte)'t';
				Next[5] = (byte)'"';
				Next[6] = (byte)',';
				NextStart = new byte[8];
				NextStart[0] = (byte)'"';
				NextStart[1] = (byte)'n';
				NextStart[2] = (byte)'e';
				NextStart[3] = (byte)'x';
				NextStart[4] = (byte)'t';
				NextStart[5] = (byte)'"';
				NextStart[6] = (byte)':';
				NextStart[7] = (byte)'[';
				HandleStart = new byte[11];
				HandleStart[0] = (byte)'{';
				HandleStart[1] = (byte)'"';
				HandleStart[2] = (byte)'h';
				HandleStart[3] = (byte)'a';
				HandleStart[4] = (byte)'n';
				HandleStart[5] = (byte)'d';
				HandleStart[6] = (byte)'l';
				HandleStart[7] = (byte)'e';
				HandleStart[8] = (byte)'"';
				HandleStart[9] = (byte)':';
				HandleStart[10] = (byte)'[';
				FieldsStart = new byte[11];
				FieldsStart[0] = (byte)'{';
				FieldsStart[1] = (byte)'"';
				FieldsStart[2] = (byte)'f';
				FieldsStart[3] = (byte)'i';
				FieldsStart[4] = (byte)'e';
				FieldsStart[5] = (byte)'l';
				FieldsStart[6] = (byte)'d';
				FieldsStart[7] = (byte)'s';
				FieldsStart[8] = (byte)'"';
				FieldsStart[9] = (byte)':';
				FieldsStart[10] = (byte)'[';
				Txbegin = new byte[10];
				Txbegin[0] = (byte)'"';
				Txbegin[1] = (byte)'t';
				Txbegin[2] = (byte)'x';
				Txbegin[3] = (byte)'b';
				Txbegin[4] = (byte)'e';
				Txbegin[5] = (byte)'g';
				Txbegin[6] = (byte)'i';
				Txbegin[7] = (byte)'n';
				Txbegin[8] = (byte)'"';
				Txbegin[9] = (byte)',';
				Txend = new byte[8];
				Txend[0] = (byte)'"';
				Txend[1] = (byte)'t';
				Txend[2] = (byte)'x';
				Txend[3] = (byte)'e';
				Txend[4] = (byte)'n';
				Txend[5] = (byte)'d';
				Txend[6] = (byte)'"';
				Txend[7] = (byte)',';
				// MoreBlob is the method name form used in requests, ending in a comma;
				// MoreBlobStart below is the key form opening an array, used in server replies.
				// Next and NextStart follow the same split.
				MoreBlob = new byte[12];
				MoreBlob[0] = (byte)'"';
				MoreBlob[1] = (byte)'m';
				MoreBlob[2] = (byte)'o';
				MoreBlob[3] = (byte)'r';
				MoreBlob[4] = (byte)'e';
				MoreBlob[5] = (byte)'_';
				MoreBlob[6] = (byte)'b';
				MoreBlob[7] = (byte)'l';
				MoreBlob[8] = (byte)'o';
				MoreBlob[9] = (byte)'b';
				MoreBlob[10] = (byte)'"';
				MoreBlob[11] = (byte)',';
				MoreBlobStart = new byte[13];
				MoreBlobStart[0] = (byte)'"';
				MoreBlobStart[1] = (byte)'m';
				MoreBlobStart[2] = (byte)'o';
				MoreBlobStart[3] = (byte)'r';
				MoreBlobStart[4] = (byte)'e';
				MoreBlobStart[5] = (byte)'_';
				MoreBlobStart[6] = (byte)'b';
				MoreBlobStart[7] = (byte)'l';
				MoreBlobStart[8] = (byte)'o';
				MoreBlobStart[9] = (byte)'b';
				MoreBlobStart[10] = (byte)'"';
				MoreBlobStart[11] = (byte)':';
				MoreBlobStart[12] = (byte)'[';

				NextResult = new byte[14];
				NextResult[0] = (byte)'"';
				NextResult[1] = (byte)'n';
				NextResult[2] = (byte)'e';
				NextResult[3] = (byte)'x';
				NextResult[4] = (byte)'t';
				NextResult[5] = (byte)'_';
				NextResult[6] = (byte)'r';
				NextResult[7] = (byte)'e';
				NextResult[8] = (byte)'s';
				NextResult[9] = (byte)'u';
				NextResult[10] = (byte)'l';
				NextResult[11] = (byte)'t';
				NextResult[12] = (byte)'"';
				NextResult[13] = (byte)',';
				VendorProperty = new byte[18];
				VendorProperty[0] = (byte)'"';
				VendorProperty[1] = (byte)'v';
				VendorProperty[2] = (byte)'e';
				VendorProperty[3] = (byte)'n';
				VendorProperty[4] = (byte)'d';
				VendorProperty[5] = (byte)'o';
				VendorProperty[6] = (byte)'r';
				VendorProperty[7] = (byte)'_';
				VendorProperty[8] = (byte)'p';
				VendorProperty[9] = (byte)'r';
				VendorProperty[10] = (byte)'o';
				VendorProperty[11] = (byte)'p';
				VendorProperty[12] = (byte)'e';
				VendorProperty[13] = (byte)'r';
				VendorProperty[14] = (byte)'t';
				VendorProperty[15] = (byte)'y';
				VendorProperty[16] = (byte)'"';
				VendorProperty[17] = (byte)',';
				CallbackStart = new byte[12];
				CallbackStart[0] = (byte)'"';
				CallbackStart[1] = (byte)'c';
				CallbackStart[2] = (byte)'a';
				CallbackStart[3] = (byte)'l';
				CallbackStart[4] = (byte)'l';
				CallbackStart[5] = (byte)'b';
				CallbackStart[6] = (byte)'a';
				CallbackStart[7] = (byte)'c';
				CallbackStart[8] = (byte)'k';
				CallbackStart[9] = (byte)'"';
				CallbackStart[10] = (byte)':';
				CallbackStart[11] = (byte)'[';
				// MetadataStart and CallbackStart begin with a quote rather than a brace, so their
				// writers emit the opening brace with WriteObjectStart first.
				MetadataStart = new byte[12];
				MetadataStart[0] = (byte)'"';
				MetadataStart[1] = (byte)'m';
				MetadataStart[2] = (byte)'e';
				MetadataStart[3] = (byte)'t';
				MetadataStart[4] = (byte)'a';
				MetadataStart[5] = (byte)'d';
				MetadataStart[6] = (byte)'a';
				MetadataStart[7] = (byte)'t';
				MetadataStart[8] = (byte)'a';
				MetadataStart[9] = (byte)'"';
				MetadataStart[10] = (byte)':';
				MetadataStart[11] = (byte)'[';
			}
		}

		/// <summary>
		/// RunClassConstructor forces the DBXStream unit type's static initializer to run before
		/// this type is used.
		/// </summary>
		static TDBXJSonStreamWriter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXStream).TypeHandle);
		}

		/// <summary>
		/// Leaves the request open after the method name, with no params array and no closing
		/// brace; the caller must append the rest and flush.
		/// </summary>
		public void WriteConnectObjectStart()
		{
			WriteBytes(MethodStart);
			WriteBytes(Connect);
		}

		/// <summary>
		/// Produces {"handle":[N]} without flushing, so it can be embedded in a larger reply.
		/// </summary>
		public void WriteHandleObject([In] System.Int32 Handle)
		{
			WriteBytes(HandleStart);
			WriteInt(Handle);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// Writes a complete request such as {"method":"disconnect","params":[5]} and flushes at
		/// once, so the message goes out whole.
		/// </summary>
		public void WriteDisconnectObject([In] System.Int32 ConnectionHandle)
		{
			WriteBytes(MethodStart);
			WriteBytes(Disconnect);
			WriteParamsStart();
			WriteInt(ConnectionHandle);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		public void WriteTxBegin([In] int Isolation)
		{
			WriteBytes(MethodStart);
			WriteBytes(Txbegin);
			WriteParamsStart();
			WriteInt(Isolation);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		/// <summary>
		/// The commit flag comes first in params and the transaction id second; for example, Commit
		/// true and Txid 7 give params [true,7].
		/// </summary>
		public void WriteTxEnd([In] bool Commit, [In] int Txid)
		{
			WriteBytes(MethodStart);
			WriteBytes(Txend);
			WriteParamsStart();
			WriteBoolean(Commit);
			WriteValueSeparator();
			WriteInt(Txid);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		/// <summary>
		/// The params order differs from the argument order: CommandHandle, BlobHandle, Row,
		/// Ordinal, IsOutParameter, and then RowHandle last. A reader of this message must follow
		/// that order.
		/// </summary>
		public void WriteClientMoreBlobObject([In] System.Int32 CommandHandle, [In] System.Int32 RowHandle, [In] System.Int32 BlobHandle, [In] System.Int64 Row, [In] System.Int32 Ordinal, [In] System.Boolean IsOutParameter)
		{
			WriteBytes(MethodStart);
			WriteBytes(MoreBlob);
			WriteParamsStart();
			WriteInt(CommandHandle);
			WriteValueSeparator();
			WriteInt(BlobHandle);
			WriteValueSeparator();
			WriteLong(Row);
			WriteValueSeparator();
			WriteInt(Ordinal);
			WriteValueSeparator();
			WriteBoolean(IsOutParameter);
			WriteValueSeparator();
			WriteInt(RowHandle);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		/// <summary>
		/// Server form: {"more_blob":[...]} without the method wrapper and without the
		/// out-parameter flag, with RowHandle again last. It flushes at once.
		/// </summary>
		public void WriteServerMoreBlobObject([In] System.Int32 CommandHandle, [In] System.Int32 RowHandle, [In] System.Int32 IBlobHandle, [In] System.Int64 Row, [In] System.Int32 Ordinal)
		{
			WriteObjectStart();
			WriteBytes(MoreBlobStart);
			WriteInt(CommandHandle);
			WriteValueSeparator();
			WriteInt(IBlobHandle);
			WriteValueSeparator();
			WriteLong(Row);
			WriteValueSeparator();
			WriteInt(Ordinal);
			WriteValueSeparator();
			WriteInt(RowHandle);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		public void WriteCommandCloseObject([In] int CommandHandle)
		{
			WriteBytes(MethodStart);
			WriteBytes(CommandClose);
			WriteParamsStart();
			WriteInt(CommandHandle);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		/// <summary>
		/// Unlike the other close requests, this one does not flush, so the bytes stay pending
		/// until a later Flush.
		/// </summary>
		public void WriteReaderCloseObject([In] System.Int32 ReaderHandle, [In] int CommandHandle)
		{
			WriteBytes(MethodStart);
			WriteBytes(ReaderClose);
			WriteParamsStart();
			WriteInt(ReaderHandle);
			WriteValueSeparator();
			WriteInt(CommandHandle);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		public void WriteTableObjectStart()
		{
			WriteBytes(TableStart);
		}

		public void WriteColumnsObjectStart()
		{
			WriteBytes(ColumnsStart);
		}

		public void WriteParameterMetadataStart()
		{
			WriteBytes(ParameterMetadataStart);
		}

		/// <summary>
		/// Leaves the params array open after the command fields, so further values and the closing
		/// bracket and brace must come from the caller.
		/// </summary>
		public void WritePrepareStart([In] int CommandHandle, [In] bool Updateable, [In] System.String CommandType, [In] string Command)
		{
			WriteBytes(MethodStart);
			WriteBytes(Prepare);
			WriteParamsStart();
			WriteCommandFields(CommandHandle, Updateable, CommandType, Command);
		}

		/// <summary>
		/// Opens an execute request and its params array only; the caller writes the parameter
		/// values and closes it.
		/// </summary>
		public void WriteExecuteStart()
		{
			WriteBytes(MethodStart);
			WriteBytes(Execute);
			WriteParamsStart();
		}

		/// <summary>
		/// Writes {"fields":[handle,updateable,"type","command"]} and closes both the array and the
		/// object.
		/// </summary>
		public void WriteExecuteFieldsObject([In] System.Int32 CommandHandle, [In] bool Updateable, [In] System.String CommandType, [In] string Command)
		{
			WriteBytes(FieldsStart);
			WriteCommandFields(CommandHandle, Updateable, CommandType, Command);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// Writes the count as the first array element and leaves the array open; each
		/// WriteParameter then adds a comma and a nested array, for example
		/// {"parameters":[2,[...],[...].
		/// </summary>
		public void WriteParametersObjectStart([In] System.Int32 Count)
		{
			WriteBytes(Parameters);
			WriteInt(Count);
		}

		public void WriteParameter([In] System.Int32 DataType, [In] int SubType, [In] int ParameterDirection, [In] int Precision, [In] System.Int32 Scale, [In] System.String Name, [In] System.Int32 ChildPosition, [In] System.Int32 Size)
		{
			// Starts with a separator because it always follows the count or a previous parameter
			// inside the open parameters array.
			WriteValueSeparator();
			WriteArrayStart();
			WriteInt(DataType);
			WriteValueSeparator();
			WriteInt(SubType);
			WriteValueSeparator();
			WriteInt(ParameterDirection);
			WriteValueSeparator();
			// Precision goes through WriteLong, while the other int arguments use WriteInt; both
			// print plain decimal digits.
			WriteLong(Precision);
			WriteValueSeparator();
			WriteInt(Scale);
			WriteValueSeparator();
			WriteString(Name);
			WriteValueSeparator();
			WriteInt(ChildPosition);
			WriteValueSeparator();
			WriteInt(Size);
			WriteArrayEnd();
		}

		public void WriteFieldsObjectStart()
		{
			WriteBytes(FieldsStart);
		}

		/// <summary>
		/// Complete execute request carrying only the command handle, flushed immediately.
		/// </summary>
		public void WriteExecute([In] System.Int32 CommandHandle)
		{
			WriteBytes(MethodStart);
			WriteBytes(Execute);
			WriteParamsStart();
			WriteInt(CommandHandle);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		/// <summary>
		/// Builds {"result":[]} and flushes. The two bytes are written inline with the same
		/// overflow check that the helper writers use.
		/// </summary>
		public void WriteResultVoidObject()
		{
			WriteBytes(ResultStart);
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)']';
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'}';
			Flush();
		}

		public void WriteResultObjectStart()
		{
			WriteBytes(ResultStart);
		}

		public void WriteSessionObjectStart()
		{
			WriteBytes(SessionStart);
		}

		public void WriteRowsObjectStart()
		{
			WriteBytes(RowsStart);
		}

		public void WriteDataObjectStart()
		{
			WriteBytes(DataStart);
		}

		/// <summary>
		/// Writes {"data":[count,raw bytes]}. The raw bytes follow the comma unquoted, so the
		/// reader must take exactly Count bytes after it.
		/// </summary>
		public void WriteDataObject([In] byte[] Data, [In] int Count)
		{
			WriteBytes(DataStart);
			WriteInt(Count);
			WriteValueSeparator();
			WriteDataBytes(Data, 0, Count);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// Keeps 2048 bytes of the write buffer for framing once the buffer is at least that large.
		/// For example, 8192 gives 6144, while 1024 stays 1024.
		/// </summary>
		public int CalcRowBufferSize()
		{
			int Size = 0;
			if (FWriteBufferSize < 2048)
			{
				Size = FWriteBufferSize;
			}
			else
			{
				Size = FWriteBufferSize - 2048;
			}
			return Size;
		}

		/// <summary>
		/// Streams one chunk from Reader straight into the write buffer and returns true when this
		/// chunk is the last. It reserves ten bytes after DataStart for the count and padding,
		/// reads data in after them, and then fills the count backwards into the reserved gap.
		/// </summary>
		public bool WriteDataObject([In] TDBXStreamReader Reader)
		{
			WriteBytes(DataStart);
			System.Int32 DataPosition = 0;
			System.Int32 ByteOffset = 0;
			System.Int32 Count = 0;
			System.Int32 MaximumSize = 0;
			System.Boolean Result = false;
			System.Boolean EosInLoop = false;
			// DataPosition is where the comma will go and ByteOffset is the first data byte.
			// Subtracting 2 in MaximumSize keeps room for the closing bracket and brace. With an
			// empty buffer, DataStart ends at 8, so the comma goes at 18, data starts at 19, and
			// the maximum is 8192 - 19 - 2 = 8171.
			DataPosition = FWriteBufferPosition + 10;
			ByteOffset = DataPosition + 1;
			MaximumSize = FWriteBufferSize - ByteOffset - 2;
			// The reader fills FWriteBuffer in place, so no copy is made; the position is not
			// moved until the count and comma have been written.
			Count = Reader.Read(FWriteBuffer, ByteOffset, MaximumSize);
			EosInLoop = false;
			// A short read or end of stream marks the last chunk, and its count is sent negated.
			// For example, 100 bytes are written as -100. A read of -1 at end of stream becomes 0.
			if (Count < MaximumSize || Reader.Eos())
			{
				if (Reader.Eos() && (Count == -1))
				{
					Count = 0;
				}
				WriteInt(-Count);
				EosInLoop = true;
			}
			else
			{
				WriteInt(Count);
			}
			// Pads with spaces so that the comma always lands on DataPosition, whatever the number
			// of digits. In the example above, "-100" fills 9 to 12 and spaces fill 13 to 17.
			while (FWriteBufferPosition < (DataPosition - 1))
			{
				WriteSpace();
			}
			WriteValueSeparator();
			// Moves the position over the bytes the reader placed there; with the comma at 18 and
			// 100 bytes, the last data byte is 118.
			FWriteBufferPosition += Count;
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
			Result = EosInLoop;
			return Result;
		}

		/// <summary>
		/// Client request for the next rows; it is not flushed here.
		/// </summary>
		public void WriteClientNextObject([In] System.Int32 RowHandle, [In] System.Int64 Position, [In] int CommandHandle)
		{
			WriteBytes(MethodStart);
			WriteBytes(Next);
			WriteParamsStart();
			WriteInt(RowHandle);
			WriteValueSeparator();
			WriteLong(Position);
			WriteValueSeparator();
			WriteInt(CommandHandle);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// Server form {"next":[row,position,command]}, also not flushed.
		/// </summary>
		public void WriteServerNextObject([In] System.Int32 RowHandle, [In] long Position, [In] int CommandHandle)
		{
			WriteObjectStart();
			WriteBytes(NextStart);
			WriteInt(RowHandle);
			WriteValueSeparator();
			WriteLong(Position);
			WriteValueSeparator();
			WriteInt(CommandHandle);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		public void WriteNextResultObject([In] int Handle)
		{
			WriteBytes(MethodStart);
			WriteBytes(NextResult);
			WriteParamsStart();
			WriteInt(Handle);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// The property name is sent as a JSON string, escaped by WriteString, and the request is
		/// flushed.
		/// </summary>
		public void WriteVendorProperty([In] System.String PropertyName)
		{
			WriteBytes(MethodStart);
			WriteBytes(VendorProperty);
			WriteParamsStart();
			WriteString(PropertyName);
			WriteArrayEnd();
			WriteObjectEnd();
			Flush();
		}

		/// <summary>
		/// Writes one closing brace, for example to finish an object left open by WriteRpcError or
		/// a result written element by element.
		/// </summary>
		public void WriteResultEnd()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'}';
		}

		/// <summary>
		/// Builds {"result":[N]} with N in decimal and flushes; the closing bracket and brace use
		/// the same inline overflow check as the helper writers.
		/// </summary>
		public void WriteResultObject([In] long Value)
		{
			WriteBytes(ResultStart);
			WriteLong(Value);
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)']';
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'}';
			Flush();
		}

		/// <summary>
		/// Emits {"error":{"name":"..","code":N,"message":".."} and closes only the inner error
		/// object, so the outer brace stays open for the caller.
		/// </summary>
		public void WriteRpcError([In] System.String Name, [In] System.Int32 ErrorCode, [In] System.String Message, [In] System.String[] NameValuePairs)
		{
			WriteBytes(ErrorStart);
			WriteString(Name);
			WriteValueSeparator();
			WriteBytes(CodeLabel);
			WriteInt(ErrorCode);
			WriteValueSeparator();
			WriteBytes(MessageLabel);
			WriteString(Message);
			// With at least one entry in NameValuePairs, adds an "error" key whose value is an
			// empty object; the entries themselves are not written.
			if (NameValuePairs != null)
			{
				if (((NameValuePairs != null ? NameValuePairs.Length : 0)) > 0)
				{
					WriteValueSeparator();
					WriteString("error");
					WriteNameSeparator();
					WriteObjectStart();
					WriteObjectEnd();
				}
			}
			WriteObjectEnd();
		}

		/// <summary>
		/// Produces "name":"value" with both parts escaped; the caller supplies any surrounding
		/// braces or commas.
		/// </summary>
		public void WriteNamedString([In] System.String Name, [In] System.String Value)
		{
			WriteString(Name);
			WriteNameSeparator();
			WriteString(Value);
		}

		/// <summary>
		/// The single-byte writers below share one pattern: advance the position, flush the full
		/// buffer when it reaches the size, then store the byte at the new position, which is 0
		/// after a flush.
		/// </summary>
		public void WriteObjectStart()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'{';
		}

		public void WriteObjectEnd()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'}';
		}

		public void WriteArrayStart()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'[';
		}

		public void WriteArrayEnd()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)']';
		}

		public void WriteParamsStart()
		{
			WriteBytes(ParamsStart);
		}

		/// <summary>
		/// Adds a comma between values; callers must place it themselves, since no writer inserts
		/// one automatically.
		/// </summary>
		public void WriteValueSeparator()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)',';
		}

		public void WriteNameSeparator()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)':';
		}

		/// <summary>
		/// Copies raw bytes in chunks sized to the free space, flushing whenever the buffer is
		/// full. With a size of 8192, position 8000 and 500 bytes, it copies 191, then flushes 8192
		/// bytes, then copies the remaining 309, ending at position 308. A count of zero or less
		/// writes nothing.
		/// </summary>
		public void WriteDataBytes([In] byte[] SourceBytes, [In] int InSourceOffset, [In] int InCount)
		{
			int LFreeSpace = 0;
			int LCount = InCount;
			int LOffset = InSourceOffset;
			if (LCount > 0)
			{
				do
				{
					// Free space counts the slots after the last written byte; position 8191 in an
					// 8192-byte buffer leaves 0.
					LFreeSpace = FWriteBufferSize - (FWriteBufferPosition + 1);
					if (LFreeSpace < 1)
					{
						// Uses Flush rather than FlushFullBuffer, so the position returns to -1
						// and the whole buffer is free again.
						Flush();
						LFreeSpace = FWriteBufferSize - (FWriteBufferPosition + 1);
					}
					if (LFreeSpace > LCount)
					{
						FWriteCount = LCount;
					}
					else
					{
						FWriteCount = LFreeSpace;
					}
					// Data goes right after the last written byte, which is why the offset is
					// FWriteBufferPosition + 1.
					TDBXPlatform.CopyByteArray(SourceBytes, LOffset, FWriteBuffer, FWriteBufferPosition + 1, FWriteCount);
					LCount -= FWriteCount;
					LOffset += FWriteCount;
					FWriteBufferPosition += FWriteCount;
				} while (!((LCount <= 0)));
			}
		}

		/// <summary>
		/// Writes a quoted JSON string with escapes. A null string writes "" the same way as an
		/// empty one.
		/// </summary>
		public void WriteString([In] System.String Chars)
		{
			int ixString = 0;
			int nStringLength = Chars == null ? 0 : Chars.Length;
			char Ch = (char)0;
			ixString = 0;
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'"';
			if ((ixString < nStringLength))
			{
				do
				{
					// Reserves the slot for the first output byte of this character before the
					// switch; escape cases then advance once more for each extra byte.
					if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
					{
						FlushFullBuffer();
					}
					Ch = Chars[ixString + 1 - 1];
					switch (Ch)
					{
						// A quote becomes backslash plus quote, two bytes in all.
						case '"':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)Ch;
							}
							break;
						}

						// A backslash is written twice, which is the JSON escape for it.
						case '\\':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)Ch;
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)Ch;
							}
							break;
						}

						case '\b':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)'b';
							}
							break;
						}


						case '\f':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)'f';
							}
							break;
						}

						case '\n':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)'n';
							}
							break;
						}

						case '\r':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)'r';
							}
							break;
						}

						case '\t':
						{
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
								if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
								{
									FlushFullBuffer();
								}
								FWriteBuffer[FWriteBufferPosition] = (byte)'t';
							}
							break;
						}

						default:
						{
							if ((Ch < 32) || (Ch > 255))
							{
								{
									FWriteBuffer[FWriteBufferPosition] = (byte)'\\';
									if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
									{
										FlushFullBuffer();
									}
									FWriteBuffer[FWriteBufferPosition] = (byte)'u';
									if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
									{
										FlushFullBuffer();
									}
									int n = Ch;
									// Each mask picks one 4-bit group, from bits 12 to 15 down to
									// bits 0 to 3, and the group indexes Hex to give one digit
									// character.
									FWriteBuffer[FWriteBufferPosition] = TDBXJSonStreamWriter.Hex[(n & 61440) >> 12];
									if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
									{
										FlushFullBuffer();
									}
									FWriteBuffer[FWriteBufferPosition] = TDBXJSonStreamWriter.Hex[(n & 3840) >> 8];
									if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
									{
										FlushFullBuffer();
									}
									FWriteBuffer[FWriteBufferPosition] = TDBXJSonStreamWriter.Hex[(n & 240) >> 4];
									if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
									{
										FlushFullBuffer();
									}
									FWriteBuffer[FWriteBufferPosition] = TDBXJSonStreamWriter.Hex[n & 15];
								}
							}
							else
							{
								FWriteBuffer[FWriteBufferPosition] = (byte)Ch;
							}
							break;
						}
					}
					ixString++;
				} while (!((ixString >= nStringLength)));
			}
			// Closing quote; this is always written, even for an empty or null string.
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)'"';
		}

		/// <summary>
		/// Sends bytes 0 through FWriteBufferPosition, which is position + 1 bytes; an empty buffer
		/// at -1 sends zero bytes. The position then resets to -1.
		/// </summary>
		public void Flush()
		{
			FChannel.Write(FWriteBuffer, 0, FWriteBufferPosition + 1);
			TraceWrite(FWriteBufferPosition + 1);
			FWriteBufferPosition = -1;
		}

		/// <summary>
		/// Called once the advanced position equals the size. At that moment the position counts
		/// exactly the full buffer, for example 8192, so all of it is sent, and the position
		/// becomes 0 for the byte the caller is about to store.
		/// </summary>
		public void FlushFullBuffer()
		{
			FChannel.Write(FWriteBuffer, 0, FWriteBufferPosition);
			TraceWrite(FWriteBufferPosition);
			FWriteBufferPosition = 0;
		}

		/// <summary>
		/// Prints the value in decimal without leading zeros. Values of 10 or more are built
		/// backward in FDecimalBuffer. For 305, '5', '0' and '3' go to indexes 19, 18 and 17, and
		/// then 17 through 19 are copied out in order.
		/// </summary>
		public void WriteInt([In] int InData)
		{
			System.Int32 Data = InData;
			System.Int32 DataLength = 0;
			int StartIndex = 0;
			DataLength = FDecimalBuffer != null ? FDecimalBuffer.Length : 0;
			StartIndex = DataLength;
			// A minus sign is written first and the magnitude is then printed; for example, -42
			// gives '-', then '4' and '2'.
			if (InData < 0)
			{
				if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
				{
					FlushFullBuffer();
				}
				FWriteBuffer[FWriteBufferPosition] = (byte)'-';
				Data = -InData;
			}
			// Single digits skip the scratch buffer; 48 is the code of '0', so 7 is written as
			// byte 55.
			if (Data < 10)
			{
				if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
				{
					FlushFullBuffer();
				}
				FWriteBuffer[FWriteBufferPosition] = (byte)(48 + (int)Data);
			}
			else
			{
				while (!((Data == 0)))
				{
					FDecimalBuffer[ZaldeTix.Units.DBXPlatform.Decr(ref StartIndex)] = (byte)(48 + Data % 10);
					Data = Data / 10;
				}
				// Steps back one place because the copy loop advances before each read; it then
				// starts at the first digit and stops at DataLength.
				StartIndex--;
				while (ZaldeTix.Units.DBXPlatform.Incr(ref StartIndex) < DataLength)
				{
					if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
					{
						FlushFullBuffer();
					}
					FWriteBuffer[FWriteBufferPosition] = FDecimalBuffer[StartIndex];
				}
			}
		}

		/// <summary>
		/// The byte is printed as a decimal number, not copied raw, so 200 becomes the three
		/// characters 200.
		/// </summary>
		public void WriteByte([In] byte Data)
		{
			WriteInt(Data);
		}

		/// <summary>
		/// Used by WriteDataObject to pad the reserved count area so that the comma lands on a
		/// fixed index.
		/// </summary>
		public void WriteSpace()
		{
			if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
			{
				FlushFullBuffer();
			}
			FWriteBuffer[FWriteBufferPosition] = (byte)' ';
		}

		/// <summary>
		/// Routed through WriteInt, so the output is the decimal text of the value.
		/// </summary>
		public void WriteShort([In] short Data)
		{
			WriteInt(Data);
		}

		/// <summary>
		/// Same right-to-left digit method as WriteInt, but on a long; the 20-byte scratch buffer
		/// fits all 19 digits of the largest magnitude.
		/// </summary>
		public void WriteLong([In] long InData)
		{
			long Value = InData;
			System.Int32 DataLength = 0;
			int StartIndex = 0;
			DataLength = FDecimalBuffer != null ? FDecimalBuffer.Length : 0;
			StartIndex = DataLength;
			if (InData < 0)
			{
				if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
				{
					FlushFullBuffer();
				}
				FWriteBuffer[FWriteBufferPosition] = (byte)'-';
				Value = -InData;
			}
			if (Value < 10)
			{
				if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
				{
					FlushFullBuffer();
				}
				FWriteBuffer[FWriteBufferPosition] = (byte)(48 + (int)Value);
			}
			else
			{
				while (!((Value == 0)))
				{
					FDecimalBuffer[ZaldeTix.Units.DBXPlatform.Decr(ref StartIndex)] = (byte)(48 + Value % 10);
					Value = Value / 10;
				}
				StartIndex--;
				while (ZaldeTix.Units.DBXPlatform.Incr(ref StartIndex) < DataLength)
				{
					if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
					{
						FlushFullBuffer();
					}
					FWriteBuffer[FWriteBufferPosition] = FDecimalBuffer[StartIndex];
				}
			}
		}

		public void WriteFloat([In] float Data)
		{
		}

		public void WriteDouble([In] double Data)
		{
		}

		/// <summary>
		/// Writes the bare JSON literals true or false, without quotes.
		/// </summary>
		public void WriteBoolean([In] System.Boolean Data)
		{
			if (Data)
			{
				WriteBytes(TrueValue);
			}
			else
			{
				WriteBytes(FalseValue);
			}
		}

		public void WriteNull()
		{
			WriteBytes(NullValue);
		}

		/// <summary>
		/// Serializes Data into a temporary array sized by its estimate, with a negative estimate
		/// treated as 0, and then writes {"metadata":[count,raw bytes]}. Only ByteCount bytes are
		/// copied, not the whole array.
		/// </summary>
		public void WriteMetadata([In] TJSONObject Data)
		{
			int ByteCount = 0;
			int EstimatedSize = Data.EstimatedByteSize();
			byte[] Bytes = new byte[EstimatedSize < 0 ? 0 : EstimatedSize];
			ByteCount = Data.ToBytes(Bytes, 0);
			WriteObjectStart();
			WriteBytes(MetadataStart);
			WriteInt(ByteCount);
			WriteValueSeparator();
			WriteDataBytes(Bytes, 0, ByteCount);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// Same framing as WriteMetadata under the "callback" key, with an opening brace written
		/// first because CallbackStart has none.
		/// </summary>
		public void WriteCallback([In] TJSONValue Data)
		{
			int ByteCount = 0;
			int EstimatedSize = Data.EstimatedByteSize();
			byte[] Bytes = new byte[EstimatedSize < 0 ? 0 : EstimatedSize];
			ByteCount = Data.ToBytes(Bytes, 0);
			WriteObjectStart();
			WriteBytes(CallbackStart);
			WriteInt(ByteCount);
			WriteValueSeparator();
			WriteDataBytes(Bytes, 0, ByteCount);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		/// <summary>
		/// Uses DataStart, which carries its own opening brace, so the result is {"data":[count,raw
		/// bytes]} without a separate WriteObjectStart. It does not flush.
		/// </summary>
		public void WriteCallbackResponse([In] TJSONValue Data)
		{
			int ByteCount = 0;
			int EstimatedSize = Data.EstimatedByteSize();
			byte[] Bytes = new byte[EstimatedSize < 0 ? 0 : EstimatedSize];
			ByteCount = Data.ToBytes(Bytes, 0);
			WriteBytes(DataStart);
			WriteInt(ByteCount);
			WriteValueSeparator();
			WriteDataBytes(Bytes, 0, ByteCount);
			WriteArrayEnd();
			WriteObjectEnd();
		}

		public void WriteSignature()
		{
		}

		/// <summary>
		/// Must run before any write: it sets the position to -1 and allocates the write and
		/// decimal buffers.
		/// </summary>
		public void Open()
		{
			CreateBuffers();
		}

		public void Close()
		{
		}

		/// <summary>
		/// Moves the position forward without writing; the skipped bytes keep whatever the buffer
		/// already held. A negative count moves it back.
		/// </summary>
		public void Skip([In] int Count)
		{
			FWriteBufferPosition += Count;
		}

		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			// The first call drops both buffers; a later Open rebuilds them, since CreateBuffers
			// allocates fresh arrays when they are null.
			if (!(Disposed_))
			{
				FWriteBuffer = null;
				FDecimalBuffer = null;
				Disposed_ = true;
			}
		}

		protected internal bool IsClosed()
		{
			bool Result = false;
			return Result;
		}

		protected internal bool IsConnectionLost()
		{
			// A missing channel counts as not lost rather than raising an error.
			System.Boolean Result = FChannel != null && FChannel.ConnectionLost;
			return Result;
		}

		/// <summary>
		/// Recreates both buffers and keeps as many old bytes as fit, so calling Open again after
		/// changing WriteBufferSize resizes the buffer without losing its content. The position is
		/// reset to -1 regardless.
		/// </summary>
		protected internal virtual void CreateBuffers()
		{
			FWriteBufferPosition = -1;
			// A size of 0, which is the default, becomes 8192.
			if ((FWriteBufferSize == 0))
			{
				FWriteBufferSize = 8192;
			}
			// A negative size yields an empty array instead of an exception from the allocation.
			int BufferSize = FWriteBufferSize < 0 ? 0 : FWriteBufferSize;
			byte[] NewWriteBuffer = new byte[BufferSize];
			if ((FWriteBuffer != null) && (BufferSize > 0))
			{
				System.Array.Copy(FWriteBuffer, 0, NewWriteBuffer, 0, System.Math.Min(FWriteBuffer.Length, BufferSize));
			}
			FWriteBuffer = NewWriteBuffer;
			byte[] NewDecimalBuffer = new byte[20];
			if ((FDecimalBuffer != null))
			{
				System.Array.Copy(FDecimalBuffer, 0, NewDecimalBuffer, 0, System.Math.Min(FDecimalBuffer.Length, 20));
			}
			FDecimalBuffer = NewDecimalBuffer;
		}

		/// <summary>
		/// Writes handle, updateable flag, command type and command as four comma-separated values,
		/// without brackets, for use inside an already open array.
		/// </summary>
		internal void WriteCommandFields([In] int CommandHandle, [In] bool Updateable, [In] string CommandType, [In] string Command)
		{
			WriteInt(CommandHandle);
			WriteValueSeparator();
			WriteBoolean(Updateable);
			WriteValueSeparator();
			WriteString(CommandType);
			WriteValueSeparator();
			WriteString(Command);
		}

		internal void WriteBytes([In] byte[] Bytes)
		{
			int i;
			// A null array counts as zero bytes, so nothing is written for it.
			int ByteCount = Bytes != null ? Bytes.Length : 0;
			i = -1;
			// i starts at -1 so that the first advance yields index 0; the loop ends once the
			// index reaches ByteCount.
			while (ZaldeTix.Units.DBXPlatform.Incr(ref i) < ByteCount)
			{
				if (ZaldeTix.Units.DBXPlatform.Incr(ref FWriteBufferPosition) == FWriteBufferSize)
				{
					FlushFullBuffer();
				}
				FWriteBuffer[FWriteBufferPosition] = Bytes[i];
			}
		}

		/// <summary>
		/// Renders the first Count bytes of the buffer as text. Bytes outside 32 to 126 become '#'
		/// followed by the decimal code, so byte 10 gives #10, and the other bytes are appended
		/// through the helper call.
		/// </summary>
		internal System.String BytesToString([In] System.Int32 Count)
		{
			char AChar = (char)0;
			System.Int32 i = 0;
			System.String Result = "";
			i = 0;
			if (i < Count)
			{
				do
				{
					AChar = (char)FWriteBuffer[i];
					if ((AChar < 32) || (AChar > 126))
					{
						Result += "#";
						Result += Elrevia.Vcl.Units.SysUtils.IntToStr((int)AChar);
					}
					else
					{
						Result += Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(AChar);
					}
					i++;
				} while (!((i >= Count)));
			}
			return Result;
		}

		internal void TraceWrite([In] int Count)
		{
		}

		/// <summary>
		/// Delegates to TObjectHelper.Free with this instance.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free((object)this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			// The class reference comes from TObjectHelper for this instance.
			ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassType((object)this);
			return Result;
		}

		[TMethod(4)]
		public static string ClassName(MetaClass Self)
		{
			// This and the following static methods pass the MetaClass argument, cast to
			// ClassReference, to the matching TObjectHelper member and return its result.
			string Result = Elrevia.Delphi.TObjectHelper.ClassName((ClassReference)Self);
			return Result;
		}

		[TMethod(4)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			bool Result = Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference)Self, Name);
			return Result;
		}

		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference)Self);
			return Result;
		}

		[TMethod(4)]
		public static System.Type ClassInfo(MetaClass Self)
		{
			System.Type Result = Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference)Self);
			return Result;
		}

		[TMethod(4)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			bool Result = Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
			return Result;
		}

		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result = Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference)Self, AName);
			return Result;
		}

		[TMethod(4)]
		public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			string Result = Elrevia.Delphi.TObjectHelper.MethodName((ClassReference)Self, ACode);
			return Result;
		}

		public object FieldAddress([In] string AName)
		{
			// Looks up the named field through TObjectHelper on this instance.
			object Result = Elrevia.Delphi.TObjectHelper.FieldAddress((object)this, AName);
			return Result;
		}

		public void Dispatch(ref object Message)
		{
			// Passes Message by reference, so TObjectHelper.Dispatch can replace it.
			Elrevia.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
		}
	}
}
