/*
 * Implicit constructor of a class that is a template instantiation; it can return the matching
 * implicit constructor of the template that class was instantiated from.
 */
using com.elrevia.tg.sci;
using Instantiations = Elrevia.SCI.Impl.Common.Instantiations;

namespace Elrevia.SCI.Impl.Common
{
	public class TemplateImplicitConstructor :
	ImplicitConstructor,
	SciTemplateChildInstantiation,
	com.elrevia.tg.sci.SciTemplateChildInstantiation
	{
		public TemplateImplicitConstructor (SciClass owner) : base (owner)
		{
		}

		SciObject SciTemplateChildInstantiation.InstantiatedObject {
			get {
				// The owner must implement SciTemplateInstantiation. A SourceClass template yields
				// a plain ImplicitConstructor, a ClassInstantiation yields another
				// TemplateImplicitConstructor, and any other kind yields null.
				SciClass instantiatedClass = (SciClass)((SciTemplateInstantiation)owner).InstantiatedTemplate;
				if (instantiatedClass is SourceClass) {
					return new ImplicitConstructor ((SciClass)instantiatedClass);
				}
				if (instantiatedClass is Instantiations.ClassInstantiation) {
					return new TemplateImplicitConstructor ((SciClass)instantiatedClass);
				}
				return null;
			}
		}

		private SciTemplateChildInstantiation AsSciTemplateChildInstantiation {
			get {
				return this;
			}
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciTemplateChildInstantiation.getInstantiatedObject ()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciTemplateChildInstantiation.InstantiatedObject;
		}
	}
}
