/*
 * Message strings that FileProxy keeps in lastError; after a failure one of them is usually
 * followed by ": " and the exception message.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile {
	public abstract class IOError {
		public const string IOERR_NO_ERROR = "Joy";
		public const string IOERR_CANNOT_CREATE = "Cannot create file or directory";
		public const string IOERR_CANNOT_READ = "Cannot read file content";
		public const string IOERR_CANNOT_WRITE = "Cannot write file content";
		public const string IOERR_CANNOT_OPEN_READ = "Cannot open file for reading";
		public const string IOERR_CANNOT_OPEN_WRITE = "Cannot open file for writing";
		public const string IOERR_CANNOT_UNLINK = "Cannot delete file or directory";
		/// <summary>
		/// Set by BeginWrite when an earlier BeginWrite has not been closed by EndWrite.
		/// </summary>
		public const string OPERATION_INCOMPLETE = "Previous operation not finished";
	}
}
