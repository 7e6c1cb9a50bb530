/*
 * Computes the SHA-256 digest of the file named by InputFile and exposes it as the Hash output, an
 * uppercase hexadecimal string.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared {
	public class GetFileHash : Task {

		#region Task

		[Required]
		public ITaskItem InputFile { get; set; }

		[Output]
		public string Hash { get; private set; }

		/// <summary>
		/// Only IOException becomes a logged error and a false result; any other exception leaves
		/// Execute.
		/// </summary>
		public override bool Execute() {
			try {
				GetHash();
			}
			catch (IOException e) {
				Log.LogErrorFromException(e);
				return false;
			}
			return true;
		}

		#endregion

		#region Private methods

		private void GetHash() {
			using (var inputFileStream = File.OpenRead(this.InputFile.ItemSpec)) {
				using (var sha256 = SHA256.Create()) {
					var bytes = sha256.ComputeHash(inputFileStream);
					this.Hash = ByteArrayToHexString(bytes);
				}
			}
		}

		private static string ByteArrayToHexString(byte[] bytes) {
			var stringBuilder = new StringBuilder(capacity: bytes.Length * 2);
			foreach (var b in bytes) {
				// X2 gives two uppercase hex digits per byte, so a 32-byte digest becomes 64
				// characters, e.g. 0x0A becomes "0A".
				stringBuilder.AppendFormat(format: "{0:X2}", arg0: b);
			}
			return stringBuilder.ToString();
		}

		#endregion

	}

}
