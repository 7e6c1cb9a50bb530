/*
 * Supplies the factory that wraps a TMainMenu in a TMainMenuWrapper, chained under the
 * TMenuWrapper factory prototype. The prototype is created once when the factory type is
 * initialized, before the wrapper class's static constructor is forced to run.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Studio.Interop;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.VCLMenus")]
	public partial class TMainMenuWrapper : TMenuWrapper, IMainMenu, IMenu
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class MainMenuWrapperFactory : TMenuWrapper.MenuWrapperFactory
		{
			public MainMenuWrapperFactory()
			{
				this.FInstanceTypeHandle = typeof(TMainMenuWrapper).TypeHandle;
				this.FClassParent = TMenuWrapper.MenuWrapperFactory.MenuWrapperFactoryPrototype;
			}
			
			static MainMenuWrapperFactory()
			{
				TMainMenuWrapper.MainMenuWrapperFactory.MainMenuWrapperFactoryPrototype = new TMainMenuWrapper.MainMenuWrapperFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMainMenuWrapper).TypeHandle);
			}
			
			/// <summary>
			/// AMenu is handed to the wrapper's constructor unchanged.
			/// </summary>
			public override object CreateInstance(TMainMenu AMenu)
			{
object b;
b = new TMainMenuWrapper(AMenu);
return b;

			}

		}

	}
}
