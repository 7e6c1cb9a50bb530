/*
 * Models a read-only type reference that resolves to a named element, to another wrapped SciType,
 * or to the null type. Its position and text come from the owning expression or variable. When a
 * type is wrapped, Kind, BaseType, ArrayRank, canonical text, referenced element and reference
 * text all come from it. Otherwise the type is a normal, non-array type whose canonical text is
 * the element's qualified name. Reference text comes from a callback when one is available, taken
 * from the owner or passed to a constructor. The openapi members forward to the explicit Elrevia
 * members through the As helpers.
 */
using System ;

/// <summary>
/// Read-only type reference in the source model. It either names an element directly or wraps
/// another SciType, and it can also stand for the null type. It exposes both the Elrevia.SCI
/// interfaces and the com.tormera.openapi.sci ones, and every openapi member forwards to its
/// Elrevia counterpart through the explicit implementation.
/// </summary>
internal class ReferencedType
: Elrevia . SCI . SciType ,
  Elrevia . SCI . SciReference ,
  Elrevia . SCI . SciObject ,
  com . tormera . openapi . sci . SciType ,
  com . tormera . openapi . sci . SciReference ,
  com . tormera . openapi . sci . SciObject
{
   /// <summary>
   /// The element and wrappedType fields are used as alternatives. The wrapping constructor sets
   /// element to null, and the element constructors leave wrappedType null.
   /// </summary>
   private Elrevia . SCI . SciObject ownerObject ;
   private Elrevia . SCI . SciScope scopeObject ;
   private Elrevia . SCI . SciElement element ;
   private Elrevia . SCI . SciType wrappedType ;
   private Elrevia . SCI . SciUserData userData ;
   private ReferenceTextProvider referenceTextProvider ;

  /// <summary>
  /// This runs after the private constructor, so a non-null callback replaces one captured from the
  /// owner. A null callback keeps the owner's callback, if the owner has one.
  /// </summary>
  internal ReferencedType(Elrevia.SCI.SciExpression owner, Elrevia.SCI.SciScope scope, Elrevia.SCI.SciElement referencedElement, ReferenceTextProvider getReferenceText)
      : this(owner,scope,referencedElement)
  {
     if (getReferenceText != null) referenceTextProvider = getReferenceText;
  }


  /// <summary>
  /// The cast picks the element constructor over the SciType one, because a bare null would match
  /// both. The body then marks the instance as the null type.
  /// </summary>
  internal ReferencedType( Elrevia . SCI.SciExpression owner , Elrevia . SCI.SciScope scope )
     : this( owner , scope , (Elrevia.SCI.SciElement)null )
     {
           isNullType = true ;
        }


  internal ReferencedType(Elrevia.SCI.SciVariable owner, Elrevia.SCI.SciElement referencedElement, ReferenceTextProvider getReferenceText)
      : this(owner, owner.ContainingScope, referencedElement)
  {
   if (getReferenceText != null) referenceTextProvider = getReferenceText ;
  }

   /// <summary>
   /// The private element constructor, to which the others chain, runs this initializer, so the
   /// null-type constructor's body sets the flag after it.
   /// </summary>
   private bool isNullType = false;
   private ReferencedType(Elrevia.SCI.SciObject owner ,
                Elrevia.SCI.SciScope scope ,
                Elrevia.SCI.SciElement referencedElement)
   {
      ownerObject = owner         ;
      scopeObject = scope         ;
      element = referencedElement ;
      if ( owner != null && owner is IReferenceTextSource ) referenceTextProvider = (((IReferenceTextSource)owner).GetReferenceTextCallback) ;
   }

  /// <summary>
  /// This wraps an existing type. Unlike the other constructors, it takes the scope explicitly
  /// instead of reading it from the owner.
  /// </summary>
  internal ReferencedType(Elrevia.SCI.SciObject owner, Elrevia.SCI.SciScope scope, Elrevia.SCI.SciType type)
  {
      ownerObject = owner;
      scopeObject = scope;
      wrappedType = type;
      element = null;
      if (owner != null && owner is IReferenceTextSource) referenceTextProvider = (((IReferenceTextSource)owner).GetReferenceTextCallback);
  }



  /// <summary>
  /// These helpers give the interface-typed views needed to call the explicit implementations from
  /// the openapi members.
  /// </summary>
  internal Elrevia.SCI.SciReference AsReference( ) => this;

    internal Elrevia.SCI.SciType AsType( ) => this;

    private Elrevia.SCI.SciObject AsObject( ) => this;

   /// <summary>
   /// Language, Project and ContainingFile are read from the scope viewed as a SciObject.
   /// </summary>
   string Elrevia . SCI . SciObject . Language { get { return ((Elrevia.SCI.SciObject)scopeObject) . Language ; } }

   Elrevia . SCI . SciProject Elrevia . SCI . SciObject . Project { get { return ((Elrevia.SCI.SciObject)scopeObject) . Project ; } }

   Elrevia . SCI . SciFile Elrevia . SCI . SciObject . ContainingFile { get { return ((Elrevia.SCI.SciObject)scopeObject) . ContainingFile ; } }

   Elrevia . SCI . SciScope Elrevia . SCI . SciObject . ContainingScope { get { return scopeObject ; } }

   string Elrevia . SCI . SciObject . GetText ()
   => AsReference().ReferenceText ;

   bool Elrevia . SCI . SciObject . ReadOnly { get { return true ; } }

   /// <summary>
   /// The type position comes from an ITypePositioned owner. Any other owner, including a null one,
   /// yields a new, default SciTextPositions.
   /// </summary>
   Elrevia.SCI.SciTextPositions Elrevia . SCI . SciObject . Positions { get
   {
      if (ownerObject is ITypePositioned) return ((ITypePositioned)ownerObject).TypePosition;
      else return new Elrevia.SCI.SciTextPositions();
   } }

   /// <summary>
   /// The store is created on first read and reused afterwards, so user properties persist across
   /// calls.
   /// </summary>
   Elrevia . SCI . SciUserData Elrevia . SCI . SciObject . UserData { get {
      if (userData == null)
        userData = new Elrevia.SCI.VS.ClsUserData(  ) ;
      return userData ;
  } }

   /// <summary>
   /// The editing operations return null or do nothing, and each Can query returns false, which is
   /// consistent with ReadOnly.
   /// </summary>
   Elrevia . SCI . SciObject Elrevia . SCI . SciObject . Copy () => null ;

   Elrevia . SCI . SciObject Elrevia . SCI . SciObject . Cut () => null ;

   bool Elrevia . SCI . SciObject . CanCut () => false;

   void Elrevia . SCI . SciObject . Delete () { }

   bool Elrevia . SCI . SciObject . CanDelete ( ) => false;

   Elrevia . SCI . SciObject Elrevia . SCI . SciObject . Replace (Elrevia . SCI . SciObject newObj )
   => null ;

   bool Elrevia . SCI . SciObject . CanReplace (Elrevia . SCI . SciObject newObj )
   => false ;

   string Elrevia . SCI . SciType . CanonicalText => AsType() . GetCanonicalText () ;
   /// <summary>
   /// The null type takes priority. For example, a null-type instance reports Null even though
   /// wrappedType is unset. A wrapped type reports the wrapped kind, and everything else reports
   /// Normal.
   /// </summary>
   Elrevia . SCI . SciTypeKind Elrevia . SCI . SciType . Kind
      => isNullType ? Elrevia.SCI.SciTypeKind.Null : ( wrappedType != null ? wrappedType . Kind : Elrevia.SCI.SciTypeKind.Normal ) ;
   /// <summary>
   /// Without a wrapped type there is no base type, and ArrayRank is 0.
   /// </summary>
   Elrevia . SCI . SciType Elrevia . SCI . SciType . BaseType => ( wrappedType != null ) ? wrappedType . BaseType : null ;
   int Elrevia . SCI . SciType . ArrayRank => ( wrappedType != null ) ? wrappedType . ArrayRank : 0 ;

   /// <summary>
   /// For example, the null type gives "null", an element gives its QualifiedName, and an instance
   /// with neither an element nor a wrapped type gives "".
   /// </summary>
   string Elrevia . SCI . SciType . GetCanonicalText ()
   {
     if (isNullType)
           return "null";
     if (wrappedType == null)
     {
         Elrevia.SCI.SciElement e ;
         // wrappedType is null on this path, so ReferencedElement yields the stored element.
         e = ((Elrevia.SCI.SciReference)AsType()).ReferencedElement;
         if (e == null)
               return "";
         return e.QualifiedName ;
     }
     return wrappedType . GetCanonicalText();
   }

    /// <summary>
    /// This is false for a null owner and otherwise false because of the conjunction with false.
    /// </summary>
    bool Elrevia.SCI.SciType.CanSetText ( string text )
    => ownerObject != null && ( ( Elrevia.SCI.SciObject ) ownerObject ) . ReadOnly && false ;

    void Elrevia.SCI.SciType.SetText ( string text )
    {
    }

    bool Elrevia.SCI.SciType.isVoid( ) => false;

    bool Elrevia.SCI.SciType.isArray( ) => false;

    bool Elrevia.SCI.SciType.isNull ( ) => isNullType ;

   Elrevia . SCI . SciElement Elrevia . SCI . SciReference . ReferencedElement {
            // Setting the element is ignored, so setReferencedElement has no effect.
            get =>( wrappedType == null ) ? element : ((Elrevia.SCI.SciReference)wrappedType).ReferencedElement ;

            set
            {
            }
        }

    bool Elrevia.SCI.SciReference.CanSetReferencedElement ( Elrevia.SCI.SciElement element )
    => false ;

       /// <summary>
       /// The sources are tried in order: the callback, then "" when there is no owner, then the
       /// wrapped type's reference text, and finally the owner's text.
       /// </summary>
       string Elrevia.SCI.SciReference.ReferenceText {
       get {
        if (referenceTextProvider != null)
                return referenceTextProvider.Invoke();

        if (ownerObject == null)
                return "";
        if ( wrappedType != null) return ((Elrevia.SCI.SciReference)wrappedType).ReferenceText;
        else return ownerObject.GetText();

        }
        // Assignments are discarded, so setReferenceText leaves the text as computed above.
        set
        {
        }
    }

   bool Elrevia . SCI . SciReference . CanSetReferenceText (string text )
   => false ;

   Elrevia . SCI . SciObject Elrevia . SCI . SciReference . Owner { get { return ownerObject ; } }

    /// <summary>
    /// Java-style openapi members begin here. Each one casts to the Elrevia view and casts the
    /// result back, so returned objects must implement both interface families.
    /// </summary>
    bool com.tormera.openapi.sci.SciObject.isReadOnly( )
      => AsObject() . ReadOnly ;

    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject( )
      => (com.tormera.openapi.sci.SciProject) AsObject() . Project ;

    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile( )
      => (com.tormera.openapi.sci.SciFile) AsObject() . ContainingFile ;

    /// <summary>
    /// Reading a key goes through UserData, which creates the store on first access.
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

    /// <summary>
    /// The value is written into the lazily created store, and getUserProperty with the same key
    /// returns it.
    /// </summary>
    void com.tormera.openapi.sci.SciObject.setUserProperty( object key, object value )
      => AsObject() . UserData [ key ] = value ;

    bool com.tormera.openapi.sci.SciObject.canReplace( com.tormera.openapi.sci.SciObject newObject )
      => AsObject() . CanReplace ((Elrevia.SCI.SciObject) newObject ) ;

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy( )
      => (com.tormera.openapi.sci.SciObject) AsObject() . Copy () ;

    bool com.tormera.openapi.sci.SciObject.canCut( )
      => AsObject() . CanCut () ;

    /// <summary>
    /// The Elrevia positions are wrapped in a new JTextPositions on every call.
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

    /// <summary>
    /// Because the Elrevia setter ignores the value, the referenced element stays the same after
    /// this call.
    /// </summary>
    void com.tormera.openapi.sci.SciReference.setReferencedElement( com.tormera.openapi.sci.SciElement element )
    => AsReference() . ReferencedElement = ((Elrevia.SCI.SciElement) element ) ;

   bool com.tormera . openapi . sci . SciReference . canSetReferencedElement ( com.tormera . openapi . sci . SciElement element )
      => AsReference() . CanSetReferencedElement ((Elrevia.SCI.SciElement) element ) ;

   string com.tormera . openapi . sci . SciReference . getReferenceText ()
      => AsReference() . ReferenceText ;

   void com.tormera.openapi.sci.SciReference.setReferenceText( string text )
   => AsReference() . ReferenceText = text ;

   bool com.tormera.openapi.sci.SciReference.canSetReferenceText( string text )
      => AsReference() . CanSetReferenceText ( text ) ;

   com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner( )
      => (com.tormera.openapi.sci.SciObject) AsReference() . Owner ;
}
