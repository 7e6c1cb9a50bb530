/*
 * Declares two record types that group action classes by category. Each TActionClassesEntry pairs
 * a category name with an array of TBasicActionRecord. Each TBasicActionRecord holds an action
 * metaclass and an integer group.
 */
using System.Security.Permissions;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Themes;

using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ExtActns;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.ListActns;


namespace Elrevia.Vcl.Design.VCLEditors
{
	[StructLayout(LayoutKind.Auto)]
	internal struct TActionClassesEntry
	{
		public string Category;
		public TBasicActionRecord[] Actions;
		/// <summary>
		/// Forces Unit's class constructor to run before this struct is first used.
		/// TBasicActionRecord does the same.
		/// </summary>
		static TActionClassesEntry()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	} /* TActionClassesEntry */

	[StructLayout(LayoutKind.Auto)]
	internal struct TBasicActionRecord
	{
		public Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction ActionClass;
		public int Group;
		static TBasicActionRecord()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	} /* TBasicActionRecord */
}
