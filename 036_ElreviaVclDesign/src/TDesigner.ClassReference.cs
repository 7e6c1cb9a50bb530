/*
 * Builds TDesigner objects, the design-surface listener, through a class reference that keeps one
 * shared instance in amm; each designer is created from a surface, its selections and its tools.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Units.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public partial class TDesigner : IDesignSurfaceListener, ISurfaceDesigner, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class DesignerClass : Elrevia.Delphi.ClassReference
		{
			public DesignerClass() :
				base()
			{
				// Identifies TDesigner as the class this reference builds.
				FInstanceTypeHandle = typeof(TDesigner).TypeHandle;
			}
			
			static DesignerClass()
			{
				amm = new TDesigner.DesignerClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDesigner).TypeHandle);
			}
			
			/// <summary>
			/// Forwards the three interfaces in order to TDesigner's constructor; TNullTools, which
			/// also has a class reference here, implements ITools.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.In] IDesignSurface DesignSurface, [System.Runtime.InteropServices.In] ISelections Selections, [System.Runtime.InteropServices.In] ITools Tools)
			{
				object i = new TDesigner(DesignSurface, Selections, Tools);
				return i;
			}
		}
	}
}
