using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common 
{
	/// <summary>
	/// Summary description for CodeDecorator.
	/// </summary>
	public interface CodeDecorator
	{
		void Init(SourceProject proj);

		/// <summary>
		/// Marks the text span from start to end as changed.
		/// </summary>
		void SetModified(int start, int end);

		/// <summary>
		/// Returns a reworked copy of text; deepformat asks for a fuller pass.
		/// </summary>
		string Decorate(string text, bool deepformat);
	}
}
