/*
 * Models the type part of Delphi declarations as SCI type objects and exposes them through both
 * SCI interface families. A DelphiType finds its parse node in one of two ways: a nested type asks
 * its owning DelphiType for a base node, and a top-level type reparses its owning declaration.
 * Each type lazily builds its base type through TypeBuilder.NewType, caches it, and passes
 * reference queries down that chain. Edits go through SetText, which rewrites the node's text span
 * inside a file updater and then lets the real owner adjust. The subclasses cover a missing type,
 * a name kept as text, a name bound to a parse node, and a type fixed to a known element.
 */
using System;
using System.Text;

using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.resolver;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{

	internal abstract class DelphiType : SourceAbstractType, SciType, SciReference, SciObject, com.elrevia.tg.sci.SciType, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Built on the first BaseType read. It stays null while GetBaseNode yields no node, so in
		/// that case the lookup repeats on every read. TypeBuilder.AdjustType refreshes or drops it
		/// in place after a reparse.
		/// </summary>
		internal DelphiType cashed_base;

		public abstract SciTypeKind Kind {
			get;
		}
		public abstract String GetQualifiedText( String replace_element );
		internal abstract Node GetBaseNode( Node from );
		/// <summary>
		/// A nested type asks its owner type for the base node under the owner's own node.
		/// Otherwise the owner declaration is reparsed through a file updater and its type node is
		/// taken. The result is null when there is no owner or no node is found.
		/// </summary>
		internal Node RawType {
			get {
				if ( null == Owner ) return null;
				if ( Owner is DelphiType )
					return ((DelphiType)Owner).GetBaseNode( ((DelphiType)Owner).Type );
				else using( IFileUpdater iu = file.GetUpdater() ) {
						Node n = NewParserHelper.Convert( iu.Get( (SciObject)Owner ) );
						return null != n ? NewNodeHelper.GetTypeNode( n ) : null;
					}
			}
		}

		/// <summary>
		/// ConstExpr wrappers are peeled off one by one, so callers get the node inside them; a
		/// ConstExpr around a name node yields the name node.
		/// </summary>
		internal Node Type {
			get {
				Node type = RawType;
				while ( type != null && type.kind == Node.Kind.ConstExpr )
					type = ((ConstExprNode)type).node;
				return type;
			}
		}

		public DelphiType( SourceFile file,SourceObjectBase owner )
			: base( file,owner ) {
		}

		public virtual bool isNull() {
			return false;
		}

		public virtual bool isVoid() {
			return false;
		}

		public virtual bool isArray() {
			return false;
		}

		public virtual int ArrayRank {
			get {return 0;}
		}
		
		public virtual string GetCanonicalText()
		{
			return String.Empty;
		}
		
		/// <summary>
		/// The type built here is owned by this object, so its RawType comes from this type's
		/// GetBaseNode. Leaf kinds return null there and have no base.
		/// </summary>
		public SciType BaseType {
			get {
				if ( null == cashed_base ) {
					Node n = GetBaseNode( Type );
					if ( null != n )
						cashed_base = TypeBuilder.NewType( file,this,n );
				}
				return cashed_base;
			}
		}

		void SciType.SetText( string text ) {
			SetText( text,false );
		}

		/// <summary>
		/// An empty text on an owner that can switch between procedure and function turns it into a
		/// procedure and returns without any text edit.
		/// </summary>
		public virtual void SetText( string text,bool sciChange ) {
			SourceObject realOwner = RealOwner;
			if ( realOwner != null && realOwner is IProcFuncTransformable && 0 == text.Length ) {
				((IProcFuncTransformable)realOwner).TransformToProcedure();
				return;
			}
			// Runs before the updater is opened. It may add forward declarations and shortens the
			// name to its briefest form that still resolves in scope.
			string typeName = TypeBuilder.InsertForwardsAndGetSimplifiedTypename( text,this );
			object assocTypes = null;
			IHasAssociatedTypes ihat = realOwner != null ? realOwner as IHasAssociatedTypes : null;
			using( IFileUpdater iu = file.GetUpdater() )
			{
				// Associated types are captured before the edit so that AdjustTypeText can bring
				// them in line with the new text afterwards.
				if ( null != ihat )
					assocTypes = ihat.BeforeTypeChange();
				Node tn = Type;
				string oldText = iu.FileText.Substring( tn.startLoc,tn.endLoc-tn.startLoc ).Trim();
				// A change coming from the SCI side (sciChange true) skips the rewrite when the
				// new name differs from the old one only in letter case. A direct edit always
				// rewrites.
				if ( !sciChange || 0 != string.Compare( oldText,typeName,true ) ) {
					iu.Replace( tn.startLoc,tn.endLoc,typeName );
					if ( null != realOwner && realOwner is SourceElement )
						iu.AddToAdjustList( realOwner );
				}
			}
			// FixChanged and AdjustTypeText run after the updater's using block has ended.
			if ( null != realOwner && realOwner is SourceElement )
				((SourceElement)realOwner).FixChanged();
			if ( null != ihat )
				ihat.AdjustTypeText( assocTypes,text );
		}

		/// <summary>
		/// Skips any chain of enclosing DelphiType owners to reach the declaration, and unwraps a
		/// VirtualTypeHolder to the object it stands for. The result is null if that owner is not a
		/// SourceObject.
		/// </summary>
		public SourceObject RealOwner {
			get {
				SourceObjectBase oo = Owner;
				while ( oo != null && oo is DelphiType ) {
					oo = ((DelphiType)oo).Owner;
				}
				if ( oo is VirtualTypeHolder )
					return ((VirtualTypeHolder)oo).RealOwner as SourceObject;
				return oo as SourceObject;
			}
		}

		/// <summary>
		/// The checks run in order. Empty text for a procedure or function owner is accepted.
		/// Otherwise the text must pass the project's validation, a void type under a field is
		/// rejected, and any other type needs a located node to edit.
		/// </summary>
		public bool CanSetText( string text ) {
			SourceObject obj = RealOwner;
			if ( obj != null && obj is IProcFuncTransformable && 0 == text.Length )
				return true;
			if ( !file.project.Helper.Validation.IsValidTypeText( text ) )
				return false;
			if ( this is DelphiVoidType && obj is DelphiField )
				return false;
			return ( ( null != Type ) || ( this is DelphiVoidType ) );
		}

		/// <summary>
		/// Reference operations are passed to the base type, so in a chain the innermost base
		/// answers. With no base, the getters return null and the setters do nothing.
		/// </summary>
		public virtual SciElement ReferencedElement {
			get {
				return BaseType == null ? null : BaseType.ReferencedElement;
			}
			set {
				if ( BaseType != null )
					BaseType.ReferencedElement = value;
			}
		}

		public virtual bool CanSetReferencedElement( SciElement element ) {
			return BaseType != null && BaseType.CanSetReferencedElement( element );
		}

		public virtual string ReferenceText {
			get {
				return BaseType == null ? null : BaseType.ReferenceText;
			}
			set {
				if ( BaseType != null )
					BaseType.ReferenceText = value;
			}
		}

		public virtual bool CanSetReferenceText( string text ) {
			return BaseType != null && BaseType.CanSetReferenceText( text );
		}

		/// <summary>
		/// A type without a node reports the empty span (0,0).
		/// </summary>
		public override SciTextPositions GetPositions() {
			Node tt = Type;
			if ( null != tt ) {
				return new SciTextPositions( tt.startLoc,tt.endLoc );		
			}
			return new SciTextPositions( 0,0 );
		}
		
		/// <summary>
		/// Casting to this class's own SciType interface lets the explicit com.elrevia.tg.sci
		/// members below reuse its implementations. This includes the explicit SetText(string),
		/// which passes sciChange as false.
		/// </summary>
		private SciType AsSciType {
			get { return this; }
		}
		
		String com.elrevia.tg.sci.SciType.getCanonicalText()
		{
			return AsSciType.GetCanonicalText();
		}

		void com.elrevia.tg.sci.SciType.setText(String text)
		{
			AsSciType.SetText(text);
		}

		bool com.elrevia.tg.sci.SciType.canSetText(String text)
		{
			return AsSciType.CanSetText(text);
		}

		bool com.elrevia.tg.sci.SciType.isVoid()
		{
			return AsSciType.isVoid();
		}

		bool com.elrevia.tg.sci.SciType.isArray()
		{
			return AsSciType.isArray();
		}
		
		bool com.elrevia.tg.sci.SciType.isNull()
		{
			return AsSciType.isNull();
		}
		
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
		}
		
		int com.elrevia.tg.sci.SciType.getTypeKind()
		{
			return (int) AsSciType.Kind;
		}
		
		int com.elrevia.tg.sci.SciType.getArrayRank()
		{
			return AsSciType.ArrayRank;
		}
		
		
		
		private SciReference AsSciReference {
			get { return this; }
		}
		
		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			AsSciReference.ReferencedElement = (SciElement)element;
		}


		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return AsSciReference.CanSetReferencedElement((SciElement)element);
		}

		String com.elrevia.tg.sci.SciReference.getReferenceText()
		{
			return AsSciReference.ReferenceText;
		}

		void com.elrevia.tg.sci.SciReference.setReferenceText(String text)
		{
			AsSciReference.ReferenceText = text;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(String text)
		{
			return AsSciReference.CanSetReferenceText(text);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
		}

		/// <summary>
		/// Equality compares the peeled type nodes, not the owners. A type with no node equals
		/// nothing, not even itself.
		/// </summary>
		public override bool Equals( object obj ) {
			Elrevia.Delphi.Node n1 = this.Type;
			Elrevia.Delphi.Node n2 = ((DelphiType)obj).Type;
			return n1 != null && n2 != null && n1.Equals( n2 );
		}	

		/// <summary>
		/// A missing node hashes to -1; such objects never compare equal anyway.
		/// </summary>
		public override int GetHashCode() {
			Elrevia.Delphi.Node n1 = this.Type;
			if ( n1 == null ) return -1;
			return n1.GetHashCode();
		}
		
		/// <summary>
		/// Follows the base chain down and reports only the innermost type to the visitor.
		/// visitDeep is passed along unchanged.
		/// </summary>
		public override void VisitReferences(SciReferenceVisitor visitor, bool visitDeep)
		{
			DelphiType innerType = (DelphiType)BaseType;
			if ( innerType == null ) {
				visitor(this);
				return;
			}
			innerType.VisitReferences(visitor,visitDeep);
		}

		/// <summary>
		/// Types here carry no const or volatile qualifier, so both flags are false.
		/// </summary>
		bool com.elrevia.tg.sci.SciType.isConst()
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciType.isVolatile()
		{
			return false;
		}
	}

	/// <summary>
	/// Stands for an absent type. It has no node and no base, so the inherited reference getters
	/// return null. Setting non-blank text turns the owner into a function.
	/// </summary>
	internal class DelphiVoidType : DelphiType
	{
		public DelphiVoidType( SourceFile file,SourceObjectBase owner ) : base(file,owner ) {
		}

		public override SciTypeKind Kind { get { return SciTypeKind.Compound; } }
		public override bool isVoid() {
			return true;
		}
		
		public override string GetCanonicalText()
		{
			return String.Empty;
		}

		public override string GetQualifiedText( String replace_element ) {
			return String.Empty;
		}

		internal override Node GetBaseNode( Node n ) {
			return null;
		}

		public override String GetText() {
			return String.Empty;
		}
		
		public override void VisitReferences(SciReferenceVisitor visitor, bool visitDeep)
		{
		}

		public override void SetText( string text,bool sciChange ) {
			// Null or blank text leaves the owner unchanged.
			if ( text == null || text.Trim().Length == 0 ) return;
			SourceObject realOwner = RealOwner;
			SciElement scopeShifted = null;
			// Lookup tries the scope resolver first and the project's class search second. A found
			// class gets a forward declaration, and any found element is rewritten to its shortest
			// resolvable form. Text that does not resolve is passed on as written.
			if ( NewParserHelper.IsValidQualifiedId( text ) ) {
				scopeShifted = Resolver.ResolveType( text,ContainingScope );
				
				if (scopeShifted == null)
					scopeShifted = ((SciObject)this).Project.FindClass (text,true);
				
				if ( scopeShifted != null  ) {
					if (scopeShifted is SciClass && realOwner != null)
						ForwardHelper.EnsureForward(realOwner,(SciClass)scopeShifted);
					text = TypeBuilder.GetTypeString( scopeShifted,ContainingScope,file.project.Helper );
				}
			}
			((IProcFuncTransformable)Owner).TransformToFunction( text );
		}

		/// <summary>
		/// Routes through SetText with the element's qualified name, after ensuring the forward
		/// declaration for a class.
		/// </summary>
		public override SciElement ReferencedElement {
			set {
				if ( value is SciClass && RealOwner != null )
					ForwardHelper.EnsureForward( RealOwner,(SciClass)value );
				SetText( value.QualifiedName,true );
			}
		}

		public override string ReferenceText {
			set {
				SetText( value,true );
			}
		}

		/// <summary>
		/// Allowed only when the direct owner, not the real owner, can be turned into a function.
		/// </summary>
		public override bool CanSetReferencedElement( SciElement element ) {
			return this.Owner is IProcFuncTransformable;
		}

		public override bool CanSetReferenceText( string text ) {
			return ( this.Owner is IProcFuncTransformable ) && CanSetText( text );
		}
	}

	/// <summary>
	/// A named type kept as plain text. The name is resolved again in the containing scope on every
	/// ReferencedElement read.
	/// </summary>
	internal class DelphiReferenceType : DelphiType
	{
		internal string typeName;
		
		public DelphiReferenceType( SourceFile file,SourceObjectBase owner, string typeName )
			: base(file,owner) {
			this.typeName = typeName;
		}

		public override SciTypeKind Kind { get { return SciTypeKind.Normal; } }

		/// <summary>
		/// An explicit replacement wins. Otherwise the resolved qualified name is used, falling
		/// back to the stored name when resolution fails.
		/// </summary>
		public override String GetQualifiedText( String replace_element ) {
			if ( null != replace_element ) return replace_element;
			SciElement re = ReferencedElement;
			return re == null ? typeName : re.QualifiedName;
		}

		public override string GetCanonicalText()
		{
			SciElement re = ReferencedElement;
			return re == null ? typeName :
				DelphiLanguage.TransformQN2Canonical(re.QualifiedName,re);
		}

		internal override Node GetBaseNode( Node n ) {
			return null;
		}
		
		public override SciElement ReferencedElement {
			get {
				return Resolver.ResolveType( typeName,ContainingScope );
			}
			set {
				if ( value is SciClass && RealOwner != null )
					ForwardHelper.EnsureForward( RealOwner,(SciClass)value );
				// typeName is updated after the source edit, so later resolution uses the new
				// name.
				SetText( value.QualifiedName,true );
				typeName = value.QualifiedName;
			}
		}

		public override bool CanSetReferencedElement( SciElement element ) {
			return true;
		}
		
		public override string ReferenceText {
			get {
				return typeName;
			}
			set {
				SetText( value,true );
				typeName = value;
			}
		}
		
		public override bool CanSetReferenceText( string text ) {
			return CanSetText( text );
		}

	}

	/// <summary>
	/// A named type bound to its parse node. Resolution goes through NewResolver on that node, and
	/// the reference can be read but not set.
	/// </summary>
	internal class DelphiReferenceTypeOnNode : DelphiType
	{
		readonly private Node node;
		
		public DelphiReferenceTypeOnNode( SourceFile file,SourceObjectBase owner, Node n )
			: base(file,owner) {
			node = n;
		}

		/// <summary>
		/// Parametrized only when the node has at least one generic parameter; a null or empty list
		/// gives Normal.
		/// </summary>
		public override SciTypeKind Kind {
			get {
				if ( null != node.GenericParms && 0 != node.GenericParms.Count )
					return SciTypeKind.Parametrized;
				return SciTypeKind.Normal;
			}
		}

		public override String GetQualifiedText( String replace_element ) {
			return null != replace_element ? replace_element : GetCanonicalText();
		}
		
		/// <summary>
		/// When resolution fails, the text is rebuilt from the node. For name N with parameters P1
		/// and P2 the result is N&lt;c1,c2&gt;, where c1 and c2 are those parameters' canonical
		/// texts.
		/// </summary>
		public override string GetCanonicalText()
		{
			SciElement re = ReferencedElement;
			if ( re != null )
				return re.QualifiedName;
			StringBuilder sb = new StringBuilder();
			sb.Append( Node.NameOf( node ) );
			if ( Kind == SciTypeKind.Parametrized ) {
				// first starts false so that no comma comes before the first parameter, and it
				// becomes true after that.
				bool first = false;
				sb.Append( "<" );
				foreach( Node n in node.GenericParms ) {
					if ( first ) sb.Append( ',' );
					else first = true;
					// Each parameter gets a new type object owned by this one; these objects are
					// not cached.
					sb.Append( TypeBuilder.NewType( file,this,n ).GetCanonicalText() );
				}
				sb.Append( ">" );
			}
			return sb.ToString();
		}
		internal override Node GetBaseNode( Node n ) {
			return null;
		}
		
		public override SciElement ReferencedElement {
			get {
				return NewResolver.Resolve( file.project,node,this );
			}
			set {
				// This type is read-only through the reference API.
				throw new NotSupportedException();
			}
		}

		public override bool CanSetReferencedElement( SciElement element ) {
			return false;
		}
		
		public override string ReferenceText {
			get {
				return Node.NameOf( node );
			}
			set {
				throw new NotSupportedException();
			}
		}
		
		public override bool CanSetReferenceText( string text ) {
			return false;
		}

	}

	/// <summary>
	/// A type tied to an element given up front. Its reference and text setters do nothing, and its
	/// ReferenceText is null.
	/// </summary>
	internal class DelphiReferenceToKnownObjectType : DelphiType
	{
		SciElement referenced;
		
		public DelphiReferenceToKnownObjectType( SourceFile file,SourceObjectBase owner,SciElement referenced )
			: base( file,owner ) {
			this.referenced = referenced;
		}

		public override SciTypeKind Kind { get { return SciTypeKind.Normal; } }
		
		
		public override String GetQualifiedText( String replace_element ) {
			if ( null != replace_element ) return replace_element;
			return referenced.QualifiedName;
		}

		public override string GetCanonicalText()
		{
			// Reads referenced directly, so the element passed to the constructor must be non-null
			// for this method and GetQualifiedText.
			return DelphiLanguage.TransformQN2Canonical( referenced.QualifiedName,referenced );
		}
		
		internal override Node GetBaseNode( Node n ) {
			return null;
		}
		
		public override SciElement ReferencedElement {
			get {
				return referenced;
			}
			set {
			}
		}

		public override bool CanSetReferencedElement( SciElement element ) {
			return false;
		}
		
		public override string ReferenceText {
			get {
				return null;
			}
			set {
			}
		}
		
		public override bool CanSetReferenceText( string text ) {
			return false;
		}

		/// <summary>
		/// Text edits are ignored; the type stays bound to its element.
		/// </summary>
		public override void SetText(string text, bool sciChange)
		{
		}

	}
		
}
