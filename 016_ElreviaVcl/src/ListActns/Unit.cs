/*
 * Runs the static constructors of the listed types in a fixed sequence, from System through
 * StdCtrls, and then calls dbk.
 */
namespace Elrevia.Vcl.ListActns
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.ActnList;
	using Elrevia.Vcl.ImgList;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.StdActns;
	using Elrevia.Vcl.ComCtrls;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Consts;
	using Elrevia.Vcl.RTLConsts;
	using Elrevia.Vcl.StdCtrls;

	public partial class Unit
	{
		static Unit()
		{
			// Each call does nothing for a type whose static constructor has already run. The
			// order here therefore matters only for types that are not yet initialized when this
			// class is first touched.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			dbk();
		}
		
		/// <summary>
		/// The body is empty, so an outside call serves only to trigger the static constructor
		/// above.
		/// </summary>
		public static void dbk()
		{
		}

	}
	
} // Elrevia.Vcl.ListActns
