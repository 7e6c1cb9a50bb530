/*
 * Marks itself as the class-reference alias of TBaseComponentEditor, and GetOriginalType reports
 * that class's nested BaseComponentEditorFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TBaseComponentEditor))]
	public class TComponentEditorClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TBaseComponentEditor.BaseComponentEditorFactory);
			return result;
		}
		public TComponentEditorClass()
		{
		}
	}
}
