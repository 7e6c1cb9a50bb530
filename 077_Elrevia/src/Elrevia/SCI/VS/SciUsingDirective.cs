/*
 * Two concrete directives, a plain using and an alias, each keep their target as a string field
 * and build source text from it in GetText. As references they have no owner. Their
 * ReferencedElement getter returns null, while the setter stores the element's QualifiedName.
 * ReferenceText reads and writes the raw string, and every CanSet check returns true without
 * validation. Their JavaSci members forward to the Sci members through a self-cast, following the
 * same pattern as the base directive.
 */
using Elrevia.SCI.VS;
using Elrevia.SCI;
using JavaSci = com.tormera.openapi.sci;

namespace Elrevia.SCI.VS
{
	
	public class ClsUsingDirective : ClsDirective,  SciUsingDirective, SciReference, JavaSci.SciUsingDirective, JavaSci.SciDirective, JavaSci.SciReference, JavaSci.SciObject
	{

		public override SciDirectiveKind Kind 
		{
			get 
			{
				return SciDirectiveKind.Using;
			}
		}

		protected override string GetText ()
		{
			// A null target still yields a statement shape, "using ;". A target of "System.Text"
			// gives "using System.Text;".
			if (_usingString == null)
				return "using ;";
			else
				return "using " + _usingString + ";";
		}

        SciObject SciReference.Owner
		{
			get 
			{
				// A using directive belongs to no owner object.
				return null;
			}
		}

        SciElement SciReference.ReferencedElement
		{
		
			get
			{
				// Only the name string is kept, so the getter returns null even after an element
				// has been assigned.
				return null;
			}
            set {
                // Stores the element's qualified name, which the ReferenceText getter and GetText
                // then show.
                _usingString = value.QualifiedName;
            }
		}

        bool SciReference.CanSetReferencedElement(SciElement element)
		{
			// No check is made; any element or text is accepted.
			return true;
		}

        string SciReference.ReferenceText
        {
            get 
            {
                return _usingString;
            }
            set 
            {
                _usingString = value;
            }
        }

        bool SciReference.CanSetReferenceText( string text )
        {
            return true;
        }

        /// <summary>
        /// Self-cast to an interface so the JavaSci members can reach the explicit SciReference
        /// members.
        /// </summary>
        private SciUsingDirective AsUsingDirective()
        {
            return this;
        }

        JavaSci.SciElement JavaSci.SciReference.getReferencedElement()
        {
            return ( JavaSci.SciElement )( object )( ( SciReference )AsUsingDirective() ).ReferencedElement;
        }

        bool JavaSci.SciReference.canSetReferenceText( string text )
        {
            return ( ( SciReference )AsUsingDirective() ).CanSetReferenceText( text );
        }

        JavaSci.SciObject JavaSci.SciReference.getOwner()
        {
            return ( JavaSci.SciObject )( object )( ( SciReference )AsUsingDirective() ).Owner;
        }

        bool JavaSci.SciReference.canSetReferencedElement( JavaSci.SciElement element )
        {
            return ( ( SciReference )AsUsingDirective() ).CanSetReferencedElement( ( SciElement )( object )element );
        }

        string JavaSci.SciReference.getReferenceText()
        {
            return ( ( SciReference )AsUsingDirective() ).ReferenceText;
        }

        void JavaSci.SciReference.setReferenceText( string text )
        {
            ( ( SciReference )AsUsingDirective() ).ReferenceText = text;
        }

        void JavaSci.SciReference.setReferencedElement( JavaSci.SciElement element )
        {
            ( ( SciReference )AsUsingDirective() ).ReferencedElement = ( SciElement )( object )element;
        }

		/// <summary>
		/// Target namespace text; null until set through ReferenceText or ReferencedElement.
		/// </summary>
		private string _usingString = null;

		public ClsUsingDirective()
		{
		}
	}
}

internal partial class AliasDirective : ClsDirective, SciAliasDirective, SciReference, JavaSci.SciAliasDirective, JavaSci.SciDirective, JavaSci.SciReference, JavaSci.SciObject {
    public override SciDirectiveKind Kind {
        get {
            return SciDirectiveKind.Alias;
        }
    }
    /// <summary>
    /// Example: Name "IO" and type "System.IO" give "using IO = System.IO;". A null part is
    /// skipped, so with both null the result is "using  = ;".
    /// </summary>
    protected override string GetText() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append( "using " );
        if( Name != null ) {
            builder.Append( Name );
        }
        builder.Append( " = " );
        if( _aliasType != null ) {
            builder.Append( _aliasType );
        }
        builder.Append( ";" );
        return builder.ToString();
    }

    public string Name {
        get {
            return _name;
        }
        set {
            _name = value;
        }
    }

    public bool CanSetName( string name ) {
        return true;
    }

    /// <summary>
    /// The aliased namespace or type is the text the directive refers to.
    /// </summary>
    public string NamespaceOrTypeName {
        // Shares _aliasType with ReferenceText and the ReferencedElement setter, so a write
        // through any of them shows up in all three.
        get {
            return _aliasType;
        }
        set {
            _aliasType = value;
        }
    }

    /// <summary>
    /// No check is made; every name is accepted.
    /// </summary>
    public bool CanSetNamespaceOrTypeName( string newNamespaceOrTypeName ) {
        return true;
    }

    /// <summary>
    /// The directive serves as its own reference object.
    /// </summary>
    public SciReference GetReference() {
        return this;
    }

    SciObject SciReference.Owner {
        get {
            return null;
        }
    }

    SciElement SciReference.ReferencedElement {

        get {
            return null;
        }
        set {
            // Keeps only the qualified name, so the getter stays null after this.
            _aliasType = value.QualifiedName;
        }
    }

    bool SciReference.CanSetReferencedElement( SciElement element ) {
        return true;
    }

    string SciReference.ReferenceText {
        get {
            return _aliasType;
        }
        set {
            _aliasType = value;
        }
    }

    bool SciReference.CanSetReferenceText( string text ) {
        return true;
    }

    /// <summary>
    /// Self-cast to an interface so the JavaSci members can reach the explicit members.
    /// </summary>
    private SciAliasDirective AsAliasDirective() {
        return this;
    }

    string JavaSci.SciAliasDirective.getName() {
        return AsAliasDirective().Name;
    }

    void JavaSci.SciAliasDirective.setName( string name ) {
        AsAliasDirective().Name = name;
    }

    bool JavaSci.SciAliasDirective.canSetName( string name ) {
        return AsAliasDirective().CanSetName( name );
    }

    JavaSci.SciElement JavaSci.SciReference.getReferencedElement() {
        return ( JavaSci.SciElement )( object )( ( SciReference )AsAliasDirective() ).ReferencedElement;
    }

    bool JavaSci.SciReference.canSetReferenceText( string text ) {
        return ( ( SciReference )AsAliasDirective() ).CanSetReferenceText( text );
    }

    JavaSci.SciObject JavaSci.SciReference.getOwner() {
        return ( JavaSci.SciObject )( object )( ( SciReference )AsAliasDirective() ).Owner;
    }

    bool JavaSci.SciReference.canSetReferencedElement( JavaSci.SciElement element ) {
        return ( ( SciReference )AsAliasDirective() ).CanSetReferencedElement( ( SciElement )( object )element );
    }

    string JavaSci.SciReference.getReferenceText() {
        return ( ( SciReference )AsAliasDirective() ).ReferenceText;
    }

    void JavaSci.SciReference.setReferenceText( string text ) {
        ( ( SciReference )AsAliasDirective() ).ReferenceText = text;
    }

    void JavaSci.SciReference.setReferencedElement( JavaSci.SciElement element ) {
        ( ( SciReference )AsAliasDirective() ).ReferencedElement = ( SciElement )( object )element;
    }

    /// <summary>
    /// Both fields start null; GetText leaves their places empty until they are set.
    /// </summary>
    private string _aliasType = null;
    private string _name = null;

    public AliasDirective() {
    }
}
