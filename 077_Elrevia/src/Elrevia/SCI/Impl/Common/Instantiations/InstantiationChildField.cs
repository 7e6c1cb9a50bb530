/*
 * Exposes one field of a template instantiation as a variable that cannot be edited. It wraps the
 * original field and hands back its type as an InstantiationType, so template parameters in that
 * type resolve against the owning instantiation. The field's initializer is never exposed. The
 * type and initial-value setters, and both capability checks, throw. The com.elrevia.tg.sci
 * members only cast their arguments and forward to the matching SciVariable members.
 */
using System;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    internal class InstantiationChildField : InstantiationChildMember, SciField, com.elrevia.tg.sci.SciVariable {

        internal InstantiationChildField(SciElement owner, SciField element) : base(owner, element) {}
            
        /// <summary>
        /// Casts the stored base element back to SciField; the constructor receives a SciField and
        /// passes it to the base.
        /// </summary>
        private SciField Element {
            get {
                return (SciField) element;
            }
        }

        #region SciVariable Members

        /// <summary>
        /// The owner serves as both owner and start point of the wrapped type, so resolution of
        /// template parameters begins at the instantiation that holds this field.
        /// </summary>
        SciType SciVariable.Type {
            get {
                return InstantiationType.Create(owner, Element.Type);
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciVariable.CanSetType(SciType type) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The original field's initializer is not carried over; reads always give null.
        /// </summary>
        SciExpression SciVariable.InitialValue {
            get {
                return null;
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciVariable.CanSetInitialValue(SciExpression expression) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface-typed view of this, so the bridge methods below can reach the explicit
        /// SciVariable members.
        /// </summary>
        private SciVariable AsSciVariable {
            get {
                return this;
            }
        }

        /// <summary>
        /// The cast works because InstantiationType also implements the com.elrevia.tg.sci type
        /// interface. A null type, which Create returns for a null original, passes through
        /// unchanged.
        /// </summary>
        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType() {
            return (com.elrevia.tg.sci.SciType) AsSciVariable.Type;
        }

        void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type) {
            AsSciVariable.Type = (SciType) type;
        }

        bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type) {
            return AsSciVariable.CanSetType((SciType) type);
        }

        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue() {
            return (com.elrevia.tg.sci.SciExpression) AsSciVariable.InitialValue;
        }

        void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr) {
            AsSciVariable.InitialValue = (SciExpression) expr;
        }

        bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr) {
            return AsSciVariable.CanSetInitialValue((SciExpression) expr);
        }
        #endregion
    }
}
