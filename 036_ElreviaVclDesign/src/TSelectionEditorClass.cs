/*
 * Marks itself as the class-reference alias of TBaseSelectionEditor, and GetOriginalType reports
 * that class's nested BaseSelectionEditorFactory type.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;

	[TClassRef(typeof(TBaseSelectionEditor))]
	public class TSelectionEditorClass : TAliasTypeBase
	{
		public Type GetOriginalType() 
		{ 
			Type result;
			result = typeof(Elrevia.Vcl.Design.TBaseSelectionEditor.BaseSelectionEditorFactory);
			return result;
		}
		public TSelectionEditorClass()
		{
		}
	}
}
