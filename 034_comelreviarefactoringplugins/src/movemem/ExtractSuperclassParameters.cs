/*
 * Parameters for Extract Superclass: with more than one source class every member is marked
 * abstract, and the abstract option is shown only when the first class is not an interface.
 */
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.movemem {
	public class ExtractSuperclassParameters : ExtractParameters {
		public ExtractSuperclassParameters(SciClass[] classes, System.String[] signatures, bool defaultSelection)
			: base(classes, signatures, defaultSelection) {
			if (classes.Length > 1) {
				for (int i = 0; i < getMembersCount(); i++)
					getMemberInfo(i).setAbstract(true);
			}
		}
		
		public override bool getShowAbstract() {
			bool showFinal = true;
			return showFinal & !SciTools.isInterface(getClasses()[0]);
		}
	}
}
