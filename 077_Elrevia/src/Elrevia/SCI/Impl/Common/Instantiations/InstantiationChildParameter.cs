/*
 * Wraps one parameter of an instantiated method. Instances come from
 * InstantiationChildMethod.GetParameters, which caches them per original parameter. The type is an
 * InstantiationType whose owner and start point are this parameter itself, so template parameters
 * are resolved by walking up from the parameter to its owner. Nothing can be changed: both
 * capability checks return false and both setters throw. The com.elrevia.tg.sci members cast and
 * forward to the SciParameter and SciVariable members.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    internal class InstantiationChildParameter : InstantiationChildElement, SciParameter, com.elrevia.tg.sci.SciParameter, com.elrevia.tg.sci.SciVariable {
        internal InstantiationChildParameter(SciElement owner, SciParameter elemnt) : base(owner, elemnt) {}
            
        /// <summary>
        /// Casts the stored base element back to SciParameter; the constructor receives a
        /// SciParameter.
        /// </summary>
        private SciParameter Element {
            get {
                return (SciParameter) element;
            }
        }

        /// <summary>
        /// Returns the owner given at construction, the child method, rather than the original
        /// parameter's owner. When InstantiationType scans upward from a parameter, it steps to
        /// this owner and so reaches the instantiated method.
        /// </summary>
        SciObject SciParameter.Owner {
            get {
                return owner;
            }
        }

        #region SciVariable Members

        /// <summary>
        /// Uses this parameter as the start point, so resolution begins here and moves up through
        /// Owner.
        /// </summary>
        SciType SciVariable.Type {
            get {
                return InstantiationType.Create(this, Element.Type);
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciVariable.CanSetType(SciType type) {
            return false;
        }

        /// <summary>
        /// The original parameter's default value is not exposed; reads always give null.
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
            return false;
        }
        #endregion

        private SciParameter AsSciParameter { get { return this; } }
        private SciVariable AsSciVariable { get { return this; } }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner() {
            return (com.elrevia.tg.sci.SciObject) AsSciParameter.Owner;
        }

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
    }

}
