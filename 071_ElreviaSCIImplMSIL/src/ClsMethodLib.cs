/*
 * Serves the com.elrevia.tg.sci method interfaces for a library method by forwarding each call to
 * the Elrevia.SCI members, which are reached through the As* accessors on the other part of this
 * class. Arguments and results are cast between the two interface families. Members with no
 * Elrevia.SCI counterpart answer directly: there is no throw list, and no multi-change state is
 * ever kept.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.MSIL
{
	internal partial class ClsMethodLib : com.elrevia.tg.sci.SciOperation {
		//SciTemplate
		int com.elrevia.tg.sci.SciTemplate.getTemplateKind() { 
			// Converts the enum to int for the com.elrevia.tg.sci interface, which here always
			// gives SCI_TK_METHOD.
			return (int)AsSciTemplate.TemplateKind; 
		}
		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList() { 
			return (com.elrevia.tg.sci.SciTemplateParameterList)AsSciTemplate.TemplateParameterList; 
		}
		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList() { 
			return (com.elrevia.tg.sci.SciTemplateConstraintsList)AsSciTemplate.Constraints; 
		}

		// SciFunction methods
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType() { 
			return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType; 
		}
		/// <summary>
		/// The ReturnType setter ignores its value, so the return type never changes;
		/// canSetReturnType reports false to match.
		/// </summary>
		void com.elrevia.tg.sci.SciFunction.setReturnType( com.elrevia.tg.sci.SciType type) { 
			AsSciFunction.ReturnType = (SciType)type; 
		}
		bool com.elrevia.tg.sci.SciFunction.canSetReturnType( com.elrevia.tg.sci.SciType type){
			return AsSciFunction.CanSetReturnType( (SciType)type);
		}
		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList() { 
			return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList; 
		}

		//SciRoutine methods
		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody() { 
			// Body is declared on SciRoutine, so the function accessor is cast before reading it.
			// The getter always gives null, and the setter below stores nothing.
			return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine)AsSciFunction).Body; 
		}
		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body) { 
			((SciRoutine)AsSciFunction).Body = (SciCodeBlock) body; 
		}
		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body){
			return ((SciRoutine)AsSciFunction).CanSetBody((SciCodeBlock) body);
		}

		// SciFunction methods
		com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList() { 
			return null;
		}
		void com.elrevia.tg.sci.SciFunction.startMultiChange() { 
		}
		void com.elrevia.tg.sci.SciFunction.finishMultiChange() { 
		}
		/// <summary>
		/// startMultiChange and finishMultiChange keep no state, so this stays false even between
		/// them.
		/// </summary>
		bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted() { 
			return false;
		}
		bool com.elrevia.tg.sci.SciFunction.isStateCorrect() { 
			return AsSciFunction.StateCorrect;
		}

		//SciMember methods
		string com.elrevia.tg.sci.SciMember.getSignature() { 
			return AsSciMember.Signature;
		}
		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition() {
			return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
		}
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass() { 
			return (com.elrevia.tg.sci.SciClass) AsSciMember.ContainingClass; 
		}
	}
}
