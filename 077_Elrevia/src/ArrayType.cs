/*
 * Models an array type that is read-only and takes its position, text and scope from its owning
 * expression or variable. It is built in one of two ways. One way wraps a complete array type, and
 * then rank, base type, canonical text and referenced element are all read from it. The other way
 * keeps a base element type, or the element's reference text, plus the dimension text, and derives
 * those values from them. The openapi members reach the explicit Elrevia members through the
 * AsObject, AsType and AsReference views.
 */
using System ;

/// <summary>
/// Read-only array type in the source model. It either wraps a complete array SciType or is
/// assembled from a base element type or text plus the dimension text. It exposes both interface
/// families, with every openapi member forwarding to its Elrevia counterpart.
/// </summary>
internal class ArrayType
: Elrevia . SCI . SciType ,
  Elrevia . SCI . SciReference ,
  Elrevia . SCI . SciObject ,
  com . tormera . openapi . sci . SciType ,
  com . tormera . openapi . sci . SciReference ,
  com . tormera . openapi . sci . SciObject
{
   /// <summary>
   /// The owner is the expression or variable this type was created for. It is the fallback source
   /// of reference text, the source of positions when it implements ITypePositioned, and the object
   /// CanSetText consults.
   /// </summary>
   private Elrevia . SCI . SciObject ownerObject ;
   private Elrevia . SCI . SciScope scopeObject ;
   private Elrevia . SCI . SciUserData userData ;
   /// <summary>
   /// This is filled only when the owner implements IReferenceTextSource. When set, it takes
   /// priority over every other way of producing ReferenceText.
   /// </summary>
   private ReferenceTextProvider referenceTextProvider ;

   /// <summary>
   /// The wrapping constructor sets only this field. The assembling constructor sets only the three
   /// fields below, so exactly one of the two groups is in use.
   /// </summary>
   private Elrevia . SCI . SciType arrayType ;
   private string nonArrayText ;
   private string dimensionText ;
   private Elrevia . SCI . SciType baseType ;

   /// <summary>
   /// The public constructors take the scope from the owner's ContainingScope and hand it to a
   /// private constructor, so the owner and the scope always come from the same place.
   /// </summary>
   internal ArrayType(Elrevia.SCI.SciExpression owner, Elrevia.SCI.SciType sciArrayType)
      : this(owner, owner.ContainingScope, sciArrayType)
  {
  }

    internal ArrayType(Elrevia.SCI.SciExpression owner,
                  Elrevia.SCI.SciType baseElementType ,
                  string nonArrayTypeReferenceText ,
                  string dimensions )
        : this(owner, owner.ContainingScope , baseElementType, nonArrayTypeReferenceText, dimensions)
    {
    }


   internal ArrayType( Elrevia . SCI . SciVariable owner , Elrevia . SCI.SciType sciArrayType )
      : this(owner, owner.ContainingScope, sciArrayType)
        {
         }


    internal ArrayType(Elrevia.SCI.SciVariable owner ,
                 Elrevia.SCI.SciType baseElementType ,
                 string nonArrayTypeReferenceText ,
                 string dimensions )
        : this(owner, owner.ContainingScope, baseElementType, nonArrayTypeReferenceText, dimensions)
        {
   }


    /// <summary>
    /// This assembles the type from its parts. arrayType stays null, so every member takes its
    /// non-wrapping branch.
    /// </summary>
    private ArrayType(Elrevia.SCI.SciObject owner ,
                 Elrevia.SCI.SciScope scope ,
                 Elrevia.SCI.SciType baseElementType ,
                 string nonArrayTypeReferenceText ,
                 string dimensions )
   {
      ownerObject = owner ;
      scopeObject = scope ;
      referenceTextProvider = null ;

      nonArrayText = nonArrayTypeReferenceText ;
      dimensionText = dimensions ;
      baseType = baseElementType ;

      // The owner's callback is captured once here, so later changes to the owner's
      // IReferenceTextSource status are not seen.
      if ( owner != null && owner is IReferenceTextSource ) referenceTextProvider = (((IReferenceTextSource)owner).GetReferenceTextCallback) ;
   }

   private ArrayType(Elrevia.SCI.SciObject owner ,
                Elrevia.SCI.SciScope scope ,
                Elrevia.SCI.SciType sciArrayType )
        {
      ownerObject = owner ;
      scopeObject = scope ;
      referenceTextProvider = null ;

      arrayType = sciArrayType ;

      if ( owner != null && owner is IReferenceTextSource ) referenceTextProvider = (((IReferenceTextSource)owner).GetReferenceTextCallback) ;
        }



  /// <summary>
  /// The members below are explicit interface implementations, reachable only through an
  /// interface-typed reference. These helpers give that view so that the openapi members can
  /// forward to them.
  /// </summary>
  internal Elrevia . SCI.SciReference AsReference( ) => this;

   internal Elrevia . SCI . SciType AsType( ) => this;

   private Elrevia . SCI . SciObject AsObject( ) => this;

    /// <summary>
    /// Language, Project and ContainingFile are read from the scope by viewing it as a SciObject.
    /// </summary>
    string Elrevia.SCI.SciObject.Language { get { return ((Elrevia.SCI.SciObject)scopeObject).Language ; } }

   Elrevia . SCI . SciProject Elrevia . SCI . SciObject . Project { get { return ((Elrevia.SCI.SciObject)scopeObject) . Project ; } }

   Elrevia . SCI . SciFile Elrevia . SCI . SciObject . ContainingFile { get { return ((Elrevia.SCI.SciObject)scopeObject) . ContainingFile ; } }

   Elrevia . SCI . SciScope Elrevia . SCI . SciObject . ContainingScope { get { return scopeObject ; } }

    /// <summary>
    /// The text of this object is its reference text, so both follow the same order of sources.
    /// </summary>
    string Elrevia.SCI.SciObject.GetText ( )
    => AsReference().ReferenceText ;

    bool Elrevia.SCI.SciObject.ReadOnly { get { return true ; } }

    /// <summary>
    /// Objects whose owner is not ITypePositioned get a newly created, default SciTextPositions.
    /// </summary>
    Elrevia . SCI . SciTextPositions Elrevia . SCI . SciObject . Positions { get
   {
      if (ownerObject is ITypePositioned) return ((ITypePositioned)ownerObject).TypePosition;
      else return new Elrevia.SCI.SciTextPositions();
   } }

    /// <summary>
    /// The user data store is created the first time it is read and then reused, so properties set
    /// through setUserProperty persist on this instance.
    /// </summary>
    Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData { get {
        if (userData == null)
             userData = new Elrevia.SCI.VS.ClsUserData(  ) ;
         return userData ;
    } }

   /// <summary>
   /// Copy, Cut and Replace return null, Delete does nothing and each Can member returns false,
   /// which matches ReadOnly being true.
   /// </summary>
   Elrevia . SCI . SciObject Elrevia . SCI . SciObject . Copy () => null ;

   Elrevia . SCI . SciObject Elrevia . SCI . SciObject . Cut () => null ;

    bool Elrevia.SCI.SciObject.CanCut ( )
    => false;

   void Elrevia . SCI . SciObject . Delete () { }

    bool Elrevia.SCI.SciObject.CanDelete ( )
    => false;

    Elrevia . SCI . SciObject Elrevia.SCI.SciObject.Replace ( Elrevia . SCI . SciObject newObj )
    => null ;

    bool Elrevia.SCI.SciObject.CanReplace ( Elrevia . SCI . SciObject newObj )
    => false ;

    string Elrevia.SCI.SciType.CanonicalText => AsType() . GetCanonicalText () ;
    Elrevia.SCI.SciTypeKind Elrevia.SCI.SciType.Kind => Elrevia.SCI.SciTypeKind.Array ;
    /// <summary>
    /// In the assembled form this is the stored element type, which may be null when only its text
    /// was given.
    /// </summary>
    Elrevia.SCI.SciType Elrevia.SCI.SciType.BaseType => ( arrayType != null ) ? arrayType . BaseType : baseType ;
    /// <summary>
    /// The rank of the first dimension group: "[,][]" has rank 2.
    /// </summary>
    int Elrevia.SCI.SciType.ArrayRank
    {
        // The rank counts the commas before the first ']'. For example "[,,]" gives the group
        // "[,," and three pieces after splitting on ',', so the rank is 3. For "[]" the group "["
        // gives rank 1.
        get
        {
            if (arrayType != null) return arrayType . ArrayRank ;
            // With no dimension text at all, the type counts as a one-dimensional array.
            if (dimensionText == null) return 1 ;
            int end = dimensionText . IndexOf ( ']' ) ;
            string group = end < 0 ? dimensionText : dimensionText . Substring ( 0, end ) ;
            return group . Split ( ',' ) . Length ;
        }
    }
    /// <summary>
    /// The order of preference is the wrapped type, then the base type's canonical text plus the
    /// dimensions, then the raw text. For example "int" and "[][]" give "int[][]", and "Foo" and
    /// "[]" give "Foo[]". A null part joins as empty.
    /// </summary>
    string Elrevia.SCI.SciType.GetCanonicalText ( )
    {
        if (arrayType != null)
           return arrayType . GetCanonicalText();
        if (baseType != null)
           return baseType . GetCanonicalText() + dimensionText;
        return (nonArrayText + dimensionText);
    }

    /// <summary>
    /// The conjunction with false makes the result false whatever the owner's ReadOnly reports.
    /// </summary>
    bool Elrevia.SCI.SciType.CanSetText ( string text )
    => ( ( Elrevia.SCI.SciObject ) ownerObject ) . ReadOnly && false ;

    void Elrevia.SCI.SciType.SetText ( string text )
    {
    }

    bool Elrevia.SCI.SciType.isVoid( ) => false;

   bool Elrevia.SCI.SciType.isArray( ) => true;

   bool Elrevia.SCI.SciType.isNull ( ) => false;

   /// <summary>
   /// An array refers to the element of whatever it wraps or is built from. When neither is
   /// present, it returns null.
   /// </summary>
   Elrevia . SCI . SciElement Elrevia . SCI . SciReference . ReferencedElement {
            get
            {
                if (arrayType != null)
                    return ((Elrevia.SCI.SciReference)arrayType).ReferencedElement ;
                if (baseType != null)
                    return ((Elrevia.SCI.SciReference)baseType).ReferencedElement ;
                return null  ;
            }

            // Assignments are ignored, so setReferencedElement leaves the element unchanged.
            set
            {
            }
        }

    bool Elrevia.SCI.SciReference.CanSetReferencedElement ( Elrevia.SCI.SciElement element )
    => false ;

    /// <summary>
    /// The order is: the owner's callback first, then "" for a missing owner, then the wrapped
    /// type's reference text, and finally the owner's own text.
    /// </summary>
    string Elrevia.SCI.SciReference.ReferenceText {
    get {
    if (referenceTextProvider != null) return referenceTextProvider.Invoke ( ) ;
         
    if (ownerObject == null)
        return "";
    if (arrayType != null)
        return ((Elrevia.SCI.SciReference)arrayType).ReferenceText;
    else
    return ownerObject.GetText();
    }
    // Assignments are ignored, so setReferenceText has no effect.
    set
    {
    }
    }

    bool Elrevia . SCI . SciReference . CanSetReferenceText ( string text )
    => false ;

   Elrevia . SCI . SciObject Elrevia . SCI . SciReference . Owner { get { return ownerObject ; } }

    /// <summary>
    /// From here each openapi member forwards to its Elrevia counterpart, and its result is cast to
    /// the openapi interface. Returned objects must therefore implement both families.
    /// </summary>
    bool com.tormera.openapi.sci.SciObject.isReadOnly( )
      => AsObject() . ReadOnly ;

    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject( )
      => (com.tormera.openapi.sci.SciProject) AsObject() . Project ;

    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile( )
      => (com.tormera.openapi.sci.SciFile) AsObject() . ContainingFile ;

    /// <summary>
    /// Reading a key goes through UserData, which creates the store on first access even when
    /// nothing has been stored.
    /// </summary>
    object com.tormera.openapi.sci.SciObject.getUserProperty( object key )
      => AsObject() . UserData [ key ] ;

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace( com.tormera.openapi.sci.SciObject newObject )
      => (com.tormera.openapi.sci.SciObject) AsObject() . Replace ((Elrevia.SCI.SciObject) newObject ) ;

    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope( )
      => (com.tormera.openapi.sci.SciScope) AsObject() . ContainingScope ;

    bool com.tormera.openapi.sci.SciObject.canDelete( )
      => AsObject() . CanDelete () ;

    void com.tormera.openapi.sci.SciObject.delete( )
    => AsObject() . Delete () ;

    void com.tormera.openapi.sci.SciObject.setUserProperty( object key, object value )
      => AsObject() . UserData [ key ] = value ;

    bool com.tormera.openapi.sci.SciObject.canReplace( com.tormera.openapi.sci.SciObject newObject )
      => AsObject() . CanReplace ((Elrevia.SCI.SciObject) newObject ) ;

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy( )
      => (com.tormera.openapi.sci.SciObject) AsObject() . Copy () ;

    bool com.tormera.openapi.sci.SciObject.canCut( )
      => AsObject() . CanCut () ;

    /// <summary>
    /// Each call wraps the current positions in a new JTextPositions, so two calls return distinct
    /// objects.
    /// </summary>
    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions( )
      => new Elrevia.SCI.VS.JTextPositions(  AsObject ( ) . Positions ) ;

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut( )
      => (com.tormera.openapi.sci.SciObject) AsObject() . Cut () ;

    string com.tormera.openapi.sci.SciObject.getText( )
      => AsObject() . GetText () ;

    string com.tormera.openapi.sci.SciObject.getLanguage( )
      => AsObject() . Language ;

    string com.tormera.openapi.sci.SciType.getCanonicalText( )
      => AsType() . GetCanonicalText () ;

    void com.tormera.openapi.sci.SciType.setText( string text )
    => AsType() . SetText ( text ) ;

    bool com.tormera.openapi.sci.SciType.canSetText( string text )
      => AsType() . CanSetText ( text ) ;

    bool com.tormera.openapi.sci.SciType.isVoid( )
      => AsType() . isVoid () ;

    bool com.tormera.openapi.sci.SciType.isArray( )
      => AsType() . isArray () ;

    bool com.tormera.openapi.sci.SciType.isNull( )
      => AsType() . isNull () ;

    com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement( )
      => (com.tormera.openapi.sci.SciElement) AsReference() . ReferencedElement ;

    void com.tormera.openapi.sci.SciReference.setReferencedElement( com.tormera.openapi.sci.SciElement element )
    => AsReference() . ReferencedElement = ((Elrevia.SCI.SciElement) element ) ;

   bool com . tormera . openapi . sci . SciReference . canSetReferencedElement ( com.tormera . openapi . sci . SciElement element )
      => AsReference() . CanSetReferencedElement ((Elrevia.SCI.SciElement) element ) ;

   string com . tormera . openapi . sci . SciReference . getReferenceText ()
      => AsReference() . ReferenceText ;

   void com.tormera.openapi.sci.SciReference.setReferenceText( string text )
   => AsReference() . ReferenceText = text ;

   bool com.tormera.openapi.sci.SciReference.canSetReferenceText( string text )
      => AsReference() . CanSetReferenceText ( text ) ;

   com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner( )
      => (com.tormera.openapi.sci.SciObject) AsReference() . Owner ;
}
