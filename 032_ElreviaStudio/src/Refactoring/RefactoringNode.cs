/*
 * Holds shared values for refactoring operations: string keys naming each kind of refactoring,
 * integer help context ids matched to those kinds, and an EventArgs class that carries one
 * refactoring operation's objects to event listeners. The two lookup classes expose only static
 * fields, so nothing needs an instance. The event arguments are fixed at construction and read
 * through getters.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace Elrevia.Studio.Refactoring
{
    /// <summary>
    /// Each key's text equals its field name, so a key read from stored data can be mapped back to
    /// its field by name alone.
    /// </summary>
    public class RefactoringKinds
    {
        public RefactoringKinds(){}

    	/// <summary>
    	/// static readonly rather than const, so other assemblies read these values at run time
    	/// instead of compiling copies in.
    	/// </summary>
    	public static readonly string RenameRefactoringKind = "RenameRefactoringKind";
    	public static readonly string FindReferencesKind = "FindReferencesKind";
    	public static readonly string FindLocalReferencesKind = "FindLocalReferencesKind";
    	public static readonly string GotoSymbolKind = "GotoSymbolKind";
    	public static readonly string IntroduceVariableKind = "IntroduceVariableKind";
    	public static readonly string CreateVariableKind = "CreateVariableKind";
    	public static readonly string CreateFieldKind = "CreateFieldKind";
    	public static readonly string ExtractMethodKind = "ExtractMethodKind";
    	public static readonly string CreateResourceStringKind = "CreateResourceStringKind";
    	public static readonly string ImportNamespaceKind = "ImportNamespaceKind";
    	public static readonly string ChangeParamsKind = "ChangeParamsKind";
    	public static readonly string FindClassKind = "FindClassKind";
        public static readonly string FindIdentifierKind = "FindIdentifierKind";
    }

    /// <summary>
    /// One help context id per refactoring kind, plus a separate id for symbol renaming; the
    /// numbers are taken as given.
    /// </summary>
    public class RefactoringHelpContextIds
    {
        public RefactoringHelpContextIds(){}

    	public static readonly int CPPRenameSymbolHelpContextId = 13405;
    	public static readonly int RenameRefactoringHelpContextId = 13860;
    	public static readonly int FindReferencesHelpContextId = 1062;
    	public static readonly int FindLocalReferencesHelpContextId = 1063;
    	public static readonly int GotoSymbolHelpContextId = 1064;
    	public static readonly int IntroduceVariableHelpContextId = 13859;
    	public static readonly int CreateVariableHelpContextId = 13861;
    	public static readonly int CreateFieldHelpContextId = 13862;
    	public static readonly int ExtractMethodHelpContextId = 13863;
    	public static readonly int CreateResourceStringHelpContextId = 13864;
		public static readonly int ImportNamespaceHelpContextId = 13866;
		public static readonly int ChangeParamsHelpContextId = 13865;
		public static readonly int FindClassHelpContextId = 1061;
        public static readonly int FindIdentifierHelpContextId = 13867;
    }

	/// <summary>
	/// Immutable: every value is set in the constructor and only getters are exposed.
	/// </summary>
	public class RefactoringEventArgs : System.EventArgs
	{
		private IRefactoring refactoring;
		private System.Xml.XmlNode refactoringNode;
		private IRefactoringUserInterface refactoringUI;
		private System.Collections.IEnumerable bufferPositions;
		private IRefactoringNode rootNode;

		/// <summary>
		/// The shorter overload passes null for the buffer positions, so BufferPositions may be
		/// null and listeners must check before enumerating.
		/// </summary>
		public RefactoringEventArgs(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, 
			IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode)
			: this(refactoring, refactoringNode, refactoringUI, rootNode, null)
		{}

		public RefactoringEventArgs(IRefactoring refactoring, System.Xml.XmlNode refactoringNode,
			IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode, System.Collections.IEnumerable bufferPositions)
		{
			this.refactoring = refactoring;
			this.refactoringNode = refactoringNode;
			this.refactoringUI= refactoringUI;
			this.bufferPositions = bufferPositions;
			this.rootNode = rootNode;
		}

		/// <summary>
		/// The refactoring object that originated this modification.
		/// </summary>
		public IRefactoring Refactoring {get {return refactoring;}}

		/// <summary>
		/// The XML node representing the document.
		/// </summary>
		public System.Xml.XmlNode RefactoringNode {get {return refactoringNode;}}

		/// <summary>
		/// The User Interface representing the document.
		/// </summary>
		public IRefactoringUserInterface UserInterface {get {return refactoringUI;}}

		/// <summary>
		/// The root node for the modification.
		/// </summary>
		public IRefactoringNode RootNode	{get {return rootNode;}}

		/// <summary>
		/// The buffer positions for the modification.
		/// </summary>
		public System.Collections.IEnumerable BufferPositions {get {return bufferPositions;}}
	};

}
