/*
 * Shared creation step for members added to an interface. It resolves the code class behind the
 * parent model element, then takes the new node's descriptor either from an already attached code
 * element or from one a subclass builds by adding a member to that class. A descriptor is set only
 * when one was produced.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public abstract class InterfaceCreateNodePerformer : BasicCreateNodePerformer
	{
		protected override void DoCreate()
		{
			// Without a code class behind the parent there is nowhere to add a member, so creation
			// ends without setting any descriptor.
			SciClass parentDeclaringClass = CMUtil.FindCodeElement(Parent) as SciClass;
			if (parentDeclaringClass == null)
				return;

			UniqueNameDescriptor newUNDesc = null;

			SciElement attachedSciElement = GetAttachedSciElement();
			// An attached code element is reused as is; only when none exists does the subclass
			// create a new member in the class.
			if (attachedSciElement != null)
				newUNDesc = CMUtil.CreateUNDescriptor(attachedSciElement);
			else
				newUNDesc = CreateUNDescriptor(parentDeclaringClass);

			if (newUNDesc != null)
				SetDescriptor(newUNDesc);
		}

		protected abstract UniqueNameDescriptor CreateUNDescriptor(SciClass parentInterface);
	}
}
