/*
 * Makes TOTAClass objects, an IImplementation, through a class reference holding one shared
 * instance in amf and building new objects with no arguments.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Utils;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.ToolUtils")]
	public partial class TOTAClass : IImplementation
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class OTAClassFactory : Elrevia.Delphi.ClassReference
		{
			public OTAClassFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TOTAClass).TypeHandle;
			}
			
			static OTAClassFactory()
			{
				amf = new TOTAClass.OTAClassFactory();
				// Forces TOTAClass's type initialiser to run right after amf is set, and at most
				// once.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOTAClass).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new object on each call.
			/// </summary>
			public virtual object CreateInstance()
			{
				object a = new TOTAClass();
				return a;
			}
		}
	}
}
