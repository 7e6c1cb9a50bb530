/*
 * Builds a language-neutral CodeDom signature for an event's handler, a return type plus parameter
 * declarations, by reflecting on the Invoke method of the event's delegate type. It then tests
 * whether a CodeMemberMethod has that signature. The constructor does all the reflection once.
 * IsMatch compares the return type first, then the parameter count, then each parameter's
 * direction and type in order. Parameter names are never compared.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.CodeDom;

namespace Elrevia.Studio.Host
{
	internal class EventDescriptorCodeTypes
	{
		// The return type of the event method, e.g. instance of void.
		private CodeTypeReference returnType;

		// Specification of the event parameters
		private CodeParameterDeclarationExpression[] parameters;

		public EventDescriptorCodeTypes(EventDescriptor eventDescriptor)
		//
		// Neutral code representation of the event handler method for an
		// event descriptor.
		//
		// The CodeTypeReferences are dependent on the language, which could
		// be any CodeDomProvider.
		//
		{
			Type eventType = eventDescriptor.EventType;
			// The delegate's Invoke method carries the handler signature, so an event type without
			// one is rejected with an exception.
			MethodInfo method = eventType.GetMethod("Invoke");
			if (method == null)
			{
				throw new Exception(String.Format(GlobalResources.GetString("strInvalidEventType"), eventType.ToString()));
			}

			this.returnType = new CodeTypeReference(method.ReturnType);

			// Capture parameters.
			ParameterInfo[] parameterInfos = method.GetParameters();
			this.parameters = new CodeParameterDeclarationExpression[parameterInfos.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				ParameterInfo parameterInfo = parameterInfos[i];
				Type type = parameterInfo.ParameterType;
				string name = parameterInfo.Name;

				CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression(
					new CodeTypeReference(type), 
					name);
				parameters[i] = param;

				// Out is tested before IsByRef because an out parameter's type is by-ref too;
				// either case is recorded as a direction rather than as part of the type.
				if (parameterInfo.IsOut)
				{
					param.Direction = FieldDirection.Out;
				}
				else if (type.IsByRef)
				{
					param.Direction = FieldDirection.Ref;
				}

				// A by-ref type name such as "System.Int32&" is trimmed to "System.Int32" so it
				// can equal the plain type name of a declared method's parameter, with Direction
				// keeping the by-ref part.
				string baseType = param.Type.BaseType;
				if (baseType != null && baseType.EndsWith("&"))
				{
					param.Type.BaseType = baseType.Substring(0, baseType.Length - 1);
				}
			}
		}

		public CodeTypeReference ReturnType
		{
			get
			{
				return returnType;
			}
		}

		public CodeParameterDeclarationExpression[] Parameters
		{
			get
			{
				return parameters;
			}
		}

		private bool IsTypeMatch(CodeTypeReference type1, CodeTypeReference type2)
		//
		// Check that 2 type references are compatible.
		//
		{
			// The BaseType strings must be exactly equal, case included, with equal array rank;
			// for arrays the element types are then compared recursively.
			return (type1.ArrayRank == type2.ArrayRank &&
				type1.BaseType == type2.BaseType &&
				(type1.ArrayRank == 0 ||
				IsTypeMatch(type1.ArrayElementType, type2.ArrayElementType)));
		}

		private bool IsTypeMatch(CodeParameterDeclarationExpression type1, CodeParameterDeclarationExpression type2)
		//
		// Check that 2 parameter types are compatible.
		//
		{
			return (type1.Direction == type2.Direction &&
				IsTypeMatch(type1.Type, type2.Type));
		}

		private bool IsReturnTypeMatch(CodeMemberMethod method)
		{
			return IsTypeMatch(returnType, method.ReturnType);
		}

		private bool IsParametersMatch(CodeMemberMethod method)
		//
		// Compare parameters.
		//
		{
			// A count mismatch fails at once; otherwise parameters are compared position by
			// position.
			if (parameters.Length != method.Parameters.Count)
			{
				return false;
			}
			for (int i = 0; i < parameters.Length; i++)
			{
				if (!IsTypeMatch(parameters[i], method.Parameters[i]))
				{
					return false;
				}
			}
			return true;
		}

		public bool IsMatch(CodeMemberMethod method)
		{
			return IsReturnTypeMatch(method) && IsParametersMatch(method);
		}
	}
}
