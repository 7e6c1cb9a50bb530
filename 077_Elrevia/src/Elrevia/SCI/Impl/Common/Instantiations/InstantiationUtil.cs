/*
 * Helps move between templates and their instantiations. It can tell whether an element has any
 * template parameters and can strip instantiation layers down to the underlying declaration. It
 * can also build a default instantiation in which every template parameter is bound to the
 * language's default type. Enclosing classes are default-instantiated first, recursively, so a
 * nested template or member gets an instantiated parent.
 */
using System;
using Elrevia.SCI.Ext;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    public static class InstantiationUtil {
        /// <summary>
        /// True only for a SciTemplate with at least one parameter; a single MoveNext is enough to
        /// check for a first parameter without counting them all.
        /// </summary>
        public static bool IsRealyTemplate( SciElement el ) {
            SciTemplate t = el as SciTemplate;
            if ( t==null ) {
                return false;
            }

            if ( t.TemplateParameterList.Parameters.GetEnumerator().MoveNext() ) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unwraps repeatedly, so an instantiation of a child instantiation still reduces to the
        /// declaration. It stops at the first element that is neither kind.
        /// </summary>
        public static SciElement GetRealTemplate( SciElement el ) {
            SciElement ret = el;
            while ( true ) {
                if ( ret is SciTemplateInstantiation ) {
                    ret = ((SciTemplateInstantiation) ret).InstantiatedTemplate;
                    continue;
                }

                if ( ret is SciTemplateChildInstantiation ) {
                    ret = (SciElement) ((SciTemplateChildInstantiation) ret).InstantiatedObject;
                    continue;
                }

                break;
            }
            return ret;
        }

        public static SciElement CreateInstantiationChild( SciElement source, SciElement owner ) {
            return ClassInstantiation.CreateInstantiationChild( source, owner );
        }

        /// <summary>
        /// Members and classes give their containing class; any other element gives null.
        /// </summary>
        private static SciClass GetParantClass(SciElement obj) {
            if (obj is SciMember) {
                return ((SciMember) obj).ContainingClass;
            }else if (obj is SciClass) {
                return ((SciClass) obj).ContainingClass;
            }else {
                return null;
            }
        }

        /// <summary>
        /// An element that is not template-capable, or is already an instantiation, is returned
        /// unchanged. Otherwise the containing class is instantiated first. For example, a
        /// non-generic method M in generic class C becomes an instantiation child of C instantiated
        /// with default arguments.
        /// </summary>
        public static SciElement CreateDefaultInstantiation( SciElement p, SciProject sciProject ) {
            if ( !(p is SciTemplateEx)  || p is SciTemplateInstantiation) {
                return p;
            }
            
            SciClass parClazz=GetParantClass( p );
            SciElement parInst;

            if (parClazz!=null) {
                parInst=CreateDefaultInstantiation(parClazz, sciProject);
            }else {
                parInst=null;
            }

            // When the parent is an ordinary class, the recursion returns that class unchanged, so
            // both type tests fail and the code below runs.
            if ( parInst is SciTemplateInstantiation || parInst is SciTemplateChildInstantiation ) {

                SciTemplateEx tt=(SciTemplateEx) p;
                int paramCount = AlgUtil.Count(((SciTemplate) tt).TemplateParameterList.Parameters);

                // Without its own parameters the element only needs to be placed under the
                // instantiated parent; with parameters it is instantiated with defaults under that
                // parent.
                if ( paramCount == 0 ) {
                    return CreateInstantiationChild(p, parInst);
                }else {
                    return DoCreateInst(sciProject, parInst, tt, paramCount);
                }
            }

            SciTemplateEx tplt=(SciTemplateEx) p;
            int pCount = AlgUtil.Count( ((SciTemplate) tplt).TemplateParameterList.Parameters );
            // Under a parent that is not instantiated, a template without parameters is returned
            // as is.
            if ( pCount==0 ) {
                return p;
            }

            return DoCreateInst(sciProject, parInst, tplt, pCount);
        }

        /// <summary>
        /// Builds c copies of the language's default type; for example, c = 2 gives [D, D], which
        /// are passed to the template's getInstantiation under the given parent.
        /// </summary>
        static private SciElement DoCreateInst(SciProject sciProject, SciElement parantInst, SciTemplateEx t, int c) {
            SciType defaulttype = sciProject.GetLanguageHelper().GetDefaultType(sciProject);

            System.Collections.Generic.List<SciType> pars=new System.Collections.Generic.List<SciType>();
            for ( int i=0; i<c; i++ ) {
                pars.Add( defaulttype );
            }
            return t.getInstantiation( parantInst, pars );
        }
    }
}
