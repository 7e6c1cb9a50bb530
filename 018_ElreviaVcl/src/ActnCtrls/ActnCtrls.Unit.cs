/*
 * Holds three small read-only lookup tables and a static constructor. The constructor forces a
 * fixed list of other units to finish their static initialisation before this Unit class is ready,
 * then calls mz.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.GraphUtil;
namespace Elrevia.Vcl.ActnCtrls
{
	public partial class Unit
	{
		/// <summary>
		/// readonly fixes only the array references. Because the fields are internal, any code in
		/// the assembly can still overwrite elements, which would change every later lookup.
		/// </summary>
		internal static readonly int[] cOrdinalValues = {0, 1}
		;
		/// <summary>
		/// The alignment and scroll-direction tables line up by index, with entries at the same
		/// index naming the same side: 0 pairs alRight with sdRight, 1 pairs alLeft with sdLeft, 2
		/// pairs alBottom with sdDown, and 3 pairs alTop with sdUp.
		/// </summary>
		internal static readonly TAlign[] cAlignments = {TAlign.alRight, TAlign.alLeft, TAlign.alBottom, TAlign.alTop}
		;
		internal static readonly TScrollDirection[] cScrollDirections = {TScrollDirection.sdRight, TScrollDirection.sdLeft, TScrollDirection.sdDown, TScrollDirection.sdUp}
		;
		
		static Unit()
		{
			// Each call runs that type's static constructor at most once and returns at once if it
			// already ran, so the list sets a first-use order without repeating work. Since this
			// is Unit's own static constructor, every listed unit is initialised before any member
			// of Unit is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ListActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMenus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			mz();
		}
		
		public static void mz()
		{
		}
	}
}
