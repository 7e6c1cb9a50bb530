using System;
using System.Text;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.resolver;
using Elrevia.SCI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// Chooses, creates and re-checks the DelphiType subclass that matches a parsed type node, and
	/// adds forward declarations when type text is set.
	/// </summary>
	internal class TypeBuilder {
		
		private enum TypeKind {
			Reference,
			Wrong,
			StringReference,
			Compound,
			Array,
			Pointer,
			InlineEnum,
			InlineRecord,
			InlineDelegate,
			Variant,
			RangeReference,
			Void,
		}
		
		/// <summary>
		/// Maps a type node to a TypeKind. Null means no type at all (Void), and any node kind not
		/// listed here falls through to Wrong.
		/// </summary>
		private static TypeKind GetTypeKind( Node n ) {
			if ( null == n ) {
				return TypeKind.Void;
			}
			
			if ( n.kind == Node.Kind.Type ) {
				return TypeKind.Wrong;
			}
			
			// Constant-expression wrappers are peeled off recursively, so a wrapped name
			// classifies the same as the bare name.
			if ( n.kind == Node.Kind.ConstExpr ) {
				return GetTypeKind( ((ConstExprNode)n).node );
			}
			string typename;
			switch( n.kind ) {
				case Node.Kind.Dot:
				case Node.Kind.Unresolved:
						{
							// For a qualified name only the rightmost part is checked, so any
							// qualifier ending in Variant or Text is treated as the built-in type.
							if ( n.kind == Node.Kind.Dot )
								n = ((BinaryOp)n).right;
							typename = Node.NameOf( n ).ToLower();
							if ( 0 == String.Compare( typename,"variant",true ) )
								return TypeKind.Variant;
							// Text is classified as Compound, not Reference, so it gets a
							// DelphiCompoundType.
							if ( 0 == String.Compare( typename, "text",true ) )
								return TypeKind.Compound;
							return TypeKind.Reference;
						}
					case Node.Kind.Type:
						{
							TypeRef tr = (TypeRef)n;
							return TypeKind.Reference;
						}
					case Node.Kind.Record:
						{
							return TypeKind.Compound;
						}
					case Node.Kind.Class:
						{
							return TypeKind.Compound;
						}
					case Node.Kind.Array:
						{
							ArrayNode arrayNode = (ArrayNode)n;
							// A string with a length dimension is parsed as an array node but is
							// classified as a string reference, not as an array.
							return arrayNode.arrayNodeType == ArrayNodeType.String ? TypeKind.StringReference : TypeKind.Array;
						}
					case Node.Kind.FileType:
						{
							return TypeKind.Array;
						}
					case Node.Kind.PointerType:
						{
							return TypeKind.Pointer;
						}
					case Node.Kind.SubRange:
						{
							return TypeKind.RangeReference;
						}
					case Node.Kind.Enum:
						{
							return TypeKind.InlineEnum;
						}
#if SCI_OTHER_VERSION_NAMES
					case Node.Kind.Record:
#endif
						{
							return TypeKind.InlineRecord;
						}
					case Node.Kind.Delegate:
						{
							return TypeKind.InlineDelegate;
						}
					default:
						{
							break;
						}

			}
			return TypeKind.Wrong;
		}
		
		/// <summary>
		/// Must stay in step with NewType: AdjustType keeps a cached type only when the class that
		/// NewType would build for this kind matches it.
		/// </summary>
		private static bool hasTypeKind( DelphiType t,TypeKind k ) {
			switch( k ) {
				case TypeKind.Array:
					return t is DelphiArrayType;
				case TypeKind.Compound:
					return t is DelphiCompoundType;
				case TypeKind.InlineEnum:
					return t is DelphiInlineEnumType;
				case TypeKind.InlineRecord:
					return t is DelphiInlineRecordType;
				case TypeKind.Pointer:
					return t is DelphiPointerType;
				case TypeKind.RangeReference:
					return t is DelphiRangeType;
				case TypeKind.StringReference:
					return t is DelphiStringReferenceType;
				// NewType builds DelphiReferenceTypeOnNode for Reference. The cached object passes
				// this test only if that class derives from DelphiReferenceType; otherwise
				// AdjustType drops and rebuilds it.
				case TypeKind.Reference:
					return t is DelphiReferenceType;
				case TypeKind.Variant:
					return t is DelphiVariantType;
				case TypeKind.Wrong:
					return t is DelphiWrongType;
				case TypeKind.Void:
					return t is DelphiVoidType;
				case TypeKind.InlineDelegate:
					return t is DelphiInlineDelegateType;
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Reads the owner's current node through a file updater and builds the type from that
		/// node's type part.
		/// </summary>
		internal static DelphiType NewType( SourceObjectBase owner ) {
			using(IFileUpdater iuFileUpdater = owner.file.GetUpdater())
			{
				Node nLocalRoot = NewParserHelper.Convert( iuFileUpdater.Get( owner ) );
				Node nType = NewNodeHelper.GetTypeNode( nLocalRoot );
				return NewType( owner.file,owner,nType );
			}
		}
		
		/// <summary>
		/// Returns the shortest trailing part of the qualified name that still resolves to the same
		/// element in the scope. For A.B.C it tries C, then B.C, then A.B.C. A predefined alias is
		/// returned at once.
		/// </summary>
		internal static string GetTypeString( SciElement type, SciScope scope, Helper h ) {
			string qn = type.QualifiedName;
			var def = h.LanguageType.QNToPredefinedAlias( qn );
			int i = def.Length;
			if ( qn != def  ) return def;
			do {
				// Searches backward from just before the last dot found, so each pass adds one
				// more qualifier. When no dot is left, i becomes -1 and the whole name is used.
				i = def.LastIndexOf( '.',i-1,i );
				var name = i >= 0 ? def.Substring( i + 1 ) : def;
				var t = Resolver.ResolveType( name,scope );
				// A short name that is a keyword is skipped even if it resolves, because writing
				// it bare would not parse as a type name.
				if ( t == type && !DelphiLanguage.IsKW( name ) )
					return name;
			} while( i > 0 );
			return def;
		}
		
		private static SciObject RealOwner( SciType type ) {
			while( type.Owner is SciType )
				type = (SciType)type.Owner;
			return type;
		}

		/// <summary>
		/// If the text is a valid qualified identifier that resolves, a forward declaration is
		/// added for classes and type definitions, and the text is replaced by its shortest
		/// resolvable form. Otherwise the text is returned unchanged.
		/// </summary>
		internal static string InsertForwardsAndGetSimplifiedTypename( string text, SciObject type ) {
			SciElement scopeShifted = null;
			SciObject type2 = type;
			if ( NewParserHelper.IsValidQualifiedId( text ) ) {
				scopeShifted = Resolver.ResolveType( text, type.ContainingScope );
				
				if (scopeShifted == null)
					scopeShifted = type.Project.FindKnownClass (text);
				
				if ( scopeShifted != null  ) {				
					if ( scopeShifted is SciClass || scopeShifted is SciTypeDef ) {						
						if ( type2 != null )
							ForwardHelper.EnsureForward( type2,scopeShifted );
					}
					string typestr = GetTypeString( scopeShifted,type.ContainingScope,((SourceProject)type.Project).Helper );
					// The comparison ignores case, so a result that differs from the input only in
					// letter case leaves the caller's text as it was.
					if ( 0 != string.Compare( typestr,text,true) ) {
						text = typestr;
					}
				}
			}
			return text;
		}
		
		/// <summary>
		/// Parses a parameter list and adds forward declarations for each parameter's type. The
		/// simplified names are discarded; only the side effect is wanted.
		/// </summary>
		internal static void InsertForwardsForParameters( SourceElement owner, string parms ) {
			var list = ((SourceObjectBase)owner).file.project.Helper.ParseParameterListText( parms );
			foreach( Elrevia.SCI.Impl.Common.INode i in list ) {
				Node n = NewParserHelper.Convert( i );
				Node nType = NewNodeHelper.GetTypeNode( n );
				if ( null != nType ) {
					var holder = new VirtualTypeHolder( ((SourceObjectBase)owner).file,owner,nType );
					SourceAbstractType dt = new SourceAbstractType( ((SourceObjectBase)owner).file,owner );
					dt.AdjustNode( NewParserHelper.Convert( nType ) );
					string old = ((SciReference)dt).ReferenceText;
					if ( old != null )
						InsertForwardsAndGetSimplifiedTypename( old,owner );
					
				}				
			}			
		}
		
		/// <summary>
		/// Returns null only if GetTypeKind yields a kind that has no case here.
		/// </summary>
		internal static DelphiType NewType( SourceFile file, SourceObjectBase owner, Node n ) {
			switch( GetTypeKind( n ) ) {
				case TypeKind.Void: return new DelphiVoidType( file,owner );
				case TypeKind.Array: return new DelphiArrayType( file,owner );
				case TypeKind.Compound: return new DelphiCompoundType( file,owner );
				case TypeKind.InlineEnum: return new DelphiInlineEnumType( file,owner );
				case TypeKind.InlineRecord: return new DelphiInlineRecordType( file,owner );
				case TypeKind.InlineDelegate: return new DelphiInlineDelegateType( file,owner );
				case TypeKind.Pointer: return new DelphiPointerType( file,owner );
				case TypeKind.RangeReference: return new DelphiRangeType( file,owner );
				case TypeKind.Reference: return new DelphiReferenceTypeOnNode( file,owner,n );
				case TypeKind.StringReference: return new DelphiStringReferenceType( file,owner );
				case TypeKind.Variant: return new DelphiVariantType( file,owner );
				case TypeKind.Wrong: return new DelphiWrongType( file,owner );
			}
			return null;
		}
		
		/// <summary>
		/// Re-checks a cached type against the reparsed owner node. If the node kind still fits,
		/// the cache is updated in place, including any base chain and inline class or delegate.
		/// Otherwise the type is marked deleted and the reference is set to null.
		/// </summary>
		internal static void AdjustType( ref DelphiType cashed_type,INode iowner_node ) {
			Node owner_node = NewParserHelper.Convert( iowner_node );
			// A nested type takes its node from the enclosing type's base node; a top-level type
			// takes it from the declaration's type node.
			Node n = cashed_type.Owner is DelphiType ? ((DelphiType)cashed_type.Owner).GetBaseNode( owner_node ) : NewNodeHelper.GetTypeNode( owner_node );
			while ( null != n && n.kind == Node.Kind.ConstExpr )
				n = ((ConstExprNode)n).node;
			
			if ( null != n ) {
				TypeKind t = GetTypeKind( n );
				if ( hasTypeKind( cashed_type,t ) ) {
					// A type node whose name changed but whose kind did not keeps the same object,
					// so the stored name must be refreshed here.
					if ( t == TypeKind.Reference )
						((DelphiReferenceType)(cashed_type)).typeName = Node.NameOf( n );
					INode nn = NewParserHelper.Convert( n );
					if ( null != cashed_type.cashed_base )
						AdjustType( ref cashed_type.cashed_base,nn );
					// check if loosing refered class
					if ( cashed_type is DelphiInlineReferenceType && ((DelphiInlineReferenceType)cashed_type).cashed_class != null ) {
						SciElement cl = ((DelphiInlineReferenceType)cashed_type).cashed_class;
						if ( cl is SourceClass ) {
							new SourceUpdater().update( cashed_type.file );
						} else if ( cl is SourceDelegate ) {
							((SourceDelegate)cl).AdjustNode( nn );
						}
					}
					return;
				}
			}
			MarkTypeDeleted( cashed_type );
			cashed_type = null;
		}
		
		/// <summary>
		/// Walks to the innermost cached base, so only an inline class or delegate held there is
		/// marked deleted.
		/// </summary>
		internal static void MarkTypeDeleted( DelphiType type ) {
			while ( null != type.cashed_base )
				type = type.cashed_base;
			// check if loosing refered class
			if ( type is DelphiInlineReferenceType && ((DelphiInlineReferenceType)type).cashed_class != null ) {
				SciElement cl = ((DelphiInlineReferenceType)type).cashed_class;
				if ( cl is SourceElement ) {
					((SourceElement)cl).MarkDeleted();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Lets a type be built for a parameter type node that is not attached to a real declaration,
	/// while still reporting the node's text span.
	/// </summary>
	internal class VirtualTypeHolder : SourceLightObject, ICanResolveNode {
		
		internal class SpecTypeNode : Node {
			internal readonly Node n;
			
			internal SpecTypeNode( Node n )
				: base( Elrevia.Delphi.Node.Kind.Unknown ) {
				this.n = n;
			}
			
		}
		internal Node node;
		
		internal VirtualTypeHolder( SourceFile file,SourceObjectBase owner, Node typenode )
			: base(file,owner ) {
			node = typenode;
		}
		
		internal SourceObjectBase RealOwner {
			get {
				return Owner;
			}
		}
		
		public INode Node {
			get {
				return NewParserHelper.Convert( new SpecTypeNode( node ) );
			}
		}
		
		#region implemented abstract members of SourceObjectBase
		public override SciTextPositions GetPositions()
		{
			return new SciTextPositions( node.startLoc,node.endLoc );
		}
		#endregion
		
	}
}
