/*
 * Exposes the syntax node behind an object through a read-only property.
 */
namespace Elrevia.SCI.Impl.Common 
{
	public interface ICanResolveNode
	{
		INode Node { get; }
	}
}
