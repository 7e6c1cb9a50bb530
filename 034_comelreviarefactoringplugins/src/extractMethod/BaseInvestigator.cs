/*
 * Sorts the variables around a selected code region into the lists a method extraction needs:
 * variables to declare outside the new method, variables to declare inside it, and parameters.
 * fillResultSet reads the work set's reference lists and writes the result set. Parameters found
 * through later use are added first, so their position gives them a true modifier.
 */
namespace com.elrevia.refactoring.plugins.extractMethod
{
    using com.ms.vjsharp.cor;

    [JavaFlags(32)]
    public class BaseInvestigator : Investigator
    {
        public BaseInvestigator(com.elrevia.tg.sci.SciClass cls, com.elrevia.refactoring.plugins.util.sci.collections.SciObjectList objects) : base(cls, objects)
        {
        }

        [JavaFlags(4), JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/selection/BadSelectionException;")]
        public override void fillResultSet(InvestigationWorkSet workSet, InvestigationResultSet resultSet)
        {
            int i;
            com.elrevia.tg.sci.SciVariable variable;
            var declaredInside = false;
            var alteredInside = false;

            // Only variables used after the selection are checked here: one declared inside is
            // also declared outside, and it becomes a leading parameter if the selection
            // references it or, when declared elsewhere, alters it.
            for (i = 0; i < workSet.referencedAfterSelection.size(); i++)
            {
                variable = workSet.referencedAfterSelection.get(i);
                declaredInside = workSet.declaredInSelection.contains(variable);
                alteredInside = workSet.alteredInSelection.contains(variable);
                if (declaredInside)
                {
                    resultSet.varsToDeclareOutside.add(variable);
                    if (workSet.referencedInSelection.contains(variable))
                    {
                        resultSet.parmPrototypes.add(variable);
                    }
                }
                else if (alteredInside)
                {
                    resultSet.parmPrototypes.add(variable);
                }
            }

            // Every parameter added so far came from use after the selection; this count separates
            // them from those added next.
            int outParmCount = resultSet.parmPrototypes.size();
            for (i = 0; i < workSet.referencedInSelection.size(); i++)
            {
                variable = workSet.referencedInSelection.get(i);
                // referenceModes is read at the same index as referencedInSelection; mode 1 never
                // adds a parameter here, other modes can.
                if (workSet.referenceModes[i] != 1)
                {
                    // The contains checks prevent duplicates, since a variable may already be a
                    // leading parameter.
                    if (!resultSet.parmPrototypes.contains(variable) && !workSet.declaredInSelection.contains(variable))
                    {
                        resultSet.parmPrototypes.add(variable);
                    }
                }
                else if (!resultSet.parmPrototypes.contains(variable) && !workSet.declaredInSelection.contains(variable))
                {
                    resultSet.varsToDeclareInside.add(variable);
                }
            }
            // Example: two parameters from the first loop and one from the second give
            // outParmCount 2 and modifiers true, true, false.
            resultSet.parmModifiers = new bool[resultSet.parmPrototypes.size()];
            for (i = 0; i < resultSet.parmPrototypes.size(); i++)
            {
                resultSet.parmModifiers[i] = i < outParmCount;
            }
        }
    }
}
