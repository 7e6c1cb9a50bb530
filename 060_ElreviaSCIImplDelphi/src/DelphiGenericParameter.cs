/*
 * A Delphi generic parameter that hands the file and owning source object straight to
 * SourceGenericParameter, and overrides deletion and cloning.
 */
using System;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Delphi
{
	class DelphiGenericParameter : SourceGenericParameter
	{
		internal DelphiGenericParameter(SourceFile file, SourceObject owner)
			: base(file, owner)
		{ }
		protected override void doDelete()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override SourceObject CloneTo(SourceFile file, SourceObject owner)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
