namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
	/// <summary>
	/// Modelling project with its UML version
	/// </summary>
	public class TGProject : ITGProject
	{
		/// <summary>
		/// Constructs the project
		/// </summary>
		/// <param name="umlVersion">UML version of the project</param>
		public TGProject( UMLVersion umlVersion )
		{
			_umlVersion = umlVersion;
		}

		/// <summary>
		/// UML version of the project
		/// </summary>
		public UMLVersion UMLVersion
		{
			get
			{
				return _umlVersion;
			}
		}

		private UMLVersion _umlVersion;
	}
}
