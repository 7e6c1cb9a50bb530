namespace Elrevia.SCI.Impl.Common
{
	/// <summary>
	/// revision stampy update mechanism
	/// </summary>
	internal interface IStampable
	{
		/// <summary>
		/// Records a new revision stamp.
		/// </summary>
		void Stamp();
		void MarkDeleted();
	}
}
