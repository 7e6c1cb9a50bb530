using System.Text;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A read-only property that lists, comma separated, the values a link performer keeps on the
	/// element's design element under one inner name (entries the delete performers cleared left
	/// out). Base of the extends, implements and instantiates texts.
	/// </summary>
	internal abstract class DesignPropertyListPerformer : PropertyPerformer
	{
		private readonly string innerPropertyName;

		protected DesignPropertyListPerformer(string propName, string innerPropertyName) : base(propName)
		{
			this.innerPropertyName = innerPropertyName;
		}

		protected override string GetValue(Element element, string propName)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			if (dsElement == null)
				return null;
			StringBuilder text = new StringBuilder();
			foreach (IDSProperty property in dsElement.GetProperties(innerPropertyName))
			{
				if (property.Value == null || property.Value.Length == 0)
					continue;
				if (text.Length > 0)
					text.Append(", ");
				text.Append(property.Value);
			}
			return text.ToString();
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}
	}

	/// <summary>"$ExtendsText": the classifiers the generalization links name ("@mod__extends").</summary>
	internal class ExtendsTextPropertyPerformer20 : DesignPropertyListPerformer
	{
		public ExtendsTextPropertyPerformer20() : base("$ExtendsText", "@mod__extends") { }
	}

	/// <summary>"$ImplementsText": the interfaces the implementation links name ("@mod__implements").</summary>
	internal class ImplementsTextPropertyPerformer20 : DesignPropertyListPerformer
	{
		public ImplementsTextPropertyPerformer20() : base("$ImplementsText", "@mod__implements") { }
	}

	/// <summary>"$Instantiates": the classifiers an instance specification's instantiates links name ("@classifier").</summary>
	internal class InstantiatesPropertyPerformer : DesignPropertyListPerformer
	{
		public InstantiatesPropertyPerformer() : base("$Instantiates", "@classifier") { }
	}
}
