namespace Elrevia.Delphi
{
	///<summary>
	///Represents the various types of symbols.
	///</summary>
	public enum TypeKind
	{
		/// <summary>
		/// The category of a symbol's type as the compiler reports it; Unknown when unresolved.
		/// </summary>
		Class,
		Interface,
		Record,
		Primative,
		Unknown
	}
}
