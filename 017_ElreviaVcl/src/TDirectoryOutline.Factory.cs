using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	public partial class TDirectoryOutline {
		/// <summary>
		/// The directory outline's class reference, under the name RegSamples registers it by. Its
		/// parent is found from the base type (TCustomOutline has no class reference of its own).
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class DirectoryOutlineFactory : Elrevia.Vcl.Grids.TCustomGrid.ro {
			public static DirectoryOutlineFactory Instance;

			static DirectoryOutlineFactory() {
				Instance = new DirectoryOutlineFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDirectoryOutline).TypeHandle);
			}

			public DirectoryOutlineFactory() {
				FInstanceTypeHandle = typeof(TDirectoryOutline).TypeHandle;
				FClassParent = null;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				return new TDirectoryOutline(AOwner);
			}
		}
	}
}
