/*
 * Gives the internal TFindTopComponentData class a metaclass whose singleton records its type
 * handle and creates instances through a parameterless factory.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.TreeIntf;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.TopLevels
{

	internal partial class TFindTopComponentData
	{

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TFindTopComponentData).TypeHandle;
			}

			static MetaClass()
			{
				// Instance is assigned before the RunClassConstructor call, so it is already set
				// when TFindTopComponentData's static initialisation runs from there.
				TFindTopComponentData.MetaClass.Instance = new TFindTopComponentData.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFindTopComponentData).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307()
			{
				return new TFindTopComponentData();
			}

		}

	}

}
