/*
 * Helpers shared by classifier property performers: they list generic parameters, read template
 * parameter and constraint text, and list the source files of a class. The list helpers append
 * PropertyAdapter entries to a caller-supplied ArrayList instead of returning a new one. This lets
 * a caller gather several groups into one buffer before building a single enumeration.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util.Persistence;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.ModelPerformers.Properties.Adapters;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
	public abstract class ClassifierBasePropertyPerformer: SciPropertyPerformer
	{
		protected void retrieveGenericParameters(SciTemplate template, System.Collections.ArrayList buffer)
		{
			SciUtils.Generics.retrieveGenericParameters(template, buffer);
		}
				
		protected virtual string retrieveTemplateParametersText(SciTemplate template)
		{
			return template.TemplateParameterList.Text;
		}

		/// <summary>
		/// Null when the template has no constraints object.
		/// </summary>
		protected virtual string retrieveTemplateConstraintsText(SciTemplate template)
		{
			return (template.Constraints != null) ? template.Constraints.Text : null;
		}

		/// <summary>
		/// A single-part class adds one $file entry, and a partial class adds one per part in Parts
		/// order, so a file holding two parts appears twice. The entries have no element.
		/// </summary>
		protected void retrieveFiles(SciClass partialClass, System.Collections.ArrayList buffer)
        {
            if (partialClass.IsSingleParted)
            {
                buffer.Add(new PropertyAdapter("$file", partialClass.ContainingFile.QualifiedName, null));
                return;
            }
            //if is partial class, all files

            string qualifiedName;

            foreach (SciClassPart classPart in partialClass.Parts)
            {
                qualifiedName = classPart.ContainingFile.QualifiedName;

                buffer.Add(new PropertyAdapter("$file", qualifiedName, null));
            }
        }
	}
}
