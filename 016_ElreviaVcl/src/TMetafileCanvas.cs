/*
 * Adds to TMetafileCanvas a two-argument constructor that takes creator and description from the
 * metafile, plus a nested metaclass that links to the TCanvas metaclass and builds canvases
 * through virtual factory methods. Static constructors make sure the Graphics unit's static setup
 * has run first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Delphi.SysUtils;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl {
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public partial class TMetafileCanvas: TCanvas {
		/// <summary>
		/// Passes AMetafile's CreatedBy and Description and the enum's default transform to the
		/// five-argument constructor, so AMetafile must not be null.
		/// </summary>
		public TMetafileCanvas(TMetafile AMetafile, [THandle] IntPtr ReferenceDevice): this(AMetafile, ReferenceDevice, AMetafile.CreatedBy, AMetafile.Description, default(AETransformMode)) {
		}

		static TMetafileCanvas() {
			// Runs the Graphics unit's class constructor before any canvas is created.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class me: TCanvas.MetaClass {
			public me() {
				FInstanceTypeHandle = typeof(TMetafileCanvas).TypeHandle;
				FClassParent = TCanvas.MetaClass.Instance;
			}
			static me() {
				// Sets ClassInstance, then runs TMetafileCanvas's static constructor.
				ClassInstance = new TMetafileCanvas.me();
				RuntimeHelpers.RunClassConstructor(typeof(TMetafileCanvas).TypeHandle);
			}
			/// <summary>
			/// Virtual factory that returns the new canvas typed as object.
			/// </summary>
			public virtual /* constructor */ object __n44d8890f883820620ec58307(TMetafile AMetafile, [THandle] IntPtr ReferenceDevice) {
				TMetafileCanvas Result = new TMetafileCanvas(AMetafile, ReferenceDevice);
				return Result;
			}

			/// <summary>
			/// Passes all five arguments through unchanged.
			/// </summary>
			public virtual /* constructor */ object __n55df70c3abead7746d2c2cff(TMetafile AMetafile, [THandle] IntPtr ReferenceDevice, [In] string CreatedBy, [In] string Description, [In, DefaultParameterValue(default(AETransformMode))] AETransformMode EMFTransform) {
				TMetafileCanvas Result = new TMetafileCanvas(AMetafile, ReferenceDevice, CreatedBy, Description, EMFTransform);
				return Result;
			}
		} // me

	} // TMetafileCanvas

} // Elrevia.Vcl
