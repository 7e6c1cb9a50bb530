/*
 * Diagram viewmap for Delphi modules that forwards adding and removing child elements to the
 * parent DelphiModuleShape and returns that shape's result.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;


namespace Elrevia.Together.LanguageSupport.Delphi.Diagram
{
	/// <summary>
	/// DelphiModuleViewmap
	/// </summary>
	public class DelphiModuleViewmap : MutableNodeViewmap
	{
		#region Constructors

		public DelphiModuleViewmap()
		{
		}

		#endregion

		#region Overrides of AbstractNodeViewmap

		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			// The parent must be a DelphiModuleShape; any other shape type makes this cast throw
			// InvalidCastException.
			var shape = (DelphiModuleShape) parent;
			return shape.addDiagramElement(child);
		}

		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			var shape = (DelphiModuleShape)parent;
			return shape.removeDiagramElement(child);
		}
		#endregion
	}
}
