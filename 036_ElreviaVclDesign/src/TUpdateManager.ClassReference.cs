/*
 * Builds TUpdateManager objects through a class reference kept in amj; each manager is created for
 * a component from its ancestor, the ancestor's own manager and ANotifier.
 */
using System;
using System.ComponentModel;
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
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Utils;
using Elrevia.Vcl.Units.Menus;
using Elrevia.Vcl.Units.Controls;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Update")]
	public partial class TUpdateManager : IUpdateManager, IImplementation, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class UpdateManagerFactory : Elrevia.Delphi.ClassReference
		{
			public UpdateManagerFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TUpdateManager).TypeHandle;
			}
			
			static UpdateManagerFactory()
			{
				amj = new TUpdateManager.UpdateManagerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUpdateManager).TypeHandle);
			}
			
			/// <summary>
			/// The ancestor's manager is typed IUpdateManager, the interface TUpdateManager itself
			/// implements, so one manager can be passed in when creating another; every argument
			/// goes on unchanged, nulls included.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AComponent, System.ComponentModel.Component AAncestor, IUpdateManager AAncestorManager, [System.Runtime.InteropServices.In] IUpdateManagerCallback ANotifier)
			{
				object e = new TUpdateManager(AComponent, AAncestor, AAncestorManager, ANotifier);
				return e;
			}
		}
	}
}
