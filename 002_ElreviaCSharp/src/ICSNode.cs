namespace Elrevia.CSharp
{
	/// <summary>
	/// A structure-view node that stands for a syntax tree node of the C# parser.
	/// </summary>
	internal interface ICSNode
	{
		Node getNode();
	}
}
