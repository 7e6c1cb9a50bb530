using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// An operation's parameters, its "Parameter" children, as text: "$UmlTextParams" in UML
	/// notation, "a:Integer, b:String" (the parameters editor reads it back, the inplace editing
	/// sets it in the UML member format), "$Params" (the default key) in the language's, "Integer a,
	/// String b" (the inplace editing's other member format); a parameter with no type is its name
	/// alone. Setting the text renames and retypes the parameters in order, creates the missing ones
	/// and deletes the rest. "$Parameters" lists the parameters one property each, the parameter's
	/// own properties as its subproperties ($name, $typeName ..., as 064's OCL bridge reads them).
	/// Written from its callers (the class model provider, ParametersEditor, the design operation
	/// inplace performer); 058's DelphiOperationUmlParamsPropertyPerformer is the Pascal one.
	/// </summary>
	public class ParametersPropertyPerformer : PropertyPerformer
	{
		public ParametersPropertyPerformer() : this("$Params")
		{
		}

		public ParametersPropertyPerformer(string propName) : base(propName)
		{
		}

		protected override string GetValue(Element element, string propName)
		{
			Entity operation = ModelSearchHelper.GetEntity(element);
			if (operation == null)
				return null;
			ArrayList parameters = new ArrayList();
			foreach (Entity parameter in GetParameters(operation))
				parameters.Add(ToText(parameter));
			return string.Join(", ", (string[])parameters.ToArray(typeof(string)));
		}

		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			Entity operation = ModelSearchHelper.GetEntity(element);
			if (propName != "$Parameters" || operation == null)
				return base.Properties(element, propName);
			ArrayList properties = new ArrayList();
			foreach (Entity parameter in GetParameters(operation))
				properties.Add(new ParameterProperty(parameter, ToText(parameter), element));
			return EnumerationConverter.CreatePropertyEnumeration(properties);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			if (propValue == null || ModelSearchHelper.GetEntity(element) == null)
				return false;
			foreach (string[] parameter in Parse(propValue))
			{
				string name = parameter[0];
				if (name.Length == 0 || !(char.IsLetter(name, 0) || name[0] == '_') || name.IndexOfAny(new char[] { ' ', '\t' }) >= 0)
					return false;
			}
			return true;
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity operation = ModelSearchHelper.GetEntity(element);
			if (operation == null || propValue == null)
				return null;
			ArrayList parameters = GetParameters(operation);
			ArrayList values = Parse(propValue);
			for (int index = 0; index < values.Count; index++)
			{
				string[] value = (string[])values[index];
				Entity parameter = index < parameters.Count
					? (Entity)parameters[index]
					: operation.createChildEntity("Parameter", null);
				if (parameter == null)
					return null;
				if (parameter.getPropertyValue("$name") != value[0])
					parameter.setPropertyValue("$name", value[0]);
				if ((parameter.getPropertyValue("$typeName") ?? "") != (value[1] ?? ""))
					parameter.setPropertyValue("$typeName", value[1]);
			}
			for (int index = values.Count; index < parameters.Count; index++)
				((Entity)parameters[index]).delete();
			((PropertyCache)operation).ClearPropertyCache(null, true);
			return new PropertyAdapter(propName, GetValue(element, propName), element);
		}

		private static ArrayList GetParameters(Entity operation)
		{
			ArrayList parameters = new ArrayList();
			EntityEnumeration children = operation.childEntities();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (child.getUniqueName().getMetaclass() == "Parameter")
					parameters.Add(child);
			}
			return parameters;
		}

		private bool IsUml
		{
			get { return PropertyName == "$UmlTextParams"; }
		}

		private string ToText(Entity parameter)
		{
			string type = parameter.getPropertyValue("$typeName");
			string name = parameter.getPropertyValue("$name");
			if (type == null || type.Length == 0)
				return name;
			return IsUml ? name + ":" + type : type + " " + name;
		}

		/// <summary>"a:Integer, b : Map&lt;K,V&gt;, c" (UML) or "Integer a, Map&lt;K,V&gt; b, c" as
		/// {"a","Integer"}, {"b","Map&lt;K,V&gt;"}, {"c",null}: split at the commas outside angle
		/// brackets, blank entries left out.</summary>
		private ArrayList Parse(string text)
		{
			ArrayList parameters = new ArrayList();
			int depth = 0, start = 0;
			for (int index = 0; index <= text.Length; index++)
			{
				char c = index < text.Length ? text[index] : ',';
				if (c == '<')
					depth++;
				else if (c == '>')
					depth--;
				else if (c == ',' && depth <= 0)
				{
					string parameter = text.Substring(start, index - start).Trim();
					int split = IsUml ? parameter.IndexOf(':') : parameter.LastIndexOfAny(new char[] { ' ', '\t' });
					if (parameter.Length > 0)
						parameters.Add(split < 0
							? new string[] { parameter, null }
							: IsUml
							? new string[] { parameter.Substring(0, split).Trim(), parameter.Substring(split + 1).Trim() }
							: new string[] { parameter.Substring(split + 1).Trim(), parameter.Substring(0, split).Trim() });
					start = index + 1;
				}
			}
			return parameters;
		}

		/// <summary>One parameter of "$Parameters": its text, its properties beneath.</summary>
		private class ParameterProperty : PropertyAdapter
		{
			private readonly Entity parameter;

			public ParameterProperty(Entity parameter, string text, Element operation)
				: base("$Parameters", text, operation)
			{
				this.parameter = parameter;
			}

			public override PropertyMap getSubproperties()
			{
				return parameter;
			}
		}
	}
}
