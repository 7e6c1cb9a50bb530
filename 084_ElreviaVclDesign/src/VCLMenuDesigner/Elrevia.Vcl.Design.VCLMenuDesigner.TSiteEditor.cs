/*
 * Lays out a menu in a row: the parameterless constructor replaces the vertical default set by the
 * base constructor with mlHorizontal, so items sit side by side, the border line is drawn and the
 * site background color is used.
 */
namespace Elrevia.Vcl.Design.VCLMenuDesigner
{
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Controls;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.SysUtils;

	public  class TSiteEditor : TMenuEditor
	{
		public TSiteEditor() { menuLayout = TMenuLayout.mlHorizontal; }
		static TSiteEditor()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLMenuDesigner.Unit).TypeHandle);
		}
		/// <summary>
		/// Leaves the layout as the base constructor it calls sets it.
		/// </summary>
		public TSiteEditor(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va) 0)] Elrevia.Vcl.Forms.va d) : base(AOwner, Dummy, d){
		}
	}
	
}
