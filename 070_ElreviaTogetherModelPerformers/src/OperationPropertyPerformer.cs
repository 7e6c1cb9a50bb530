/*
 * Reads, validates and writes the properties of a model operation by resolving it to its
 * code-level SciMethod through CMUtil.FindCodeElement on every call. DoGetValue turns the method's
 * data into strings: flags go through PropConverter, and signatures and type names come from
 * GetSignature, GetSignatureType and GetSignatureProp. DoCanSetValue and DoSetValue take the same
 * property names and map them back to SciUtils calls or direct edits on the method. DoProperties
 * lists the parameters as adapters. DoHasProperty hides properties by method kind. Each entry
 * point swallows exceptions, so a failure gives null or false instead of an error.
 */
using System;
using System.Text;
using System.Collections;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using SciUtilsName = Elrevia.Together.ModelPerformers.Basics.SciUtils;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	/// <summary>
	/// Property performer for operations
	/// </summary>
	public class OperationPropertyPerformer : SciPropertyPerformer
	{
		#region Property get

		/// <summary>
		/// Override the DoGetValue
		/// Depend on the string sPropertyName, get the right value from UML
		/// model's operation
		/// </summary>
		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
            // Stays null for unknown property names, and for any exception caught below, including
            // an element that does not resolve to a SciMethod.
            string value = null;
			SciMethod sciOperation = CMUtil.FindCodeElement(objElement) as SciMethod;
			try
			{
				switch (sPropertyName)
				{
					case "$abstract":
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.Abstract]);
						break;
					case "Extern":
						// The "Extern" property is backed by the AddForwardDeclaration flag, not a
						// flag of its own.
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.AddForwardDeclaration]);
						break;
					case "$name":
						value = sciOperation.Name;
						break;
					case "Override":
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.Override]);
						break;
					case "Params":
						// Includes parameter names, e.g. "int value,float f".
						value = GetSignature(sciOperation);
						break;
					case "ReturnValue":
						// Passes the raw return type text through Type2Str; unlike TypeName, it
						// does not strip the enclosing namespace.
						value = PropConverter.getInstance().Type2Str(sciOperation.ReturnType.GetText());
						break;
					case "Static":
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.Static]);
						break;
					case "Sealed":
						// "Sealed" is backed by the Final flag.
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.Final]);
						break;
					case "New":
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.New]);
						break;
					case "Virtual":
						value = PropConverter.getInstance().Bool2Str(sciOperation.SciProperties[SciProperty.Virtual]);
						break;
					case "Visibility":
						value = PropConverter.getInstance().Access2Str(SciUtilsName.GetSciElementAccess(sciOperation));
						break;
					case "@stereotype":
					case "Alias":
					case "Associates":
					case "Input":
					case "Output":
					case "Time":
					case "PreCondition":
					case "PostCondition":
					case "Semantics":
						// These names are stored as doc-comment properties and are looked up by
						// the property name itself.
						value = SciUtilsName.GetDocCommentProperty(sciOperation, sPropertyName);
						break;
					case "Signature":
						value = GetSignatureProp(sciOperation);
						break;
					case "$shortType":
					case "TypeName":
						// Constructors and destructors have no return type, so both names give
						// null for them.
						value = sciOperation.Kind == SciElementKind.Constructor || sciOperation.Kind == SciElementKind.Destructor
							? null : GetSignatureType(sciOperation, sciOperation.ReturnType);
						break;
					case "ReturnTypeName":
						if (sciOperation.Kind == SciElementKind.Constructor || sciOperation.Kind == SciElementKind.Destructor)
						{
							value = null;
							break;
						}
						{
							// Assumes the return type is a SciReference; if the cast fails, the
							// catch leaves value null.
							SciElement returnType = ((SciReference)sciOperation.ReturnType).ReferencedElement;
							if (returnType == null)
							{
								// An unresolved reference leaves value null.
								break;
							}
							value = returnType.Name;
							break;
						}
					case "ReturnTypeRefElement":
						if (sciOperation.Kind == SciElementKind.Constructor || sciOperation.Kind == SciElementKind.Destructor)
						{
							// "-1" means "no element". DoCanSetValue uses the same value to refuse
							// a change.
							value = "-1";
							break;
						}
						{
							Element modelElement = CMUtil.FindModelElement(((SciReference)sciOperation.ReturnType).ReferencedElement);
							// Gives the unique-name ID of the model element behind the return
							// type, or "-1" if there is no such element.
							value = modelElement != null ? modelElement.getUniqueName().getID().ToString() : "-1";
							break;
						}
					case "Constructor":
						value = PropConverter.getInstance().Bool2Str(sciOperation.Kind == SciElementKind.Constructor);
						break;
					case "Destructor":
						value = PropConverter.getInstance().Bool2Str(sciOperation.Kind == SciElementKind.Destructor);
						break;
					case "$constructorInitializer":
						if (sciOperation.Kind == SciElementKind.Constructor)
						{
							SciLanguageHelper sciLanguageHelper = SciModelAccess.Model.GetLanguageHelper(sciOperation.Language);
							if (sciLanguageHelper == null)
							{
								// Without a language helper or an initializer list, the value
								// stays null.
								break;
							}
							SciExpressionList initializers = sciLanguageHelper.GetConstructorInitializerList(sciOperation);
							if (initializers == null)
							{
								break;
							}
							value = initializers.Text;
						}
						else
						{
							value = null;
						}
						break;
					case "ReadOnly":
						// Uses bool.ToString ("True"/"False") rather than PropConverter.Bool2Str.
						value = this.IsReadOnly(objElement).ToString();
						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
			return value;
		}

		/// <summary>
		/// Get the full signature of a SciMethod.
		/// e.g. "int value" or "int value,float f"
		/// </summary>
		private string GetSignature(SciMethod sciMethod)
		{
			return GetSignature(sciMethod, true);
		}

		/// <summary>
		/// Get the full signature of a SciMethod.
		/// Optional return names for SciParameters
		/// </summary>
		private string GetSignature(SciMethod sciMethod, bool returnNames)
		{
			// Stays true until a non-null parameter is appended; null entries are skipped.
			bool firstParameter = true;
			StringBuilder parameters = new StringBuilder();
			foreach (SciParameter sciParameter in sciMethod.ParameterList.Parameters)
			{
				if (sciParameter != null)
				{
					string parameterType = GetSignatureType(sciMethod, sciParameter.Type);
					parameters.Append(parameterType);
					if (returnNames)
					{
						parameters.Append(" ");
						parameters.Append(sciParameter.Name);
					}
					// Each entry ends with a comma, and the last one is removed afterwards: (int
					// a, float b) builds "int a,float b," and returns "int a,float b", or
					// "int,float" without names.
					parameters.Append(",");
					firstParameter = false;
				}
			}
			if (!firstParameter)
			{
				// With no parameters nothing is removed and the result is the empty string.
				parameters.Remove(parameters.Length - 1, 1);
			}
			return parameters.ToString();
		}

		/// <summary>
		/// Gets a type string.
		/// Removes full qualifier of type if in enclosing namespace
		/// </summary>
		private string GetSignatureType(SciMethod sciMethod, SciType sciType)
		{
			//calculate namespace of parent
			SciClass sciClass = sciMethod.ContainingClass;
			// If the method has no containing class, this throws, and the caller's catch handles
			// it.
			string sciClassNameSpace = sciClass.Namespace;

			//get the text
			string text = sciType.GetText();
			string qualifier = null;
			if (text != null)
			{
				// Only a dot after index 0 counts, so text with no dot or only a leading dot is
				// returned unchanged.
				int iIndexOfLastDot = text.LastIndexOf('.');
				if (iIndexOfLastDot > 0)
				{
					qualifier = text.Substring(0, iIndexOfLastDot);
					// The prefix is dropped only on an exact match: with namespace "A.B",
					// "A.B.Foo" becomes "Foo" but "A.C.Foo" stays. For "List<A.B.Foo>" the
					// qualifier is "List<A.B", so the text is also kept.
					if (sciClassNameSpace.Equals(qualifier))
					{
						text = text.Substring(iIndexOfLastDot + 1, text.Length - (iIndexOfLastDot + 1));
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Get an signature stinng with comma seperated Parameters.
		/// e.g. "Method(Parameters):ReturnValue"
		/// "Method(x:float):EventLog"
		/// </summary>
		private string GetSignatureProp(SciMethod sciMethod)
		{
			// Parameter types only, with no names, e.g. "Move(int,float):Point".
			StringBuilder signature = new StringBuilder();
			signature.Append(sciMethod.Name);
			signature.Append("(");
			signature.Append(GetSignature(sciMethod, false));
			signature.Append(")");
			// Constructors and destructors get no ":ReturnType" suffix, e.g. "Foo(int)".
			if (!IsConstructor(sciMethod) && !IsDestructor(sciMethod))
			{
				signature.Append(":");
				signature.Append(GetSignatureType(sciMethod, sciMethod.ReturnType));
			}
			return signature.ToString();
		}

		#endregion

		#region Property set

		/// <summary>
		/// Override the DoCanSetValue
		/// Judge whether the string sPropertyName can be set in UML model 
		/// </summary>
		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			// Each case asks the code model whether the converted value is allowed, without
			// changing anything.
			bool returnValue = false;
			SciMethod sciOperation = CMUtil.FindCodeElement(objElement) as SciMethod;

			try
			{
				switch (sPropertyName)
				{
					case "Visibility":
						// The string is converted to an access value first; the setter uses the
						// same conversion.
						returnValue = SciUtils.CanSetSciElementAccess(sciOperation, PropConverter.getInstance().Str2Access(sPropValue));
						break;
					case "Static":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.Static, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "Extern":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.AddForwardDeclaration, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "Sealed":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.Final, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "New":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.New, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "Virtual":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.Virtual, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "$abstract":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.Abstract, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "Override":
						returnValue = SciUtils.CanSetSciProperty(sciOperation, SciProperty.Override, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "$name":
						returnValue = sciOperation.CanSetName(sPropValue);
						break;
					case "$constructorInitializer":
						// Only a constructor that is not read-only can take an initializer list.
						returnValue = sciOperation.Kind == SciElementKind.Constructor && !sciOperation.ReadOnly;
						break;
					case "$shortType":
					case "ReturnTypeName":
						// A constructor or destructor can never take a return type name.
						returnValue = sciOperation.Kind == SciElementKind.Constructor || sciOperation.Kind == SciElementKind.Destructor
							? false : ((SciReference)sciOperation.ReturnType).CanSetReferenceText(sPropValue);
						break;
					case "Params":
						returnValue = sciOperation.ParameterList.CanSetText(sPropValue);
						break;
					case "ReturnTypeRefElement":
						if (sciOperation.Kind == SciElementKind.Constructor || sciOperation.Kind == SciElementKind.Destructor)
						{
							// Leaves returnValue false, because constructors and destructors have
							// no return type to point at.
							break;
						}
						{
							int returnTypeRefElement;
							try
							{
								// Convert.ToInt32 returns 0 for null. Overflow is not a
								// FormatException, so it reaches the outer catch and gives false.
								returnTypeRefElement = Convert.ToInt32(sPropValue);
							}
							catch (FormatException)
							{
								returnTypeRefElement = -1;
							}
							if (returnTypeRefElement == -1)
							{
								// -1, either supplied directly or from unparsable text, matches
								// the getter's "no element" value and is refused.
								break;
							}
							Element element = ModelAccess.getInstance().findElement(returnTypeRefElement);
							SciElement refCodeElement = CMUtil.FindCodeElement(element);
							// Resolves the model ID to its code element and lets the return-type
							// reference decide whether it may point there.
							returnValue = ((SciReference)sciOperation.ReturnType).CanSetReferencedElement(refCodeElement);
							break;
						}
					default:
						// Any name not listed above, including ones the getter only reads, is
						// reported as settable.
						returnValue = true;
						break;
				}
			}
			catch (Exception)
			{
				// Any failure, such as a null method or a failed cast, is reported as "cannot
				// set".
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Override the DoSetValue
		/// Set the value to the right position in UML model
		/// </summary>
		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{
			bool returnValue = false;
			// Most cases use the trimmed value. $name, the return type names, ReturnTypeRefElement
			// and Params use the untrimmed sPropValue.
			string propValue = sPropValue == null ? null : sPropValue.Trim();
			SciMethod sciOperation = CMUtil.FindCodeElement(objElement) as SciMethod;

			try
			{
				// Names with no case here leave returnValue false.
				switch (sPropName)
				{
					case "Visibility":
						returnValue = SciUtils.SetSciElementAccess(sciOperation, PropConverter.getInstance().Str2Access(propValue));
						break;
					case "Static":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.Static, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "Extern":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.AddForwardDeclaration, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "Sealed":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.Final, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "New":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.New, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "Virtual":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.Virtual, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "$abstract":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.Abstract, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "Override":
						returnValue = SciUtils.SetSciProperty(sciOperation, SciProperty.Override, PropConverter.getInstance().Str2Bool(propValue));
						break;
					case "@stereotype":
					case "Alias":
					case "Associates":
					case "Input":
					case "Output":
					case "Time":
					case "PreCondition":
					case "PostCondition":
					case "Semantics":
						returnValue = SciUtils.SetDocCommentProperty(sciOperation, sPropName, propValue);
						break;
					case "$name":
						sciOperation.Name = sPropValue;
						returnValue = true;
						break;
					case "$constructorInitializer":
						// Leaves returnValue false for anything that is not a constructor.
						if (sciOperation.Kind != SciElementKind.Constructor)
						{
							break;
						}
						{
							// A missing helper or initializer list throws here, and the outer
							// catch leaves returnValue false.
							SciLanguageHelper sciLanguageHelper = SciModelAccess.Model.GetLanguageHelper(sciOperation.Language);
							SciExpressionList initializers = sciLanguageHelper.GetConstructorInitializerList(sciOperation);
							initializers.Text = propValue;
							returnValue = true;
							break;
						}
					case "$shortType":
					case "ReturnTypeName":
						((SciReference)sciOperation.ReturnType).ReferenceText = sPropValue;
						returnValue = true;
						break;
					case "ReturnTypeRefElement":
						try
						{
							// Non-numeric text returns false through the FormatException handler;
							// other failures reach the outer catch.
							int refElementModelID = Convert.ToInt32(sPropValue);
							Element refModelElem = ModelAccess.getInstance().findElement(refElementModelID);
							SciElement refCodeElem = CMUtil.FindCodeElement(refModelElem);
							((SciReference)sciOperation.ReturnType).ReferencedElement = refCodeElem;
							returnValue = true;
						}
						catch (FormatException)
						{
							returnValue = false;
						}
						break;
					case "Params":
						sciOperation.ParameterList.Text = sPropValue;
						returnValue = true;
						break;
				}
			}
			catch (Exception)
			{
			}
			// False for unhandled names and for any exception, unless a case already set true
			// before failing.
			return returnValue;
		}
		#endregion

		#region Get properties (all possible enumeration literals)

		/// <summary>
		/// Gives enumeration literals for a property. Only "Parameters" has entries, one adapter
		/// per parameter.
		/// </summary>
		protected override PropertyEnumeration DoProperties(Element objElement, string sPropertyName)
		{
			// Any non-empty name is handled here, so names other than "Parameters" give an empty
			// enumeration rather than the base result.
			if (sPropertyName != null && !string.Empty.Equals(sPropertyName))
			{
				SciMethod sciOperation = CMUtil.FindCodeElement(objElement) as SciMethod;
				ArrayList literals = new ArrayList();
				try
				{
					switch (sPropertyName)
					{
						case "Parameters":
							foreach (object parameter in sciOperation.ParameterList.Parameters)
							{
								literals.Add(new ParamsPropertyAdapter(parameter as SciParameter));
							}
							break;
					}
				}
				catch (Exception)
				{
				}
				return EnumerationConverter.CreatePropertyEnumeration(literals);
			}
			// Only a null or empty property name reaches the base implementation.
			return base.DoProperties(objElement, sPropertyName);
		}
		#endregion

        /// <summary>
        /// Starts from the base answer and can only narrow it, removing properties that make no
        /// sense for this method's kind.
        /// </summary>
        protected override bool DoHasProperty(string sPropName)
        {
            bool returnValue = base.DoHasProperty(sPropName);
            if (returnValue)
            {
                // Uses the performer's PropertyOwner, because this override gets no element
                // argument.
                SciMethod sciOperation = CMUtil.FindCodeElement(PropertyOwner) as SciMethod;

                // Constructors keep Static, Visibility and Sealed but lose the listed modifiers
                // and the return type name.
                if (IsConstructor(sciOperation))
                {
                    switch (sPropName)
                    {
                        case "$abstract":
                        case "New":
                        case "Virtual":
                        case "Override":
                        case "Extern":
                        case "ReturnTypeName":
                            returnValue = false;
                            break;
                    }
                }
                else if (IsDestructor(sciOperation))
                {
                    // Destructors also lose Static and Visibility; Sealed stays.
                    switch (sPropName)
                    {
                        case "$abstract":
                        case "New":
                        case "Static":
                        case "Virtual":
                        case "Override":
                        case "Extern":
                        case "Visibility" : 
						case "ReturnTypeName":
							returnValue = false;
                            break;
                    }
                }
                else
                {
                    // For ordinary methods, these modifiers exist only when the owner's parent has
                    // metaclass "Class", so they are hidden for operations with any other parent.
                    switch (sPropName)
                    {
                        case "$abstract":
                        case "Static":
                        case "Virtual":
                        case "Override":
                        case "Extern":
                        case "Visibility":
                        case "Sealed":
                            returnValue = "Class".Equals(PropertyOwner.getParent().getUniqueName().getMetaclass());
                            break;
                    }
                }
            }
            return returnValue;
        }

        private bool IsConstructor(SciMethod sciOperation)
        {
            // A null method counts as neither kind, so an unresolved owner falls to the
            // ordinary-method branch in DoHasProperty.
            return sciOperation == null ? false : sciOperation.Kind == SciElementKind.Constructor;
        }
        private bool IsDestructor(SciMethod sciOperation)
        {
            return sciOperation == null ? false : sciOperation.Kind == SciElementKind.Destructor;
        }


	}
}
