/*
 * Holds the shared create step for project-level nodes. It picks a parent namespace, then either
 * describes an already attached code element or asks the subclass to create a new one, and records
 * the resulting descriptor.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.ModelPerformers
{
	public abstract class ProjectCreatePerformer : BasicCreateNodePerformer
	{

		#region Abstract Methods

		protected abstract UniqueNameDescriptor CreateUNDescriptor(SciNamespace parentFolder);

		#endregion //Abstract Methods

        #region Protected Methods		

		protected override void DoCreate()
		{
			SciNamespace __parent = null;
			SciElement __firstElem = this.GetAttachedSciElement();

			// Under a project node, an attached namespace makes its own parent namespace the
			// target, so the existing element keeps its place. Without one, the project's root
			// namespace is used. Any other parent must itself resolve to a namespace.
			if ("Project".Equals(this.Parent.getUniqueName().getMetaclass()))
			{
				if (__firstElem != null && __firstElem is SciNamespace)
				{
					__parent = ((SciNamespace)__firstElem).ParentNamespace();
				}
				else
				{
					__parent = SciHelper.FindSciProject(this.Parent).RootNamespace;
				}
			}
			else
			{
				__parent = CMUtil.FindCodeElement(this.Parent) as SciNamespace;
			}
			if (__parent == null)
			{
				return;
			}

			UniqueNameDescriptor descriptor;
			// An attached element is described as it is, so the subclass creates nothing in that
			// case.
			if (__firstElem != null)
			{
				descriptor = CMUtil.CreateUNDescriptor(__firstElem);
			}
			else
			{
				descriptor = this.CreateUNDescriptor(__parent);
			}
			if (descriptor != null)
			{
				this.SetDescriptor(descriptor);
			}
		}

		/// <summary>
		/// An attached code element is enough to allow creation; otherwise the base class decides.
		/// </summary>
		protected override bool DoCanCreate()
		{
			if (this.GetAttachedSciElement() != null)
			{
				return true;
			}
			return base.DoCanCreate();
		}

        protected ProjectCreatePerformer()
        {
        }

		#endregion //Protected Methods
	}

}
