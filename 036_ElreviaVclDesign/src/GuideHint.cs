/*
 * Creates GuideHint objects through a class reference that records their type and holds one shared
 * instance in amn; each hint is built from an item, its guidelines, the designer and one guide's
 * index, type and rectangle.
 */
using System;
using Elrevia.Vcl.Utils;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design
{
	internal partial class GuideHint
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class ClassReference : Elrevia.Delphi.ClassReference
		{
			public ClassReference() :
				base()
			{
				FInstanceTypeHandle = typeof(GuideHint).TypeHandle;
			}
			
			static ClassReference()
			{
				amn = new GuideHint.ClassReference();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GuideHint).TypeHandle);
			}
			
			/// <summary>
			/// Forwards the six arguments in the same order to GuideHint's constructor, with no
			/// validation.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.In] IItemEx AItem, [System.Runtime.InteropServices.In] IItemGuidelines AItemGuidelines, TDesigner ADesigner, int AGuide, TGuideType AGuideType, [System.Runtime.InteropServices.In] TRect AGuideRect)
			{
				object b = new GuideHint(AItem, AItemGuidelines, ADesigner, AGuide, AGuideType, AGuideRect);
				return b;
			}
		}
	}
}
