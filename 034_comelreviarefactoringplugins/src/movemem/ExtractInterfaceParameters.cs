/*
 * Parameters for Extract Interface: the constructor forces every member abstract, and
 * getShowAbstract returns false, so that choice is never offered.
 */
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.movemem {
	public class ExtractInterfaceParameters : ExtractParameters {
		public ExtractInterfaceParameters(SciClass[] classes, System.String[] signatures, bool defaultSelection)
			: base(classes, signatures, defaultSelection) {
			for (int i = 0; i < getMembersCount(); i++)
				getMemberInfo(i).setAbstract(true);
		}
		
		public override bool getShowAbstract() {
			return false;
		}
	}
}
