/*
 * Extends the operation property handling for constructors. It reads and writes the
 * constructor-initializer text on the code model. It also vetoes parameter and static-flag changes
 * that would give a class a static constructor with parameters, a second static constructor, or a
 * second parameterless instance constructor. GetValue, CanSetValue and SetValue each handle their
 * own names and pass all others to OperationPropertyPerformer. SetValue performs no checks of its
 * own; the rules live in CanSetValue. Sibling constructors are found by walking the parent
 * entity's child entities.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Performes properties for constructors.
	/// </summary>
	public class ConstructorPropertyPerformer : OperationPropertyPerformer
	{
		/// <summary>
		/// Names reported by PropertyNames. Unlike the operation set, it has no return-type,
		/// override, virtual, abstract or generic names, and since each class keeps its own private
		/// copy, this one is what constructors list.
		/// </summary>
		private static readonly Hashset PropsThatCanBeSetIgnoreText;

		/// <summary>
		/// Messages are fetched once from the core resources; the two "already exists" texts are
		/// formatted with the class name before being thrown as vetoes.
		/// </summary>
		private static string StaticConstructorExists = ResourcesAccess.ResManager.CoreResourceProvider().GetString("static_constructor_already_exists");
		private static string DefaultConstructorExists = ResourcesAccess.ResManager.CoreResourceProvider().GetString("default_constructor_already_exists");
		private static string cantHaveParams = ResourcesAccess.ResManager.CoreResourceProvider().GetString("static_constructor_cant_have_params");
		static ConstructorPropertyPerformer()
		{
			PropsThatCanBeSetIgnoreText = new Hashset();
			PropsThatCanBeSetIgnoreText.Add("Alias");
			PropsThatCanBeSetIgnoreText.Add("@Associates");
			PropsThatCanBeSetIgnoreText.Add("$Body");
			PropsThatCanBeSetIgnoreText.Add("@docComment");
			PropsThatCanBeSetIgnoreText.Add("$constructorInitializer");
			PropsThatCanBeSetIgnoreText.Add("$Extern");
			PropsThatCanBeSetIgnoreText.Add("@input");
			PropsThatCanBeSetIgnoreText.Add("$language");
			PropsThatCanBeSetIgnoreText.Add("$name");
			PropsThatCanBeSetIgnoreText.Add("@output");
			PropsThatCanBeSetIgnoreText.Add("$Params");
			PropsThatCanBeSetIgnoreText.Add("@postconditions");
			PropsThatCanBeSetIgnoreText.Add("@preconditions");
			PropsThatCanBeSetIgnoreText.Add("$ReadOnly");
			PropsThatCanBeSetIgnoreText.Add("@semantics");
			PropsThatCanBeSetIgnoreText.Add("@Static");
			PropsThatCanBeSetIgnoreText.Add("@stereotype");
			PropsThatCanBeSetIgnoreText.Add("@time");
			PropsThatCanBeSetIgnoreText.Add("@visibility");
			PropsThatCanBeSetIgnoreText.Add("$attributesectionText");
			PropsThatCanBeSetIgnoreText.Add("@Since");
		}

		/// <summary>
		/// Only the initializer text is computed here. The language helper for the method's
		/// language returns the initializer list, and its text is returned, or null when there is
		/// none. Any exception, such as one from a missing method, is logged and yields null.
		/// </summary>
		protected override string GetValue(Element element, string propName)
		{
			string ret = null;
			SciMethod method = SciUtils.FindCodeElement(element) as SciMethod;
			try
			{
				switch (propName)
				{

					case "$constructorInitializer":
						SciLanguageHelper helper = SciModelAccess.Model.GetLanguageHelper(method.Language);
						SciExpressionList list = helper.GetConstructorInitializerList(method);
						if (list != null)
							ret = list.Text;
						break;

					default:
						ret = base.GetValue(element, propName);
						break;
				}
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			return ret;
		}


		/// <summary>
		/// Returns true or throws. A false outcome, including one left after a logged exception,
		/// ends in a VetoException carrying GetErrorMessage's text, while the specific vetoes below
		/// keep their own message.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool ret = false;
			SciMethod method = SciUtils.FindCodeElement(element, template) as SciMethod;
			try
			{
				switch (propName)
				{
					case "$constructorInitializer":
						// An initializer is editable only on a code element of constructor kind
						// that is not read-only.
						ret = (method.Kind == SciElementKind.Constructor) && !method.ReadOnly;
						break;

					case "$Params":
						{

							// The base checks run first; if they refuse, ret stays false and the
							// generic veto at the end follows.
							if (!base.CanSetValue(element, propName, propValue, template))
								break;


							// Flags are stored as text, so a constructor is static when @Static
							// equals "True", and a static constructor may not gain parameters.
							if (element.getPropertyValue("@Static") == bool.TrueString)
							{
								ret = false;
								throw new VetoException(cantHaveParams);
							}

							// Parameters are also refused for extern methods, and when the parent
							// of the entity found for the element is registered with the module
							// meta type.
							Entity entity = ModelSearchHelper.GetEntity(element);
							MetaInfo info = ModelAccess.getInstance().getMetaInfo(entity.getParent().getPropertyValue("$registrationClass"));
							ret = (!method.SciProperties[SciProperty.Extern]
										 && info.TheMetaType != "mt:Module");

						}
						break;
					case "@Static":
						{

							if (!base.CanSetValue(element, propName, propValue, template))
								break;
							string paramValue = element.getPropertyValue("$Params");
							string className = element.getParent().getPropertyValue("$name");
							// Any non-blank parameter text vetoes a change of this flag, whichever
							// value is requested.
							if (paramValue != null && paramValue.Trim().Length > 0)
							{
								ret = false;
								throw new VetoException(cantHaveParams);
							}
							else if (propValue == bool.TrueString)
							{ // static constructor

								// Making the constructor static is allowed only when no child of
								// the parent is already a static constructor; otherwise the veto
								// names the class.
								ret = getStaticConstructor(element.getParent()) == null; ;
								if (ret)
									break;
								throw new VetoException(string.Format(StaticConstructorExists, className));
							}
							// standard constructor
							ret = getDefaultConstructor(element.getParent()) == null;
							// Any other requested value, e.g. "False" on a parameterless
							// constructor, is refused when the class already has a parameterless
							// non-static constructor.
							if (ret)
								break;
							throw new VetoException(string.Format(DefaultConstructorExists, className));
						}
					default:
						ret = base.CanSetValue(element, propName, propValue, template);
						break;
				}
			}
			catch (VetoException e)
			{
				// Vetoes are rethrown so their specific message reaches the caller; other
				// exceptions are only logged and leave ret false.
				throw e;
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, e);
			}
			if (!ret)
				throw new VetoException(GetErrorMessage(element, propName, propValue));
			return ret;
		}

		/// <summary>
		/// The value is trimmed first. Initializer text is written straight into the language's
		/// initializer list and answered with an adapter holding the trimmed value. Other names go
		/// to the base, whose Property is returned unchanged. A logged failure returns null.
		/// </summary>
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			bool success = false;
			bool ignoreAdapter = false;
			Property ret = null;
			string value = (propValue == null) ? null : propValue.Trim();
			SciMethod method = SciUtils.FindCodeElement(element, template) as SciMethod;
            try
            {
                switch (propName)
                {
                    case "$constructorInitializer":
                        SciLanguageHelper helper = SciModelAccess.Model.GetLanguageHelper(method.Language);
                        SciExpressionList list = helper.GetConstructorInitializerList(method);
                        list.Text = value;
                        success = true;
                        break;
                    default:
                        ret = base.SetValue(element, propName, value, template);
                        success = true;
                        ignoreAdapter = true;
                        break;
                }
            }
            catch (VetoException ve)
            {
                throw ve;
            }
            catch (Exception e) 
            { 
                GlobalLog.Instance.TraceException("ModelPerformers", this, e); 
            }
			if (!success)
				return null;
			if (ignoreAdapter)
				return ret;
			else
				return new PropertyAdapter(propName, value, element);
		}

		/// <summary>
		/// Lists the fixed names plus the element's tag property names in one set, so a name
		/// present in both appears once.
		/// </summary>
		protected override ICollection PropertyNames(Element element)
		{
			Hashset ret = new Hashset();
			ret.AddRange(PropsThatCanBeSetIgnoreText);
            ret.AddRange(getTagPropertyNames(element));
			return ret;
		}

		private Entity getStaticConstructor(Entity cont)
		{
			Entity ret = null;
			EntityEnumeration children = cont.childEntities();
			while (children.hasMoreElements())
			{
				Entity sibling = children.next();
				if (sibling.getMetaInfo().TheRegistrationClass == "rc:Constructor" 
					 && sibling.getPropertyValue("@Static") == bool.TrueString)
				{
					ret = sibling;
					break;
				}
			}
			return ret;
		}

		private Entity getDefaultConstructor(Entity cont)
		{
			Entity ret = null;
			EntityEnumeration children = cont.childEntities();
			while (children.hasMoreElements())
			{
				Entity sibling = children.next();
				if (sibling.getMetaInfo().TheRegistrationClass == "rc:Constructor")
				{
					string paramValue = sibling.getPropertyValue("$Params");
					//has no parameters
					if (paramValue == null || paramValue.Trim().Length == 0)
					{
						//is not static
						if (sibling.getPropertyValue("@Static") != bool.TrueString)
						{
							ret = sibling;
							break;
						}
					}
				}
			}
			return ret;
		}
	}
}
