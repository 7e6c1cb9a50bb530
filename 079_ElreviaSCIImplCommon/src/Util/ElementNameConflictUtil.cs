/*
 * Offers two ways to make an element's signature unique within a container. Rename keeps the
 * parameters and advances the name with NextAutomaticName until IsSafeSignature accepts the name
 * plus an optional template-count suffix plus the bracketed parameter signature, then sets the
 * name. AddParam keeps the name and appends parameters of a given type to the signature until
 * IsSafeSignatureIgnoreName accepts it, then pastes that many new parameters. Callers pass the
 * bracket characters and the name comparator.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common.Util {
    public class ElementNameConflictUtil {
        public static void resolveConflictSignature_Rename(
                    SourceElement element,
                    SourceAbstractParameterList paramList, SciContainer container,
                    char paramListStart, char paramListEnd,
                    NameEqual name_comparator) {
                
                string name = element.GetName();
                // Example: name "Foo" with two template parameters, parameter signature "int" and
                // brackets '(' and ')' yields the candidate "Foo<2>(int)"; with no template
                // parameters the suffix is left out.
                string templateParams = "";
                if (element is SciTemplate) {
                    int nTplParams = AlgUtil.Count(((SciTemplate)element).TemplateParameterList.Parameters);
                    if (nTplParams > 0) {
                        templateParams = "<" + nTplParams + ">";
                    }
                }
                string paramsSig = paramListStart + paramList.GetParametersSignature() + paramListEnd;
                while (!SourceUtil.IsSafeSignature(name, name +
                                                         templateParams +
                                                         paramsSig, container, name_comparator)) {
                    name = SourceUtil.NextAutomaticName(name);
                }
                element.SetName(name, false);
            }

            public static void resolveConflictSignature_AddParam(
                SourceElement element,
                SourceAbstractParameterList paramList, SciContainer container,
                char paramListStart, char paramListEnd, string paramType, 
                NameEqual name_comparator) {
               // A function-like macro is left unchanged.
               if (element.Kind==SciElementKind.Macro &&  ((SciElement)element).SciProperties[SciProperty.MacroFunctionLike]) {
                    return;
                }
                string name = element.GetName();
                string paramsSig = paramList.GetParametersSignature();
                
                // The type name is resolved in the container's scope; when it resolves, its
                // qualified name is used both in the signature checks and for the new parameters'
                // type.
                SciType type = ((SciObject)container).Project.GetGenericFactory().NewType(paramType);
                SciElement typeElement = element.file.Helper.Resolve(type, (SciScope)container, null);
                if (typeElement != null) {
                    paramType = typeElement.QualifiedName;
                }
                
                // Example: signature "int" and type "T" with "f(int)" taken: one pass gives
                // "int,T" and nbParam 1, and the loop stops once "f(int,T)" is accepted. An empty
                // signature gets no leading comma.
                int nbParam=0;
                while (!SourceUtil.IsSafeSignatureIgnoreName(name, name +
                                                         paramListStart +
                                                         paramsSig + paramListEnd, container, name_comparator)) {
                    nbParam++;
                    if (paramsSig.Length != 0) {
                        paramsSig += ",";
                    }
                    paramsSig += paramType;
                }
                // New names continue after the existing count, e.g. two existing parameters and
                // nbParam 2 give param3 and param4.
                int offset = paramList.Count+1;
                SciParameter newParam = element.file.project.GetFactory().NewParameter();
                newParam.Type = ((SciObject)container).Project.GetGenericFactory().NewType(paramType);
                
                for (int i = 0; i < nbParam; i++) {
                    newParam.Name = "param"+(offset+i);
                    ((SciContainer)paramList).Paste(newParam, null, false);
                }
            }
    }
}
