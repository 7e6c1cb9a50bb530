/*
 * Wraps a template indexer under an instantiation and presents it as a function and a routine. Its
 * return type is the property type from InstantiationChildProperty. Its parameter list is built on
 * this object acting as a ParameterContainer, which wraps each template parameter once and reuses
 * that wrapper on later calls. The body and throw list read as null, and the multi-change calls do
 * nothing.
 */
using System;
using System.Collections;

using com.elrevia.tg.sci;
using com.elrevia.tg.util;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
    internal class InstantiationChildIndexer : InstantiationChildProperty, ParameterContainer, SciFunction, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciMember, com.elrevia.tg.sci.SciRoutine
    {
        /// <summary>
        /// Maps each template SciParameter to its InstantiationChildParameter, so repeated
        /// GetParameters calls hand back the same wrapper objects. Keys use the template
        /// parameters' own equality.
        /// </summary>
        Hashtable parameters = new Hashtable();

        internal InstantiationChildIndexer(SciElement owner, SciCompoundMember element)
            : base(owner, element)
        {
        }

        /// <summary>
        /// Casts the wrapped element to SciFunction; the template indexer must implement that type
        /// or parameter access throws InvalidCastException.
        /// </summary>
        private SciFunction Element { get { return (SciFunction)element; } }

        #region ParameterContainer Members

        /// <summary>
        /// Walks the template indexer's parameter list through AlgUtil.Map. For an indexer with
        /// parameters a and b, the first call stores new wrappers for a and b, and a second call
        /// finds and returns those same two.
        /// </summary>
        public IEnumerable GetParameters()
        {
            return
                AlgUtil.Map(Element.ParameterList.Parameters,
                            o =>
                                {
                                    SciParameter original = (SciParameter) o;
                                    SciParameter parameter = (SciParameter)parameters[original];

                                    if (parameter == null)
                                    {
                                        parameter = new InstantiationChildParameter(this, original);
                                        parameters[original] = parameter;
                                    }

                                    return parameter;
                                });
        }

        /// <summary>
        /// The signature stays the bare name, so the qualified name, Equals and GetHashCode of an
        /// indexer do not include its parameter types.
        /// </summary>
        protected override string GetSignature()
        {
            return base.GetSignature();
        }

        #endregion

        private SciFunction AsSciFunction { get { return this; } }
        private SciMember AsSciMember{ get { return this; } }

		#region SciMember Members


		string com.elrevia.tg.sci.SciMember.getSignature()
		{
			return  AsSciMember.Signature;
		}

		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
		{
			return  (com.elrevia.tg.sci.SciMemberDefinition)(AsSciMember.Definition);
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
		{
			return  (com.elrevia.tg.sci.SciClass)(AsSciMember.ContainingClass);
		}

		#endregion
        #region SciFunction Members

        /// <summary>
        /// The return type and its check map onto the compound member's Type. A read gives the
        /// instantiated type, and the write check uses the compound member's CanSetType.
        /// </summary>
        SciType SciFunction.ReturnType
        {
            get
            {
                return AsSciCompoundMember.Type;
            }
            set
            {
                AsSciCompoundMember.Type = value;
            }
        }

        /// <summary>
        /// Each read makes a fresh ParameterList, built around this object as its parameter
        /// container.
        /// </summary>
        SciParameterList SciFunction.ParameterList
        {
            get
            {
                return new ParameterList(this);
            }
        }

        /// <summary>
        /// Always reports a correct state. Because the multi-change calls do nothing,
        /// isMultiChangeStarted is always false.
        /// </summary>
        bool SciFunction.StateCorrect
        {
            get
            {
                return true;
            }
        }

        bool SciFunction.CanSetReturnType(SciType value)
        {
            return AsSciCompoundMember.CanSetType(value);
        }
        #endregion
        #region SciFunction Members

        com.elrevia.tg.sci.SciThrowList ThrowList
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region SciFunction Members


        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType()
        {
            return  (com.elrevia.tg.sci.SciType)(AsSciFunction.ReturnType);
        }

        void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type)
        {
            AsSciFunction.ReturnType = (SciType)type;
        }

        bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type)
        {
            return AsSciFunction.CanSetReturnType( (SciType)type );
        }

        com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList()
        {
            return  (com.elrevia.tg.sci.SciParameterList)(AsSciFunction.ParameterList);
        }

        com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList()
        {
            return  null;
        }

        void com.elrevia.tg.sci.SciFunction.startMultiChange()
        {
        }

        void com.elrevia.tg.sci.SciFunction.finishMultiChange()
        {
        }

        bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted()
        {
            return  false;
        }

        bool com.elrevia.tg.sci.SciFunction.isStateCorrect()
        {
            return  AsSciFunction.StateCorrect;
        }

        com.elrevia.tg.sci.SciParameter findParameter( string qualifedName )
        {
            throw new NotImplementedException("new JSCI method");
        }

        #endregion
        #region SciRoutine Members

        /// <summary>
        /// No body is exposed for an instantiated indexer: getBody returns null and CanSetBody is
        /// false for any block.
        /// </summary>
        SciCodeBlock SciRoutine.Body
        {
            get
            {
                return null;
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciRoutine.CanSetBody(SciCodeBlock block)
        {
            return false;
        }

        #endregion
        #region SciRoutine Members


        /// <summary>
        /// Casting AsSciFunction to SciRoutine reaches this object's own explicit SciRoutine
        /// members.
        /// </summary>
        com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
        {
            return (com.elrevia.tg.sci.SciCodeBlock)(((SciRoutine)AsSciFunction).Body);
        }

        void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
        {
            ((SciRoutine)AsSciFunction).Body = (SciCodeBlock)body;
        }

        bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body)
        {
            return ((SciRoutine)AsSciFunction).CanSetBody( (SciCodeBlock)body );
        }

        #endregion
    }
}
