/*
 * Opens a file as a FileStream and wraps it, turning a packed mode word into .NET access and
 * sharing flags. Another constructor wraps an existing stream instead.
 */
using System.IO;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Classes {
	public partial class TFileStream : Elrevia.Vcl.Classes.TCLRStreamWrapper {
		public TFileStream(string FileName, ushort Mode)  //Create
: this(FileName, Mode, 0) {
		}

		public TFileStream(string FileName, ushort Mode, uint Rights)  //Create
: base(null) {
			FileAccess access;
			FileShare share;
			FileMode AMode = default(FileMode);
			// 0xFFFF means create or overwrite with read-write access. Any other mode opens an
			// existing file, with access taken from the low four bits: 1 for write, 2 for
			// read-write, otherwise read.
			if (Mode == 0xFFFF) {
				AMode = FileMode.Create;
				access = FileAccess.ReadWrite;
			}
			else {
				AMode = FileMode.Open;
				switch ((ushort) (Mode & 0xF)) {
					case 1: {
						access = FileAccess.Write;
						break;
					}

					case 2: {
						access = FileAccess.ReadWrite;
						break;
					}

					default: {
						access = FileAccess.Read;
						break;
					}
				}
			}
			// Bits 4 to 7 choose sharing: 0x10 none, 0x20 read, 0x30 write, otherwise read-write
			// (which includes the 0xF0 from 0xFFFF). For example, 0x20 opens the file for reading
			// and lets others read it too.
			switch ((ushort) (Mode & 0xF0)) {
				case 0x20: {
					share = FileShare.Read;
					break;
				}

				case 0x30: {
					share = FileShare.Write;
					break;
				}

				case 0x10: {
					share = FileShare.None;
					break;
				}

				default: {
					share = FileShare.ReadWrite;
					break;
				}
			}
			FHandle = new FileStream(FileName, AMode, access, share);
		}

		static TFileStream() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
		}

		public TFileStream(System.IO.Stream AHandle)  //CreateLight
: base(AHandle) {
		}
	}
}
