/*
 * Presents a method that belongs to a template instantiation. It wraps the original method and
 * returns its return type and parameters rewritten for that instantiation. Its body and throw list
 * are null and most setters throw. Parameter wrappers are created lazily and cached per original
 * parameter in the parameters dictionary; both ParameterList and GetSignature read them through
 * GetParameters, so every path sees the same wrapper objects. A generic method can be instantiated
 * further through getInstantiation, which builds a MethodInstantiation from types, or from
 * elements wrapped in TypeOnRE. The com.elrevia.tg.sci members cast their arguments and forward to
 * the SciFunction, SciTemplate and SciRoutine members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    internal class InstantiationChildMethod : InstantiationChildMember, SciMethod, Elrevia.SCI.Ext.SciTemplateEx, com.elrevia.tg.sci.SciTemplateEx, ParameterContainer, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciRoutine {
        /// <summary>
        /// Lists the template parameters of the wrapped original method. Both the children and the
        /// count are read from the original list on every access, so nothing is cached.
        /// </summary>
        private class TemplateParameterList : AbstractTemplateParameterList {
            private readonly InstantiationChildMethod owner;

            private TemplateParameterList( InstantiationChildMethod owner_ ) {
                owner = owner_;
            }

            protected override System.Collections.IEnumerable RealChildren {
                get {
                    return ((SciTemplate)owner.Element).TemplateParameterList.Parameters;
                }
            }

            public override int Count {
                get {
                    return AlgUtil.Count(((SciTemplate) owner.Element).TemplateParameterList.Parameters);
                }
            }
        }

        internal InstantiationChildMethod(SciElement owner, SciMethod element) : base(owner, element) {}

        private SciMethod Element {
            get {
                return (SciMethod) element;
            }
        }

        #region Instantiations and parameters
        /// <summary>
        /// Hands this child method and the given types straight to MethodInstantiation; the owner
        /// argument is not passed on.
        /// </summary>
        SciTemplateInstantiation Elrevia.SCI.Ext.SciTemplateEx.getInstantiation( SciElement owner, System.Collections.Generic.IEnumerable<SciType> parameters ) {
            return new MethodInstantiation( this, parameters );
        }

        /// <summary>
        /// Each element is wrapped in a TypeOnRE before the instantiation exists. Only after
        /// MethodInstantiation has been built from that list does each wrapper receive the
        /// instantiation as its owner, because the owner cannot exist earlier. For example, two
        /// elements give two TypeOnRE objects, both owned by the single new instantiation.
        /// </summary>
        SciTemplateInstantiation Elrevia.SCI.Ext.SciTemplateEx.getInstantiation( SciElement owner, System.Collections.Generic.IEnumerable<SciElement> elements ) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            TypeOnRE ors;

            foreach ( SciElement args in elements ) {
                ors = new TypeOnRE( args );
                list.Add( ors );
            }

            MethodInstantiation method = new MethodInstantiation( this, list );

            foreach ( TypeOnRE tor in list ) {
                tor.SetOwner( method );
            }

            return method;
        }

        /// <summary>
        /// Maps each original parameter to its wrapper so that repeated reads return the same
        /// objects; entries are never removed.
        /// </summary>
        private Dictionary<SciParameter, SciParameter> parameters = new Dictionary<SciParameter, SciParameter>();

        /// <summary>
        /// For each original parameter it looks in the cache, and on a miss creates an
        /// InstantiationChildParameter owned by this method and stores it.
        /// </summary>
        public System.Collections.IEnumerable GetParameters() {
            return AlgUtil.Map( ((SciFunction)Element).ParameterList.Parameters, delegate( object o ) {
                                                                                     SciParameter p = (SciParameter)o;
                                                                                     SciParameter ret = null;
                                                                                     parameters.TryGetValue( p, out ret );

                                                                                     // TryGetValue leaves ret null on a miss, which
                                                                                     // triggers the creation of a wrapper.
                                                                                     if ( ret == null ) {
                                                                                         ret = new InstantiationChildParameter( this, p );
                                                                                         parameters[p] = ret;
                                                                                     }

                                                                                     return ret;
                                                                                 } );
        }
        #endregion

        /// <summary>
        /// Builds the base signature, then "&lt;n&gt;" when the original has n template parameters,
        /// then the comma-separated canonical parameter types with ref@ or out@ prefixes. For
        /// example, base signature M, one template parameter, and parameters (ref T, U) give
        /// "M&lt;1&gt;(ref@T,U)".
        /// </summary>
        protected override string GetSignature() {
            StringBuilder ret = new StringBuilder();
            ret.Append( base.GetSignature() );

            int templateArgsCount = AlgUtil.Count( ((SciTemplate) Element).TemplateParameterList.Parameters );

            // A method without template parameters gets no angle-bracket part at all.
            if ( templateArgsCount > 0 ) {
                ret.Append( "<" ).Append( templateArgsCount ).Append( ">" );
            }

            ret.Append( "(" );
            // The flag puts commas only between entries; an empty parameter list gives "()".
            bool comma = false;
            foreach ( SciParameter p in GetParameters() ) {
                if (comma) {
                    ret.Append(",");
                }
                comma = true;

                // ByRef is tested before Out, so a parameter with both flags gets only ref@.
                if (p.SciProperties[SciProperty.Parameter_ByRef]) { ret.Append("ref@");}
                else if (p.SciProperties[SciProperty.Parameter_Out]) { ret.Append("out@");}

                // Each p comes from GetParameters, so its Type is an InstantiationType. Template
                // parameters therefore appear under their resolved names.
                ret.Append(p.Type.GetCanonicalText());
            }
            ret.Append( ")" );
            return ret.ToString();
        }

        #region SciFunction

        /// <summary>
        /// The return type is wrapped with this method as both owner and start point, so resolution
        /// of template parameters walks up from this method.
        /// </summary>
        SciType SciFunction.ReturnType {
            get {
                return InstantiationType.Create( this, Element.ReturnType );
            }
            set {
                throw new Exception( "The method or operation is not implemented." );
            }
        }

        /// <summary>
        /// A new list object is created on each read, but it reads through GetParameters, so it
        /// returns the cached wrappers.
        /// </summary>
        SciParameterList SciFunction.ParameterList {
            get {
                return new ParameterList( this );
            }
        }

        bool SciFunction.StateCorrect {
            get {
                throw new Exception( "The method or operation is not implemented." );
            }
        }

        /// <summary>
        /// Changing the return type is never allowed.
        /// </summary>
        bool SciFunction.CanSetReturnType(SciType value) {
            return false;
        }

        com.elrevia.tg.sci.SciThrowList ThrowList {
            get {
                return null;
            }
        }

        #endregion

        #region SciRoutine

        SciCodeBlock SciRoutine.Body {
            get {
                return null;
            }
            set {
                throw new Exception( "The method or operation is not implemented." );
            }
        }

        /// <summary>
        /// Setting a body is never allowed.
        /// </summary>
        bool SciRoutine.CanSetBody(SciCodeBlock block) {
            return false;
        }
        #endregion

        #region SciTemplate Members
        SciTemplateKind SciTemplate.TemplateKind {
            get {
                throw new Exception( "The method or operation is not implemented." );
            }
        }

        /// <summary>
        /// Returns the original method's template parameter list as it is, without wrapping.
        /// </summary>
        SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList {
            get {
                return ((SciTemplate) Element).TemplateParameterList;
            }
        }

        SciTemplateParameterConstraintsList SciTemplate.Constraints {
            get {
                throw new Exception( "The method or operation is not implemented." );
            }
        }

        private SciFunction AsSciFunction {
            get {
                return this;
            }
        }

        private SciTemplate AsSciTemplate {
            get {
                return this;
            }
        }

        private Elrevia.SCI.Ext.SciTemplateEx AsSciTemplateEx {
            get {
                return this;
            }
        }

        /// <summary>
        /// Casts each element to the SCI element interface and calls the element overload of
        /// getInstantiation, so the elements are wrapped in TypeOnRE.
        /// </summary>
        com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation( com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciElement[] parameters ) {
            return (com.elrevia.tg.sci.SciTemplateInstantiation) AsSciTemplateEx.getInstantiation( (SciElement) owner, Array.ConvertAll( parameters, new Converter<com.elrevia.tg.sci.SciElement, SciElement>( delegate( com.elrevia.tg.sci.SciElement el ) {
                                                                                                                                                     return (SciElement) el;
                                                                                                                                                 } ) ) );
        }

        /// <summary>
        /// Casts each type and calls the type overload of getInstantiation, which passes them
        /// straight to MethodInstantiation.
        /// </summary>
        com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation( com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] parameters ) {
            return (com.elrevia.tg.sci.SciTemplateInstantiation) AsSciTemplateEx.getInstantiation( (SciElement) owner, Array.ConvertAll( parameters, new Converter<com.elrevia.tg.sci.SciType, SciType>( delegate( com.elrevia.tg.sci.SciType type ) {
                                                                                                                                                  return (SciType) type;
                                                                                                                                              } ) ) );
        }

        /// <summary>
        /// Returns the enum's numeric value; the value comes from TemplateKind.
        /// </summary>
        int com.elrevia.tg.sci.SciTemplate.getTemplateKind() {
            return (int) AsSciTemplate.TemplateKind;
        }

        com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList() {
            return (com.elrevia.tg.sci.SciTemplateParameterList) AsSciTemplate.TemplateParameterList;
        }

        com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList() {
            return new ConstraintList( this );
        }

        /// <summary>
        /// Reports this child method as the owner, while the constraints themselves are read from
        /// the wrapped original on each call.
        /// </summary>
        private class ConstraintList : AbstractConstraintList {

            private InstantiationChildMethod owner;

            internal ConstraintList( InstantiationChildMethod m ) {
                owner = m;
            }

            protected override SciTemplate Owner {
                get {
                    return owner;
                }
            }

            protected override System.Collections.IEnumerable RealConstraints() {
                return ((SciTemplate) owner.element).Constraints.Constraints;
            }
        }

        #endregion

        #region Multy change code

        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType() {
            return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
        }

        void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type) {
            AsSciFunction.ReturnType = (SciType)type;
        }

        bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type) {
            return AsSciFunction.CanSetReturnType((SciType)type);
        }

        com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList() {
            return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList;
        }

        com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList() {
            return null;
        }

        /// <summary>
        /// Starting and finishing a multi-change do nothing, and isMultiChangeStarted always
        /// reports false, so no changes are batched.
        /// </summary>
        void com.elrevia.tg.sci.SciFunction.startMultiChange() {}
        void com.elrevia.tg.sci.SciFunction.finishMultiChange() {}

        bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted() {
            return false;
        }

        bool com.elrevia.tg.sci.SciFunction.isStateCorrect() {
            return AsSciFunction.StateCorrect;
        }

        com.elrevia.tg.sci.SciParameter findParameter(String qualifedName) {
            throw new NotSupportedException("new JSCI method");
        }
        #endregion

        #region SciRoutine	
        
		/// <summary>
		/// Goes through SciRoutine.Body, which returns null here.
		/// </summary>
		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody() {
			return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine) AsSciFunction).Body;
		}

		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body) {
            ((SciRoutine) AsSciFunction).Body = (SciCodeBlock) body;
		}
		
		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body) {
			return ((SciRoutine) AsSciFunction).CanSetBody((SciCodeBlock) body);
		}
		#endregion
    }
}
