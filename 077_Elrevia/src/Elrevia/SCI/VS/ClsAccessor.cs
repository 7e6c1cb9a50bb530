/*
 * Wraps one property or event accessor from the Visual Studio code model as an element, and only
 * the get, set, let, add and remove kinds are accepted. The kind chosen at construction decides
 * the name prefix, whether a value parameter exists, and whether the getter or the setter is
 * re-read after a body change. The containing member and the parent element are both found by
 * looking up the code function's parent in the dependency project. The com.tormera interface
 * methods all route through the accessor property to the matching native interface members.
 */
using System;

using EnvDTE;

namespace Elrevia.SCI.VS
{
	public class ClsAccessor : ClsElement, SciAccessor, SciRoutine, com.tormera.openapi.sci.SciAccessor, com.tormera.openapi.sci.SciRoutine
	{
		private SciElementKind kind;
		private MethodBodyBlock body;
		private AccessorVariable parameter;
		
		/// <summary>
		/// Any kind other than the five accessor kinds throws NotSupportedException, so the other
		/// members can rely on kind being one of them.
		/// </summary>
		internal ClsAccessor (IDependencyProject clsProject, CodeFunction codeFunction, SciElementKind kind) : base (clsProject, (CodeElement)codeFunction)
		{
			this.body = null;
			switch (kind)
			{
					case SciElementKind.Property_Get:
					case SciElementKind.Property_Set:
					case SciElementKind.Property_Let:
					case SciElementKind.Event_Add:
					case SciElementKind.Event_Remove:
					break;
				default:
					throw new NotSupportedException ("ClsAccessor with SciElementKind: " + kind);
			}
			
			this.kind = kind;
		}

		/// <summary>
		/// For VB.NET, deleting a get or set accessor does not call the base delete; it only sets
		/// the parent's HasSetAccessor or HasGetAccessor flag. Other VB.NET kinds do nothing, and
		/// other languages use the base delete.
		/// </summary>
		internal override void Delete ()
		{
			if ("vbnet".Equals (((ClsObject)this).AsObject ().Language))
			{
				if (Kind == SciElementKind.Property_Set)
				{
					((SciElement)this.ParentSciObject).SciProperties[SciProperty.HasSetAccessor] = true;
				}
				else if (Kind == SciElementKind.Property_Get)
				{
					((SciElement)this.ParentSciObject).SciProperties[SciProperty.HasGetAccessor] = true;
				}
			}
			else
				base.Delete ();
		}

		/// <summary>
		/// Example: a function whose full name is N.C.Count with kind Property_Get gives the full
		/// name converted from verbatim form, then ".get_Count".
		/// </summary>
		public static String getQualifiedName (CodeFunction codeFunction, SciElementKind kind)
		{
			return ClsUtil.FullNameFromVerbatimForm (codeFunction.FullName, ClsUtil.getLanguage (codeFunction.Language)) + "." + nameWithAccessorPrefix (codeFunction, kind);
		}

		/// <summary>
		/// Uses the short name, so the same example gives "Count.get_Count".
		/// </summary>
		internal static String AccessorDisplayName (CodeFunction codeElement, SciElementKind kind)
		{
			return codeElement.Name + "." + nameWithAccessorPrefix (codeElement, kind);

		}

		private static String nameWithAccessorPrefix (CodeFunction codeElement, SciElementKind kind)
		{
			return getAccessorString (kind) + codeElement.Name;
		}

		/// <summary>
		/// Maps each accepted kind to its prefix; any other kind throws, though the constructor
		/// already rules those out.
		/// </summary>
		private static String getAccessorString (SciElementKind kind)
		{
			switch (kind)
			{
				case SciElementKind.Event_Add:
					return "add_";
				case SciElementKind.Event_Remove:
					return "remove_";
				case SciElementKind.Property_Get: 
					return "get_";
				case SciElementKind.Property_Set: 		
					return "set_";
				case SciElementKind.Property_Let: 		
					return "let_";
				default:
					throw new NotSupportedException ("SciElementKind: " + kind);
			}	
		}

		internal new CodeFunction GetElementSite ()
		{
			return (CodeFunction) ((ClsObject)this).GetCodeElement ();
		}

		/// <summary>
		/// Only set accessors have a parameter. It is created on the first read and the same
		/// AccessorVariable is returned afterwards; every other kind returns null.
		/// </summary>
		SciParameter SciAccessor.Parameter
		{
			get
			{
				if (this.Kind == SciElementKind.Property_Set)
				{
					if (this.parameter == null)
						this.parameter = new AccessorVariable (this);
					return this.parameter;
				}
				return null;
			}
		}

		/// <summary>
		/// Finds the element for the code function's parent in the project and casts it to a
		/// compound member.
		/// </summary>
		SciCompoundMember SciAccessor.ContainingMember
		{
			get
			{
				return (SciCompoundMember)((ClsObject)this).GetElementSite ().FindSciElement ((CodeElement)this.GetElementSite ().Parent, false);
			}
		}
		
		/// <summary>
		/// Returns this typed as SciAccessor so the explicit interface members can be reached from
		/// inside the class.
		/// </summary>
		private SciAccessor accessor
		{
			get
			{
				return this;
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return ((SciObject)this.accessor.ContainingMember).ContainingScope;
			}
		}

		/// <summary>
		/// A body can be set only when this element is writable, the value is a MethodBodyBlock,
		/// and the value's language equals this element's language.
		/// </summary>
		bool SciRoutine.CanSetBody(SciCodeBlock value)
		{
			if (((ClsObject)this).AsObject ().ReadOnly)
				return false;
			if (!(value is MethodBodyBlock))
				return false;
			if (!((SciObject)value).Language.Equals (((ClsObject)this).AsObject ().Language))
				return false;

			return true;
		}

		SciCodeBlock SciRoutine.Body
		{
			get
			{
				// Until a body has been set, each read builds a new MethodBodyBlock that is not
				// stored.
				return this.body != null ? this.body : new MethodBodyBlock(this);
			}
			// The previous body is released before the new one is stored and committed to code.
			// The locator on the parent member is built before the commit and applied after it, so
			// those steps must keep their order.
			set
			{
				if (this.body != null)
					this.body.ClearOwner();
				this.body = (MethodBodyBlock)value;

				ClsCompoundMember cmp = (ClsCompoundMember)this.ParentSciObject;
				ClsElement.ElementLocator sentry = new ClsElement.ElementLocator (cmp);
				this.body.CommitBody ((ClsObject)this);

				sentry.doSetLastCodeElement();

				// Get accessors rebind to the property's getter; every other kind, events
				// included, rebinds to the setter. Failures during rebinding are swallowed.
				if (Kind == SciElementKind.Property_Get)
				{
					try
					{
						this.adjustFor ((CodeElement)cmp.AsObject.Getter);
					}
					catch {}
				}
				else
				{
					try
					{
						this.adjustFor ((CodeElement)cmp.AsObject.Setter);
					}
					catch {}
				}

			}
		}

		/// <summary>
		/// The parent is looked up by the qualified name of the code function's parent.
		/// </summary>
		internal override SciObject ParentSciObject
		{
			get
			{
				return ((ClsObject)this).GetElementSite ().FindMember (ClsProject.GetQualifiedName ((CodeElement)this.GetElementSite ().Parent));
			}
		}

		internal override void MarkDeleted ()
		{
			DoMarkDeleted ();
		}

		public override SciElementKind Kind
		{
			get
			{
				return this.kind;
			}
		}

		/// <summary>
		/// Accessors report no references.
		/// </summary>
		internal override void visitReferences (SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{

		}

		com.tormera.openapi.sci.SciCompoundMember com.tormera.openapi.sci.SciAccessor.getContainingMember ()
		{
			return (com.tormera.openapi.sci.SciCompoundMember)this.accessor.ContainingMember;
		}

		com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciRoutine.getBody ()
		{
			return (com.tormera.openapi.sci.SciCodeBlock)((SciRoutine)this.accessor).Body;
		}

		void com.tormera.openapi.sci.SciRoutine.setBody (com.tormera.openapi.sci.SciCodeBlock block)
		{
			((SciRoutine)this.accessor).Body = (SciCodeBlock)block;
		}

		bool com.tormera.openapi.sci.SciRoutine.canSetBody (com.tormera.openapi.sci.SciCodeBlock block)
		{
			return ((SciRoutine)this.accessor).CanSetBody ((SciCodeBlock)block);
		}

		com.tormera.openapi.sci.SciParameter com.tormera.openapi.sci.SciAccessor.getParameter ()
		{
			return (com.tormera.openapi.sci.SciParameter)this.accessor.Parameter;
		}
	}
}
