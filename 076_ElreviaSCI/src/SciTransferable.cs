namespace Elrevia.SCI
{
	/// <summary>
	/// A set of elements collected with AddElement and then copied or moved together into one
	/// container. Each call throws SciActionFailedException when it cannot be done.
	/// </summary>
	public interface SciTransferable
	{
		void AddElement( SciElement element );
		void CopyTo( SciContainer container );
		void MoveTo( SciContainer container );
	}
}
