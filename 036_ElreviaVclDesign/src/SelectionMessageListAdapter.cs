/*
 * Provides the class reference for SelectionMessageListAdapter, the ISelectionMessageList
 * implementation, with one shared instance in alx and a parameterless factory method.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.Old;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Types.StdCtrls;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Sysutils;
using Elrevia.Vcl.Units.ComCtrls;
using Elrevia.Vcl.Units.Controls;
using Elrevia.Vcl.Units.Dialogs;
using Elrevia.Vcl.Units.ExtCtrls;
using Elrevia.Vcl.Units.MaskUtils;
using Elrevia.Vcl.Units.Mask;
using Elrevia.Vcl.Units.Menus;
using Elrevia.Vcl.Units.Printers;
using Elrevia.Vcl.Units.Stdctrls;

namespace Elrevia.Vcl.Design
{
	internal partial class SelectionMessageListAdapter : ISelectionMessageList
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class SelectionMessageListFactory : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Takes no arguments because the adapter itself is built without any; the only setup
			/// it does is recording the type handle.
			/// </summary>
			public SelectionMessageListFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(SelectionMessageListAdapter).TypeHandle;
			}
			
			static SelectionMessageListFactory()
			{
				// A static constructor runs only once, so alx always holds this first factory;
				// instances created later with new are separate objects.
				alx = new SelectionMessageListAdapter.SelectionMessageListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SelectionMessageListAdapter).TypeHandle);
			}
			
			/// <summary>
			/// Every call returns a fresh adapter, so two callers never share one list through this
			/// method.
			/// </summary>
			public virtual object CreateInstance()
			{
				object b = new SelectionMessageListAdapter();
				return b;
			}
		}
	}
}
