namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	/// <summary>
	/// The shape of a model link on a diagram (IDiagramLink.LinkShape), the link counterpart of
	/// IElementNodeShape.
	/// </summary>
	public interface IElementLinkShape : IElementShape, ILinkShape, IShape
	{
	}
}
