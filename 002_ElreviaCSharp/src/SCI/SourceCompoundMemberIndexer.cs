/*
 * Represents a C# indexer as a compound member that also acts as a function, so it offers a
 * parameter list and a signature like a method does. Its name cannot be changed, and both its
 * signature and its unique name take the form of the name followed by the parameters in square
 * brackets. The parameter list is built lazily from the indexer node and discarded on each Update,
 * so the next read rebuilds it from the new node.
 */
using System;
using Elrevia.SCI;
using System.Text;

namespace Elrevia.CSharp.SCI{	
	internal class SourceCompoundMemberIndexer:SourceCompoundMember,SciFunction{
		private const string PARAMETERS_START="[";		
		private const string PARAMETERS_END="]";

		/// <summary>
		/// Cached value; null until first read and again after every Update.
		/// </summary>
		private SourceParameterList parameterList;

		internal SourceCompoundMemberIndexer(SourceProject project,SciScope scope,IndexerNode node,SourceClass type):base(project,scope,node,type){
		}

		internal override void Update(object data, System.Collections.IList updates, bool recursive) {
			base.Update(data, updates, recursive);
			// Cleared after the base update so the next read builds the list from the updated
			// node.
			parameterList=null;
		}

		internal override SciElementKind Kind{
			get{
				return SciElementKind.Indexer;
			}
		}
	
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
			base.VisitReferences(visitor, referencedElement);

			SciFunction func=this;
			// Parameters are visited after the compound member's own references.
			foreach (SciParameter param in func.ParameterList.Parameters){
				param.VisitReferences(visitor,referencedElement);
			}
		}

		private string getSignatureName(){
			return Name;
		}

		public override string Signature{	
			get{
				StringBuilder sb=new StringBuilder();
				sb.Append(getSignatureName());
				sb.Append(PARAMETERS_START);
				sb.Append(ParameterList.Signature);
				sb.Append(PARAMETERS_END);
				return sb.ToString();
			}
		}

		protected override string GetUniqueName() {
			// Uses the static GetUniqueName on the raw parameter node rather than the cached list,
			// so MakeUniqueName can also produce a name for a parameter list other than the
			// current one.
			string s=MakeUniqueName((((IndexerNode)Node).parms));
			return s;
		}

		internal override String MakeUniqueName(FormalParamList newFormalParamList) {
			StringBuilder sb=new StringBuilder();
			sb.Append(getSignatureName());
			sb.Append(PARAMETERS_START);
			sb.Append(SourceParameterList.GetUniqueName(newFormalParamList));
			sb.Append(PARAMETERS_END);
			return sb.ToString();
		}

		private SourceParameterList ParameterList {
			get{
				if (parameterList==null){
					parameterList=new SourceParameterList(project, scope, ((IndexerNode)Node).parms, this);
				}
				return parameterList;
			}
		}

		/// <summary>
		/// ReturnType and CanSetReturnType go through this view to reach the compound member's Type
		/// and CanSetType.
		/// </summary>
		private SciCompoundMember AsSciCompoundMember {
			get{
				return this;
			}
		}

		public override bool CanSetName(string newName) {
			// Indexers cannot be renamed.
			return false;
		}

		public bool StateCorrect {
			get {
				return false;
			}
		}
		public SciType ReturnType {
			get {
				return AsSciCompoundMember.Type;
			}
			set {
				AsSciCompoundMember.Type=value;
			}
		}

		SciParameterList SciFunction.ParameterList {
			get {
				return ParameterList;
			}
		}

		public bool CanSetReturnType(SciType value) {
			return AsSciCompoundMember.CanSetType(value);
		}
		/// <summary>
		/// Indexers offer no body here: the getter returns null, the setter ignores its value, and
		/// CanSetBody answers false.
		/// </summary>
		public SciCodeBlock Body {
			get {
				return null;
			}
			set {}
		}
		public bool CanSetBody(SciCodeBlock block) {
			return false;
		}
	}
}
