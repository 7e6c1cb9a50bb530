/*
 * Wraps IItemGuidelines values through a class reference that records the wrapper type and keeps
 * one shared instance in amp.
 */
using System;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design
{
	internal partial class ItemGuidelinesWrapper : IItemGuidelines
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class ItemGuidelinesWrapperFactory : Elrevia.Delphi.ClassReference
		{
			public ItemGuidelinesWrapperFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(ItemGuidelinesWrapper).TypeHandle;
			}
			
			static ItemGuidelinesWrapperFactory()
			{
				amp = new ItemGuidelinesWrapper.ItemGuidelinesWrapperFactory();
				// Ensures ItemGuidelinesWrapper's static initialisation has run before the shared
				// factory is handed out.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ItemGuidelinesWrapper).TypeHandle);
			}
			
			/// <summary>
			/// Creates a new wrapper on every call; no wrapper is reused for the same
			/// AItemGuidelines.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.In] IItemGuidelines AItemGuidelines)
			{
				object b = new ItemGuidelinesWrapper(AItemGuidelines);
				return b;
			}
		}
	}
}
