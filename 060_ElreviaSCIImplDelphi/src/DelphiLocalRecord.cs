/*
 * Represents a record type declared in a method's local type section, as a DelphiInlineClass built
 * from its node. Its qualified name comes from the nearest enclosing element, reached by walking
 * up through code blocks. Position lookups run at statement level.
 */
using Elrevia.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

#pragma warning disable 618
namespace Elrevia.SCI.Impl.Delphi {
	/// <summary>
	/// the representation of a record type declared locally inside a method body
	/// </summary>
	internal class DelphiLocalRecord: DelphiInlineClass {
		/// <summary>
		/// The base receives a null owner and Owner is set afterwards, so the base constructor and
		/// its member filling run while Owner is null.
		/// </summary>
		internal DelphiLocalRecord ( SciElementKind kind, Elrevia.Delphi.Node varnode, SourceFile file, SourceObjectBase owner) : base ( kind, varnode, file, null) {
			this.Owner = owner;
        }

		/// <summary>
		/// Walks up Owner through code blocks until it reaches an element, then appends this name.
		/// For example, a record R in a body owned by an element named U.M gives U.M.R. If the
		/// chain ends before an element is found, the bare name is returned.
		/// </summary>
		public override string GetQualifiedName()
		{
			SourceObjectBase source = Owner;
			while ( source != null)
			{
				if ( source is SciElement)
				{
					return ( (SciElement)source).QualifiedName + '.' + GetName();
				}
				if ( source is SciCodeBlock)
				{
					source = (SourceObjectBase)( (SciCodeBlock)source).Owner;
				}
				else
				{
					source = null;
				}
			}
			return GetName();
		}

        public virtual SciObject ObjectAtPosition(int offset)
        {
		    return ObjectAtPosition(SciObjectAtPositionLevel.SCI_OBJECT_AT_POS_LEVEL_STATEMENT, offset);
        }
    }
}
