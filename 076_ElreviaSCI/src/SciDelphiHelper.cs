namespace Elrevia.SCI
{
	/// <summary>
	/// Unkn is the value for files that are none of the other Delphi file kinds.
	/// </summary>
	public enum DelphiFileKind {Unit, Program, Library, Package, Unkn };

	/// <summary>
	/// Delphi specific queries and edits used when generating code, such as units, imports,
	/// forwards and accessors.
	/// </summary>
	public interface SciDelphiHelper : SciLanguageHelper
	{
		DelphiFileKind GetFileKind( SciFile file );
		string GetUnitName( SciFile file );
		/// <summary>
		/// Tells whether the element is declared in the interface section of its unit.
		/// </summary>
		bool IsFromInterface( SciElement cl );
		/// <summary>
		/// Gets the main source file of the project.
		/// </summary>
		SciFile GetMainSourceFile( SciProject proj );
		System.Collections.IEnumerable GetNamespacesClauseList( SciFile file );
		string GetFileNamespace( SciFile f );
		/// <summary>
		/// Gets the member that a property accessor reads or writes.
		/// </summary>
		SciMember GetAccessorMember( SciAccessor acc );
		/// <summary>
		/// Links a property accessor of the given kind to a member and returns the resulting
		/// accessor.
		/// </summary>
		SciAccessor SetAccessorMember( SciCompoundMember property, SciElementKind accessorKind, SciMember accessorMember );
		/// <summary>
		/// Tells whether the delegate type is declared "of object".
		/// </summary>
		bool IsOfObject( SciDelegate deleg );

		// get type name qualified with "namespace:" if required, replace primitive type name from element if not null.
		// This function to be used for prototype generating instead of type.Name
		string GetQualifiedTypeText( SciType type, string replace_element );

		// Check if Delphi.Next compiler it enabled 
		bool IsDelphiDotNet(SciProject proj);

		// Get prefix of units and namespaces introduced by PDS. It is used when you create new namespace or unit. You need something like
		// type PrefNW = GetNewUnitPostfix( :tp:SciProject );
		// NewNS = :tp:SciNamespace,"Pref" + PrefNW + :np:
		// FW = :tp:SciClass, "frm" + :np:...
		// FU = SciFile, :np:...
		string GetNewUnitPostfix(SciProject proj);
		
		// The final point of the implementation section where PDS adds new vars.
		// It must sync with borCloseSectionCurly (at 13th line) from PDS.
		// IntVar = :tp:ciCodeBlock, GetVarPastePosition();
		// IntVar:dtEndOffset is paste position.
		int GetVarPastePosition( SciCodeBlock blk );

		// Syncs paste policy between a property and its accessors. The policy is visible for the property only.
		void SetAccessorsPastePolicy( SciCompoundMember property, string propName, bool val );
		
		/// <summary>
		/// Resolves a type name in the given scope to its element.
		/// </summary>
		SciElement ResolveType( string name, SciScope scope );
		
		// Delete positions are (StartOffset=deleteStart,EndOffset=deleteEnd) they are already with indentation of paired 'var' & 'end;'
		//localvars.StartOffset relates unambiguously to paired 'var'
		
		// if keep_first_varsect is true:
		// We delete all localvars positions in the same block with the 'var' at localvars.StartOffset or that 'var' plus
		// such declarations could be merged(another language feature) in single var section, The first such var section is to be kept.
		// if false:
		// We delete all localvars positions in the same block with the 'var' at localvars.StartOffset or that 'var' plus
		// such declarations could be merged(another language feature) in single var section. The possibility first declaration to
		// be in var section to be kept does not matter.

		// An enumerable (Elrevia.SCI.Ext) of LocalVar instances, each an (Elrevia.SCI.Ext) object (not to be confused with SciObject).
		System.Collections.IEnumerable GetDeletePositionsForLocalVars( System.Collections.IEnumerable localvars, bool keep_first_varsect );

		/// <summary>
		/// Makes sure the file of refElement can see element. EnsureForward does the same with a
		/// forward declaration.
		/// </summary>
		void EnsureImport( SciElement refElement, SciElement element );
		void EnsureForward( SciElement refElement, SciElement element );
		/// <summary>
		/// Compares two names with the language's rules for names rather than by exact ordinal
		/// match.
		/// </summary>
		bool NameEqual( string n1, string n2 ); // CompareString
	}
}
