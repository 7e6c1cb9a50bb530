namespace Elrevia.Delphi {
	
	using System;
	using Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// Represents a Delphi/.NET namespace unit
	/// </summary>
	class NamespaceUnit : Unit {
		
		/// <summary>
		/// Initializes a new instance of a namespace unit
		/// </summary>
		/// <param name="name">unit name</param>
		/// <param name="symbol">unit symbol</param>
		public NamespaceUnit(String name, Symbol symbol) : base(name, symbol) {
			
		}
	}
}
