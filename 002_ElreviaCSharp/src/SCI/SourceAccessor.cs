// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language


using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	partial class SourceAccessor : SourceElement, SciAccessor
	{
		/// <summary>
		/// The kind is passed in by whoever builds the accessor rather than fixed by this class, so
		/// this one type serves each accessor kind.
		/// </summary>
		SciElementKind kind;
		SourceCompoundMember member;

		internal SourceAccessor(
			SourceProject project,
			SciScope scope,
			Node node,
			SourceCompoundMember member,
			SciElementKind kind)
			: base(project, scope, node)
		{
			this.member = member;
			this.kind = kind;
		}

		internal override SciElementKind Kind {
			get {
				return this.kind;
			}
		}

		#region Interface Implementation

		SciCompoundMember SciAccessor.ContainingMember {
			get {
				return this.member;
			}
		}

		/// <summary>
		/// Bodies are not exposed here: the getter yields null, assignments are ignored and
		/// CanSetBody always refuses.
		/// </summary>
		SciCodeBlock SciRoutine.Body
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciRoutine.CanSetBody(SciCodeBlock value)
		{
			return false;
		}

		#region Get/Set Accessors -- no parameters

		/// <summary>
		/// Always null, so no accessor built by this class reports a parameter.
		/// </summary>
		SciParameter SciAccessor.Parameter {
			get {
				return null;
			}	
		}

		#endregion Get/Set Accessors -- no parameters

		#endregion Interface Implementation
	}
}
