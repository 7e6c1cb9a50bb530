/*
 * Wraps a compiled module node as a UnitClass-kind node that holds the module's global
 * declarations, copying the module's locations and comment.
 */
using System.Collections;

using com.elrevia.tg;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;


namespace Elrevia.SCI.Impl.Delphi {
	internal class UnitClassFakeNode : Elrevia.Delphi.Node {
		private ArrayList cashed;
		internal Elrevia.Delphi.CompiledNode compiled;
		internal string name;

		internal UnitClassFakeNode(Elrevia.Delphi.CompiledNode compiled, string name)
			: base(Elrevia.Delphi.Node.Kind.UnitClass) {
			this.startLoc = compiled.startLoc;
			this.endLoc = compiled.endLoc;
			this.markLoc = compiled.markLoc;
			this.compiled = compiled;
			this.name = name;
			this.comment = compiled.comment;
		}

		/// <summary>
		/// Builds the list once and returns that same list afterwards, so later changes to the
		/// compiled node are not seen. Interface declarations come first; implementation
		/// declarations follow, with the true flag and the interface list passed along.
		/// </summary>
		internal ArrayList GetChilds() {
			if (cashed != null) 
				return cashed;
			cashed = new ArrayList();
			Elrevia.Delphi.NodeList intfList;
			Elrevia.Delphi.NodeList implList;
			NewNodeHelper.GetSectionLists(compiled, out intfList, out implList);
			if(intfList != null)
				NewNodeHelper.CollectGlobalDeclarations(cashed, intfList, false, null);
			if(implList != null)
				NewNodeHelper.CollectGlobalDeclarations(cashed, implList, true, intfList);
			return cashed;
		}
	}
}
