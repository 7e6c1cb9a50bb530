/*
 * Wraps a Visual Studio CodeTypeRef that belongs to an owner object (a member, parameter or event)
 * and presents it as a type, a reference and an object through two sets of interfaces: the .NET
 * Sci ones and the JavaSci ones. Every JavaSci member only forwards to its Sci counterpart. Reads
 * start from the cached codeTypeRef and format it for the owner's language, with VB.NET getting
 * its own array forms. Writes hand text to the setCodeSciTypeText delegate, and its result
 * replaces the cached CodeTypeRef. Referenced-element edits build a name relative to the owner's
 * scope, check it through CanSetText and then go through SetText.
 */
using System;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.VS;
using EnvDTE;
using JavaSci = com.tormera.openapi.sci;

internal partial class CodeTypeRefHolder : SciType, SciReference, SciObject, JavaSci.SciType, JavaSci.SciReference, JavaSci.SciObject
{
    /// <summary>
    /// The object this type belongs to. Language, read-only state, project and file all come from
    /// it, and its kind (parameter, scope, VB.NET event, conversion operator) changes how text is
    /// read and what may be set.
    /// </summary>
    protected ClsObject owner;
    /// <summary>
    /// Cached type that every read (kind, rank, referenced element, text) starts from;
    /// SciType.SetText replaces it with whatever the text factory returns, which may be null.
    /// </summary>
    private CodeTypeRef codeTypeRef;
    private CodeTypeRefSetter setCodeTypeRef;
    /// <summary>
    /// Turns new type text into a CodeTypeRef; protected so a subclass can swap in its own writer
    /// after the base constructor has run.
    /// </summary>
    protected SciTypeTextFactory setCodeSciTypeText;
    /// <summary>
    /// Supplies the text when the owner is a ClsVBNetEvent, in place of CodeTypeRef formatting; it
    /// is also handed on to holders built for array element types.
    /// </summary>
    private CanonicalTextGetter getCodeSciTypeText;
    /// <summary>
    /// Created on the first read of UserData and then kept, so Sci and JavaSci user properties
    /// share one store.
    /// </summary>
    private ClsUserData userData = null;
    /// <summary>
    /// Site used to validate type names (IsValidTypeID) and to map code elements back to Sci
    /// elements.
    /// </summary>
    private IDependencyProject elementSite = null;

    internal delegate void CodeTypeRefSetter( CodeTypeRef codeTypeRef );
    internal delegate CodeTypeRef SciTypeTextFactory( string value );
    internal delegate string CanonicalTextGetter();

    internal CodeTypeRefHolder( IDependencyProject clsElementSite, CodeTypeRef codeTypeRef, ClsObject owner, CodeTypeRefSetter setCodeTypeRef, SciTypeTextFactory setCodeSciTypeText, 
        CanonicalTextGetter getCodeSciTypeText )
    {
        SetElementSite( clsElementSite );
        this.codeTypeRef = codeTypeRef;
        this.owner = owner;
        this.setCodeTypeRef = setCodeTypeRef;
        this.setCodeSciTypeText = setCodeSciTypeText;
        this.getCodeSciTypeText = getCodeSciTypeText;
    }

    internal IDependencyProject GetElementSite()
    {
        return elementSite;
    }

    internal void SetElementSite( IDependencyProject site )
    {
        elementSite = site;
    }

    internal SciReference AsReference()
    {
        return this;
    }

    internal SciType AsType()
    {
        return this;
    }

    private SciObject AsObject()
    {
        return this;
    }

    internal CodeTypeRef GetCodeTypeRef()
    {
        return codeTypeRef;
    }

    /// <summary>
    /// Only forwards to the owner's setter delegate; the cached codeTypeRef field is not touched
    /// here.
    /// </summary>
    internal void SetCodeTypeRef( CodeTypeRef value )
    {
        setCodeTypeRef( value );
    }

    /// <summary>
    /// Canonical text: empty for null, AsString for Other and Void kinds, and for "vbnet" the
    /// AsFullName followed by one bracket group per nested array level. For other languages it is
    /// the innermost element type's full name plus the bracket suffix cut from AsString.
    /// </summary>
    public static string GetTypeText( CodeTypeRef value, string language )
    {
        if( value == null )
            return string.Empty;
        string suffix = "";
        CodeTypeRef elementType = value;
        vsCMTypeRef kind = elementType.TypeKind;
        if( kind == vsCMTypeRef.vsCMTypeRefOther ||
            kind == vsCMTypeRef.vsCMTypeRefVoid )
        {
            return value.AsString;
        }
        else if( language.Equals( "vbnet" ) )
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(value.AsFullName);
            // Each array level adds "[" and Rank - 1 commas and "]": rank 1 gives "[]", rank 2
            // gives "[,]". Stepping to ElementType then handles jagged arrays level by level.
            while( value.TypeKind == vsCMTypeRef.vsCMTypeRefArray )
            {
                builder.Append( "[" );
                for( int i = 0; i < value.Rank - 1; i++ )
                {
                    builder.Append( "," );
                }
                builder.Append( "]" );
                value = value.ElementType;
            }
            return builder.ToString();
        }
        // Strips every array layer so elementType ends on the non-array type whose full name heads
        // the result.
        while( kind == vsCMTypeRef.vsCMTypeRefArray )
        {
            elementType = elementType.ElementType;
            kind = elementType.TypeKind;
        }
        // Example: AsString "Foo[ , ]" gives the suffix "[ , ]", and removing spaces leaves "[,]".
        // With an element full name of "Ns.Foo", the result is "Ns.Foo[,]".
        if( value.TypeKind == vsCMTypeRef.vsCMTypeRefArray )
        {
            string asString = value.AsString;
            int lbracket = asString.IndexOfAny(new char[]{'['});
            if (lbracket >= 0)
                suffix = asString.Remove(0, lbracket);
            suffix = suffix.Replace(" ", "");
        }
        return elementType.AsFullName + suffix;
    }

    /// <summary>
    /// VB.NET display text uses the reserved-word name when the type map has one and otherwise
    /// AsString, then adds parentheses per array level (rank 2 gives "(,)"). Other languages return
    /// AsString unchanged.
    /// </summary>
    public string GetDisplayText( CodeTypeRef value, string language )
    {
        if( value == null )
            return string.Empty;
        if( language.Equals( "vbnet" ) )
        {
            StringBuilder textBuilder = new StringBuilder();
            // Looked up by full name; when the cast yields null, the plain AsString is used
            // instead.
            string typeCode = ( string )VbReservedWords.typeNameMap[ value.AsFullName ];
            if( typeCode != null )
            {
                textBuilder.Append( typeCode );
            }
            else
            {
                textBuilder.Append( value.AsString );
            }
            while( value.TypeKind == vsCMTypeRef.vsCMTypeRefArray )
            {
                textBuilder.Append( "(" );
                for( int i = 0; i < value.Rank - 1; i++ )
                {
                    textBuilder.Append( "," );
                }
                textBuilder.Append( ")" );
                value = value.ElementType;
            }
            return textBuilder.ToString();
        }
        else
        {
			return value.AsString;
        }
    }

    /// <summary>
    /// VB.NET event owners take their text from the getter delegate; every other owner has the
    /// cached CodeTypeRef formatted in the owner's language.
    /// </summary>
    string SciType.GetCanonicalText()
    {
        if( owner is ClsVBNetEvent )
            return getCodeSciTypeText();
        return GetTypeText( GetCodeTypeRef(), owner.AsObject().Language );
    }

    /// <summary>
    /// Checks run in order. Conversion operators and read-only owners refuse. A C# method owner
    /// accepts "void" before the site check. Any other text is up to the site's IsValidTypeID.
    /// </summary>
    bool SciType.CanSetText( string text )
    {
        if( IsConversionOperator( ( SciObject )owner ) )
            return false;
        if( owner.AsObject().ReadOnly )
            return false;
        if( AsObject().Language.Equals( "csharp" ) && ( ( SciElement )owner ).Kind == SciElementKind.Method && text.Equals( "void" ) )
            return true;
        return GetElementSite().IsValidTypeID( text );
    }

    void SciType.SetText( string text )
    {
        // VB.NET text turns C#-style array brackets into parentheses before it is written.
        if( owner.AsObject().Language.Equals( "vbnet" ) )
        {
            int open = text.IndexOf( '[' );
            while( open >= 0 )
            {
                // Example: "Integer[,]" has open = 7. close skips the comma to index 9, where ']'
                // is found, so the text becomes "Integer(,)".
                int close = open + 1;
                while( close < text.Length && text[ close ] == ',' )
                    close++;
                // Only a bracket pair holding nothing but commas is rewritten; any other '[' is
                // left as is, and the search resumes from close.
                if( text[ close ] == ']' )
                {
                    text = text.Substring( 0, open ) + "(" + text.Substring( open + 1, close - ( open + 1 ) ) + ")" + text.Substring( close + 1 );
                }
                open = text.IndexOf( '[', close );
            }
        }
        // The factory result becomes the new cached type, so later reads see whatever it returns.
        codeTypeRef = setCodeSciTypeText( text );
    }

    /// <summary>
    /// Substring test on the canonical text: any text containing "void" anywhere counts.
    /// </summary>
    bool SciType.isVoid()
    {
        string text = AsType().GetCanonicalText();
        if( text == null )
            return false;
        return text.IndexOf( "void" ) != -1;
    }

    /// <summary>
    /// GetTypeText writes array suffixes with brackets in both language branches, so a '[' in the
    /// canonical text marks an array.
    /// </summary>
    bool SciType.isArray()
    {
        string text = AsType().GetCanonicalText();
        if( text == null )
            return false;
        return text.IndexOf( "[" ) != -1;
    }

    bool SciType.isNull()
    {
        return false;
    }

    string SciType.CanonicalText
    {
        get { return AsType().GetCanonicalText(); }
    }

    /// <summary>
    /// Array and pointer are tested before the text-based void test. Of the remaining kinds, only
    /// the eight listed here count as primitive; string, object, decimal and the rest fall to
    /// Normal.
    /// </summary>
    SciTypeKind SciType.Kind
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            if( typeRef == null )
                return SciTypeKind.Unknown;
            if( typeRef.TypeKind == vsCMTypeRef.vsCMTypeRefArray )
                return SciTypeKind.Array;
            if( typeRef.TypeKind == vsCMTypeRef.vsCMTypeRefPointer )
                return SciTypeKind.Pointer;
            if( AsType().isVoid() )
                return SciTypeKind.Void;
            switch( typeRef.TypeKind )
            {
                case vsCMTypeRef.vsCMTypeRefByte:
                case vsCMTypeRef.vsCMTypeRefChar:
                case vsCMTypeRef.vsCMTypeRefShort:
                case vsCMTypeRef.vsCMTypeRefInt:
                case vsCMTypeRef.vsCMTypeRefLong:
                case vsCMTypeRef.vsCMTypeRefFloat:
                case vsCMTypeRef.vsCMTypeRefDouble:
                case vsCMTypeRef.vsCMTypeRefBool:
                    return SciTypeKind.Primitive;
            }
            return SciTypeKind.Normal;
        }
    }

    /// <summary>
    /// An array's element type, read-only; null for a type that is no array.
    /// </summary>
    SciType SciType.BaseType
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            if( typeRef == null || typeRef.TypeKind != vsCMTypeRef.vsCMTypeRefArray )
                return null;
            // The element holder gets no setter and no text factory; it shares the owner, the site
            // and the canonical-text getter.
            return new CodeTypeRefHolder( GetElementSite(), typeRef.ElementType, owner, null, null, getCodeSciTypeText );
        }
    }

    /// <summary>
    /// Example: a rank-2 array gives 2; a non-array or a null type gives 0.
    /// </summary>
    int SciType.ArrayRank
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            return typeRef != null && typeRef.TypeKind == vsCMTypeRef.vsCMTypeRefArray ? typeRef.Rank : 0;
        }
    }

    /// <summary>
    /// Array suffix from the canonical text. For example, "Ns.Foo[ , ]" gives "[,]". A non-array
    /// gives null. The referenced-element setter uses it to keep the array shape.
    /// </summary>
    private string GetArraySuffix()
    {
        if( !AsType().isArray() )
            return null;
        string text = AsType().GetCanonicalText();
        int lbracket = text.IndexOf( '[' );
        if( lbracket < 0 )
            return null;
        string suffix = text.Remove( 0, lbracket );
        suffix = suffix.Replace( " ", "" );
        return suffix;
    }

    SciElement SciReference.ReferencedElement
    {
        get
        {
            CodeTypeRef typeRef = GetCodeTypeRef();
            if( typeRef == null )
                return null;
            // References resolve to the innermost element type, so "Foo[][]" refers to Foo.
            while( typeRef.TypeKind == vsCMTypeRef.vsCMTypeRefArray )
                typeRef = typeRef.ElementType;
            switch( typeRef.TypeKind )
            {
                // Code types and variants go on to the CodeElement cast below.
                case vsCMTypeRef.vsCMTypeRefCodeType:
                case vsCMTypeRef.vsCMTypeRefVariant:
                    break;
                case vsCMTypeRef.vsCMTypeRefPointer:
                case vsCMTypeRef.vsCMTypeRefByte:
                case vsCMTypeRef.vsCMTypeRefChar:
                case vsCMTypeRef.vsCMTypeRefShort:
                case vsCMTypeRef.vsCMTypeRefInt:
                case vsCMTypeRef.vsCMTypeRefLong:
                case vsCMTypeRef.vsCMTypeRefFloat:
                case vsCMTypeRef.vsCMTypeRefDouble:
                case vsCMTypeRef.vsCMTypeRefString:
                case vsCMTypeRef.vsCMTypeRefObject:
                case vsCMTypeRef.vsCMTypeRefDecimal:
                case vsCMTypeRef.vsCMTypeRefBool:
                    // In VB.NET, built-in kinds resolve through a BuiltInCodeType wrapper. In
                    // other languages they break out and take the generic CodeElement path.
                    if( "vbnet".Equals( elementSite.Language ) )
                        return GetElementSite().FindSciElement( new BuiltInCodeType( typeRef.CodeType ), true );
                    break;
                // Kinds not listed, such as void and other, refer to no element.
                default:
                    return null;
            }
            CodeElement codeElement = null;
            // A failing cast or CodeType access is swallowed and ends in a null result.
            try
            {
                codeElement = ( CodeElement )typeRef.CodeType;
            }
            catch( Exception )
            {
            }
            return codeElement == null ? null : GetElementSite().FindSciElement( codeElement, true );
        }
        set
        {
            // Conversion operators ignore the assignment silently. value must be a SciClass or the
            // cast throws; CanSetReferencedElement checks this beforehand.
            if( !IsConversionOperator( ( SciObject )owner ) )
            {
                SciScope scope = GetReferenceScope();
                string name;
                // With a known scope the name is written as seen from that scope; otherwise it is
                // qualified relative to the owner's project.
                if( scope != null )
                    name = ClsUtil.GetScopedName( ( SciClass )value, scope );
                else
                    name = ClsUtil.GetRelativeQualifiedName( ( SciClass )value, ( SciProject )owner.GetElementSite() );
                string text = ClsUtil.QualifiedNameToVerbatimForm( name, ( ( SciObject )AsType() ).Language );
                // Keeps the array shape: retargeting a "Foo[]" holder to another class appends
                // "[]" to the new name.
                string suffix = GetArraySuffix();
                if( suffix != null )
                    text += suffix;
                AsType().SetText( text );
            }
        }
    }

    /// <summary>
    /// True for operator methods whose name contains "explicit" or "implicit". Their type is the
    /// conversion target, and text and reference edits are refused for them.
    /// </summary>
    private bool IsConversionOperator( SciObject value )
    {
        if( value is SciMethod && ( ( SciElement )value ).SciProperties[ SciProperty.Operator ] )
        {
            string name = ( ( SciElement )value ).Name;
            if( name.IndexOf( "explicit" ) != -1 || name.IndexOf( "implicit" ) != -1 )
                return true;
        }
        return false;
    }

    /// <summary>
    /// For a parameter, the scope is the containing class of the member that owns it. Otherwise it
    /// is the owner itself when that owner is a scope, or else the owner's containing scope. Any
    /// exception gives null, and callers then fall back to project-relative names.
    /// </summary>
    private SciScope GetReferenceScope()
    {
        try
        {
            SciScope scope = null;
            if( owner is SciParameter )
            {
                SciObject parameterOwner = ( ( SciParameter )owner ).Owner;
                if( parameterOwner is SciMember )
                    scope = ( ( SciMember )parameterOwner ).ContainingClass;
            }
            else
            {
                scope = owner is SciScope ? ( SciScope )owner : owner.AsObject().ContainingScope;
            }
            return scope;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Builds the same text as the ReferencedElement setter, so a true result means that setter's
    /// SetText will be accepted by CanSetText. Deletion is read from Deleted for Sci elements and
    /// from IsDeleted otherwise.
    /// </summary>
    bool SciReference.CanSetReferencedElement( SciElement element )
    {
        if( owner is SciElement )
        {
            if( ( ( SciElement )owner ).Deleted )
                return false;
        }
        else if( owner.IsDeleted )
        {
            return false;
        }
        if( !( element is SciClass ) )
            return false;
        if( IsConversionOperator( ( SciObject )owner ) )
            return false;
        SciScope scope = GetReferenceScope();
        string name;
        if( scope != null )
            name = ClsUtil.GetScopedName( ( SciClass )element, scope );
        else
            name = ClsUtil.GetRelativeQualifiedName( ( SciClass )element, ( SciProject )owner.GetElementSite() );
        string text = ClsUtil.QualifiedNameToVerbatimForm( name, ( ( SciObject )AsType() ).Language );
        return AsType().CanSetText( text );
    }

    string SciReference.ReferenceText
    {
        get
        {
            if( owner is ClsVBNetEvent )
                return getCodeSciTypeText();
            // The getter shows display text (VB.NET keywords and parentheses), not canonical text.
            // The setter writes through SetText without calling CanSetText.
            return GetDisplayText( GetCodeTypeRef(), owner.AsObject().Language );
        }
        set
        {
            AsType().SetText( value );
        }
    }

    bool SciReference.CanSetReferenceText( string text )
    {
        return AsType().CanSetText( text );
    }

    SciObject SciReference.Owner
    {
        get
        {
            return owner;
        }
    }

    string SciObject.Language
    {
        get
        {
            return ( ( SciObject )owner ).Language;
        }
    }

    SciProject SciObject.Project
    {
        get
        {
            if( owner != null )
                return ( ( SciObject )owner ).Project;
            return null;
        }
    }

    SciFile SciObject.ContainingFile
    {
        get
        {
            if( owner != null )
                return ( ( SciObject )owner ).ContainingFile;
            return null;
        }
    }

    /// <summary>
    /// A type reference has no scope or text positions of its own.
    /// </summary>
    SciScope SciObject.ContainingScope
    {
        get
        {
            return null;
        }
    }

    SciTextPositions SciObject.Positions
    {
        get
        {
            return default( SciTextPositions );
        }
    }

    string SciObject.GetText()
    {
        return AsReference().ReferenceText;
    }

    bool SciObject.ReadOnly
    {
        get
        {
            return owner != null && ( ( SciObject )owner ).ReadOnly;
        }
    }

    SciUserData SciObject.UserData
    {
        get
        {
            if( userData == null )
                userData = new ClsUserData();
            return userData;
        }
    }

    /// <summary>
    /// Copy, cut, delete and replace are not supported: they return null or false, and Delete does
    /// nothing.
    /// </summary>
    SciObject SciObject.Copy()
    {
        return null;
    }

    SciObject SciObject.Cut()
    {
        return null;
    }

    bool SciObject.CanCut()
    {
        return false;
    }

    void SciObject.Delete()
    {
    }

    bool SciObject.CanDelete()
    {
        return false;
    }

    SciObject SciObject.Replace( SciObject newObj )
    {
        return null;
    }

    bool SciObject.CanReplace( SciObject newObj )
    {
        return false;
    }

    /// <summary>
    /// The JavaSci members below reach the explicit Sci implementations through AsType, AsReference
    /// and AsObject, because explicit members can only be called through an interface-typed
    /// reference.
    /// </summary>
    string JavaSci.SciType.getCanonicalText()
    {
        return AsType().GetCanonicalText();
    }

    void JavaSci.SciType.setText( string text )
    {
        AsType().SetText( text );
    }

    bool JavaSci.SciType.canSetText( string text )
    {
        return AsType().CanSetText( text );
    }

    bool JavaSci.SciType.isVoid()
    {
        return AsType().isVoid();
    }

    bool JavaSci.SciType.isArray()
    {
        return AsType().isArray();
    }

    bool JavaSci.SciType.isNull()
    {
        return AsType().isNull();
    }

    JavaSci.SciElement JavaSci.SciReference.getReferencedElement()
    {
        // The cast through object is checked at run time and succeeds only if the returned element
        // also implements the JavaSci interface; null passes through.
        return ( JavaSci.SciElement )( object )AsReference().ReferencedElement;
    }

    void JavaSci.SciReference.setReferencedElement( JavaSci.SciElement element )
    {
        AsReference().ReferencedElement = ( SciElement )( object )element;
    }

    bool JavaSci.SciReference.canSetReferencedElement( JavaSci.SciElement element )
    {
        return AsReference().CanSetReferencedElement( ( SciElement )( object )element );
    }

    string JavaSci.SciReference.getReferenceText()
    {
        return AsReference().ReferenceText;
    }

    void JavaSci.SciReference.setReferenceText( string text )
    {
        AsReference().ReferenceText = text;
    }

    bool JavaSci.SciReference.canSetReferenceText( string text )
    {
        return AsReference().CanSetReferenceText( text );
    }

    JavaSci.SciObject JavaSci.SciReference.getOwner()
    {
        return ( JavaSci.SciObject )( object )AsReference().Owner;
    }

    bool JavaSci.SciObject.isReadOnly()
    {
        return AsObject().ReadOnly;
    }

    JavaSci.SciProject JavaSci.SciObject.getProject()
    {
        return ( JavaSci.SciProject )( object )AsObject().Project;
    }

    JavaSci.SciFile JavaSci.SciObject.getContainingFile()
    {
        return ( JavaSci.SciFile )( object )AsObject().ContainingFile;
    }

    object JavaSci.SciObject.getUserProperty( object key )
    {
        return AsObject().UserData[ key ];
    }

    JavaSci.SciObject JavaSci.SciObject.replace( JavaSci.SciObject newObject )
    {
        return ( JavaSci.SciObject )( object )AsObject().Replace( ( SciObject )( object )newObject );
    }

    JavaSci.SciScope JavaSci.SciObject.getContainingScope()
    {
        return ( JavaSci.SciScope )( object )AsObject().ContainingScope;
    }

    bool JavaSci.SciObject.canDelete()
    {
        return AsObject().CanDelete();
    }

    void JavaSci.SciObject.delete()
    {
        AsObject().Delete();
    }

    void JavaSci.SciObject.setUserProperty( object key, object value )
    {
        AsObject().UserData[ key ] = value;
    }

    bool JavaSci.SciObject.canReplace( JavaSci.SciObject newObject )
    {
        return AsObject().CanReplace( ( SciObject )( object )newObject );
    }

    JavaSci.SciObject JavaSci.SciObject.copy()
    {
        return ( JavaSci.SciObject )( object )AsObject().Copy();
    }

    bool JavaSci.SciObject.canCut()
    {
        return AsObject().CanCut();
    }

    JavaSci.SciTextPositions JavaSci.SciObject.getPositions()
    {
        // Wraps the default positions value in JTextPositions for the JavaSci side.
        return new JTextPositions( AsObject().Positions );
    }

    JavaSci.SciObject JavaSci.SciObject.cut()
    {
        return ( JavaSci.SciObject )( object )AsObject().Cut();
    }

    string JavaSci.SciObject.getText()
    {
        return AsObject().GetText();
    }

    string JavaSci.SciObject.getLanguage()
    {
        return AsObject().Language;
    }
}
