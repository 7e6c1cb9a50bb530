/*
 * Works out how an extracted Java method will receive and return variables, filling the result set
 * from the investigation work set. It picks at most one variable to return, rejects a selection
 * that would need several, then sorts the variables referenced in the selection into parameters
 * and locals declared inside the new method.
 */
using System.Text;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.searcher.selection;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.util.sci.collections;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	public class JavaInvestigator : Investigator
	{

		public JavaInvestigator(
				SciClass cls
				, SciObjectList objects) : base( cls, objects ) {
		}

		public override void fillResultSet( InvestigationWorkSet workSet, InvestigationResultSet resultSet) {
			// analyzing retvars - if there is more than one
			java.util.Set s = new java.util.TreeSet();
			for (int i = 0; i < workSet.referencedAfterSelection.size(); i++) {
				SciVariable var = workSet.referencedAfterSelection.get(i);
				bool wasDeclaredInSelection = workSet.declaredInSelection.contains(var);
				bool wasModifiedInSelection = workSet.alteredInSelection.contains(var);
				if (wasDeclaredInSelection || wasModifiedInSelection) {
					resultSet.declareVar2ret = wasDeclaredInSelection;
					resultSet.var2ret = var;
					s.add(var.getName());
				}
			}
			// For example, names "b" and "a" give the message argument "a, b".
			if (s.size() > 1) {
				StringBuilder buf = new StringBuilder();
				for (java.util.Iterator iter = s.iterator(); iter.hasNext();) {
					if (buf.Length > 0)
						buf.Append(", ");
					buf.Append(iter.next());
				}
				throw new BadSelectionException(I18n
						.getInstance().loadString("ExtractMethod.multipleVarAltered", buf.ToString()));
			}

			// inicialize parameters & variables for declaration
			for (int i = 0; i < workSet.referencedInSelection.size(); i++) {
				// Mode 1 variables are declared inside the new method, unless the selection's own
				// declaration moves with it; every other mode becomes a parameter.
				if ( workSet
						.referenceModes[i] != 1) {
					resultSet.parmPrototypes
							.add(workSet.referencedInSelection.get(i));
				} else if (!workSet.declaredInSelection.contains(workSet.referencedInSelection.get(i))) {
					resultSet.varsToDeclareInside.add(workSet.referencedInSelection
							.get(i));
				}
			}

			// One flag per parameter, each set to false.
			resultSet.parmModifiers = new bool[resultSet.parmPrototypes.size()];

			for (int i = 0; i < resultSet.parmPrototypes.size() ; i++) {
				resultSet.parmModifiers[i] = false;
			}
		}
	}
}
