using System.Text;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// The "$qualified_name" of a class, interface, association class or package: its package's
	/// qualified name and the names of its containers, read-only, as Common's QNamePropertyPerformer
	/// gives it. Written from its callers (the class model provider).
	/// </summary>
	public class ClassQNamePropertyPerformer : QNamePropertyPerformer
	{
	}

	/// <summary>
	/// An attribute's "$qualified_name": its owner's qualified name and its name, read-only.
	/// Written from its callers (the class model provider).
	/// </summary>
	public class AttributeQNamePropertyPerformer : QNamePropertyPerformer
	{
	}

	/// <summary>
	/// An operation's "$qualified_name": its owner's qualified name, its name and the short type
	/// names of its parameters, "p.Shape.move(Integer,Integer)", read-only. The parameter types
	/// are given without their namespace so that the name stays one dotted segment, as
	/// ProjectUtils.FindChildElements matches an operation ("move(Integer,Integer)") when the
	/// throws and redefines lists name it. Written from its callers (the class model provider).
	/// </summary>
	public class OperationQNamePropertyPerformer : QNamePropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			string qname = base.GetValue(element, propName);
			IDSElement operation = DMPerformerUtil.FindDSElement(element);
			if (qname == null || operation == null)
				return qname;
			int start = qname.IndexOf('(');
			StringBuilder signature = new StringBuilder(start < 0 ? qname : qname.Substring(0, start));
			signature.Append('(');
			bool first = true;
			foreach (IDSElement child in operation.GetChildElements())
			{
				if ("Parameter" != child.getProperty("$metaclass"))
					continue;
				if (!first)
					signature.Append(',');
				string typeName = child.getProperty("$typeName");
				signature.Append(typeName == null ? string.Empty : typeName.Substring(typeName.LastIndexOf('.') + 1));
				first = false;
			}
			return signature.Append(')').ToString();
		}
	}
}
