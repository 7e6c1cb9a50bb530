/*
 * Marks itself as the class-reference alias of TBasePropertyEditor, and GetOriginalType reports
 * that class's nested BasePropertyEditorFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TBasePropertyEditor))]
	public class TPropertyEditorClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TBasePropertyEditor.BasePropertyEditorFactory);
			return result;
		}
		public TPropertyEditorClass()
		{
		}
	}
}
