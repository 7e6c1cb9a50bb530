/*
 * Decides whether control sprigs may be dragged or dropped onto a windowed control's sprig, and
 * carries out the move on a drop. WinControlDragOver and WinControlPaletteOver only answer yes or
 * no. Both require the target control to have the lowest bit of its ControlStyle set, and the
 * dragged sprig or sprig class makes the final decision. WinControlDragDrop also reparents the
 * control and moves it so it fits inside the new parent's client area. The static constructor
 * first forces the class constructors of the units it depends on to run.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design.Units {
	/// <summary>
	///Component Palette "Sprig" types for the native VCL.
	///</summary>
	public sealed class VCLSprigs {
		static VCLSprigs() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLSprigs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			InitializeSprigs();
		}
		///<summary>
		///Check whether the passed sprigs can be moved to control
		///</summary>
		internal static bool WinControlDragDrop(TSprig Sender, TSprig AItem) {
			bool RetVal;
			TControl CI;
			// A drop onto the sprig that already is the item's parent is refused, so the control
			// is never reparented to where it already sits.
			RetVal = !object.Equals((object)((AItem as TControlSprig).Parent), (object)Sender);
			// DragDropTo is asked only when the parent differs. If it returns false nothing moves,
			// yet the method still returns true.
			if (RetVal && AItem.DragDropTo(Sender)) {
				CI = AItem.Item as TControl;
				CI.Parent = Sender.Item as TWinControl;
				int 
					l = CI.Left;
				int 
					t = CI.Top;
				// Keeps the right edge inside the new parent. For example, with ClientWidth 200,
				// Width 50 and Left 180, the right edge is 230, which exceeds 200, so Left becomes
				// 150.
				if ((l + CI.Width) > CI.Parent.ClientWidth) {
					l = CI.Parent.ClientWidth - CI.Width;
				}
				// The same clamp for the bottom edge. A control taller than the parent ends up
				// with a negative top, and positions already below zero are left as they are.
				if ((t + CI.Height) > CI.Parent.ClientHeight) {
					t = CI.Parent.ClientHeight - CI.Height;
				}
				CI.SetBounds(l, t, CI.Width, CI.Height);
			}
			return RetVal;
		}
		///<summary>
		///Checked children have access to their parent.
		///</summary>
		internal static bool WinControlDragOver(TSprig Sender, TSprig AItem) {
			bool RetVal;
			// The tests short-circuit, so DragOverTo is called only for a TControlSprig dragged
			// over a control whose lowest ControlStyle bit is set.
			RetVal = (object)AItem is TControlSprig && ((int)(Sender.Item as TControl).ControlStyle & 1) != 0 && AItem.DragOverTo(Sender);
			return RetVal;
		}
		///<summary>
		///Check whether the class and control can be accepted in control parent.
		///</summary>
		internal static bool WinControlPaletteOver(TSprig Sender, TSprig.SprigClassRef ASprigClass, [TAliasType(typeof(ClassReference))]ClassReference AClass) {
			bool RetVal;
			// Uses the same target check as drag-over, but tests the sprig class: it must inherit
			// from agk or agl, and PaletteOverTo is consulted last.
			RetVal = (TInformant.InheritsFrom(ASprigClass, TControlSprig.ControlSprigFactory.agk) || TInformant.InheritsFrom(ASprigClass, TWinControlRootSprig.WinControlRootSprigFactory.agl)) && ((int)(Sender.Item as TControl).ControlStyle & 1) != 0 && ASprigClass.PaletteOverTo(Sender, AClass);
			return RetVal;
		}
		public static void InitializeSprigs() {}
		private sealed class SprigTypeCache {
			///<summary>
			///Alias for Elrevia.Vcl.Design.VCLSprigs.TControlSprig
			///</summary>
			private TControlSprig TControlSprig;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VCLSprigs.TWinControlSprig
			///</summary>
			private TWinControlSprig TWinControlSprig;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VCLSprigs.TFrameSprig
			///</summary>
			private TFrameSprig TFrameSprig;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VCLSprigs.TWinControlRootSprig
			///</summary>
			private TWinControlRootSprig TWinControlRootSprig;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VCLSprigs.TCustomFormRootSprig
			///</summary>
			private TCustomFormRootSprig TCustomFormRootSprig;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VCLSprigs.TDataModuleRootSprig
			///</summary>
			private TDataModuleRootSprig TDataModuleRootSprig;
		}
	}
}
