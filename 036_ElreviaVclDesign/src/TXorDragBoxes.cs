/*
 * Keeps a class reference for the abstract TXorDragBoxes, which implements IDragBoxes and
 * IDragBoxesEx, in amr; because the class is abstract, its factory method builds nothing.
 */
using System;
using Elrevia.Vcl.Units.Menus;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Utils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public abstract partial class TXorDragBoxes : IDragBoxes, IDragBoxesEx
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class XorDragBoxesFactory : Elrevia.Delphi.ClassReference
		{
			public XorDragBoxesFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TXorDragBoxes).TypeHandle;
			}
			
			static XorDragBoxesFactory()
			{
				amr = new TXorDragBoxes.XorDragBoxesFactory();
				// An abstract class can still have a static constructor, so its type initialiser
				// is forced here too.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXorDragBoxes).TypeHandle);
			}
			
			/// <summary>
			/// Returns null on every call because an abstract class cannot be instantiated; callers
			/// must check for null or use a concrete subclass's reference.
			/// </summary>
			public virtual object CreateInstance()
			{
				object b = null;
				return b;
			}
		}
	}
}
