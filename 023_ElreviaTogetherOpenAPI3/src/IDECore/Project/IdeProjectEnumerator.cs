using System.Collections;
using Elrevia.Together.OpenAPI3.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
	/// <summary>
	/// Enumerator of IDE projects
	/// </summary>
	public class IdeProjectEnumerator : EnumeratorAdapter, IIdeProjectEnumerator
	{
		/// <summary>
		/// Constructs the enumerator
		/// </summary>
		/// <param name="enumerable">projects to enumerate</param>
		public IdeProjectEnumerator( IEnumerable enumerable ) : base( enumerable )
		{
		}

		/// <summary>
		/// Current project
		/// </summary>
		public IIdeProject CurrentProject
		{
			get
			{
				// Returns null when the current item is not an IIdeProject.
				return Current as IIdeProject;
			}
		}
	}
}
