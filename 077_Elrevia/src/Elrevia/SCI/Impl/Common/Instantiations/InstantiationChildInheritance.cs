/*
 * Wraps one inheritance entry of a template class so that it belongs to a class instantiation, and
 * answers both as an inheritance and as a reference to the inherited type. Source-reference reads
 * re-create the template's type arguments and member-access left side through InstantiationType,
 * with this wrapper as context. ReferencedElement returns a plain base unchanged. When the base is
 * itself a template instantiation, it builds a new ClassInstantiation whose arguments are
 * re-created under the owning class.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;
using com.elrevia.tg.util;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	internal class InstantiationChildInheritance : InstantiationChildElement, SciInheritance, Elrevia.SCI.Ext.SourceReferenceEx, com.elrevia.tg.sci.SciInheritance, com.elrevia.tg.sci.SciReference
	{
		internal InstantiationChildInheritance( SciClass owner, SciInheritance elemnt )
			: base( owner, elemnt )
		{
		}

		private SciInheritance Element { get{ return (SciInheritance)element; } }

		#region SourceReferenceEx Members

		bool Elrevia.SCI.Ext.SourceReferenceEx.UpdateNeeded
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns null when the template reference has no parameter list. Otherwise each template
		/// type argument is mapped to an InstantiationType created with this wrapper.
		/// </summary>
		System.Collections.IEnumerable Elrevia.SCI.Ext.SourceReferenceEx.Parameters
		{
			get
			{
				if ( ((Elrevia.SCI.Ext.SourceReferenceEx)element).Parameters != null )
					return AlgUtil.Map( ((Elrevia.SCI.Ext.SourceReferenceEx)Element).Parameters, o=> InstantiationType.Create( this, (SciType)o ) );
				return null;
			}
		}

		/// <summary>
		/// The reference name is returned as the template's own, without instantiation.
		/// </summary>
		SciReference Elrevia.SCI.Ext.SourceReferenceEx.ReferenceName
		{
			get
			{
				return ((Elrevia.SCI.Ext.SourceReferenceEx)Element).ReferenceName;
			}
		}

		SciReference Elrevia.SCI.Ext.SourceReferenceEx.LeftSideOfMemeberAccess
		{
			get
			{
				return InstantiationType.Create( this, (SciType)((Elrevia.SCI.Ext.SourceReferenceEx)Element).LeftSideOfMemeberAccess );
			}
		}

		string Elrevia.SCI.Ext.SourceReferenceEx.ReferenceNamespaceAliaseQualifier
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region SciInheritance Members

		SciClass SciInheritance.Inheritor
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciInheritance.Implementation
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion

		#region SciReference Members

		SciElement SciReference.ReferencedElement
		{
			get
			{
				// Classifies the template's referenced element: Parametrized for a template
				// instantiation, Normal for any other non-null element, and Unknown for null.
				SciElement element = ((SciReference)Element).ReferencedElement;
				SciTypeKind kind = SciTypeKind.Unknown;

				if( element is SciTemplateInstantiation )
					kind = SciTypeKind.Parametrized;
				else if( element != null )
					kind = SciTypeKind.Normal;

                switch (kind)
                {
                    case SciTypeKind.Normal:
                        return element;
                    case SciTypeKind.Parametrized:
                        {
                            // For a base written like Base<T>, template is the Base template class
                            // behind that instantiation.
                            SciClass template = (SciClass)((SciTemplateInstantiation)element).InstantiatedTemplate;
                            // The new instantiation lives under the template's containing class
                            // when that class is a template instantiation or an instantiation
                            // child. If it is neither, or null, containingTemplate is null.
                            SciElement containingTemplate = template.ContainingClass as SciTemplateInstantiation
                                                            ??
                                                            (SciElement)
                                                            (template.ContainingClass as
                                                             SciTemplateChildInstantiation);

                            ArrayList parameters = new ArrayList();

                            // Each specialized argument value is re-created by
                            // InstantiationType.Create with owner as context and wrapped in
                            // TypeOnRE. So in class D : Base<T>, the argument T is taken in the
                            // context of the instantiated D rather than the template.
                            foreach (
                                SciTemplateSpecializedParameter parameter in
                                    ((SciTemplateInstantiation)element).SpecializedParameters)
                                parameters.Add(new TypeOnRE(InstantiationType.Create(null, owner, (SciType)parameter.Value)));

                            // Each read creates a new ClassInstantiation, so callers get a freshly
                            // built object every time.
                            ClassInstantiation ret = new ClassInstantiation(containingTemplate, (SciTemplate)template, parameters);

                            // The TypeOnRE wrappers get their owner only after ret exists, because
                            // ret is built from the list they sit in. Without this step they would
                            // not have the new instantiation as their owner.
                            foreach (TypeOnRE typeref in parameters)
                                typeref.SetOwner(ret);

                            return ret;
                        }
                    default:
                        break;
                }

			    // Reached only for Unknown, which is when the template reference resolves to null.
			    return null;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		string SciReference.ReferenceText
		{
			get
			{
				// The reference text is the template's text, unchanged.
				return ((SciReference)Element).ReferenceText;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciObject SciReference.Owner
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion

		#region SciInheritance Members

		private SciInheritance AsSciInheritance { get { return this; } }

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciInheritance.getInheritor()
		{
			return  (com.elrevia.tg.sci.SciClass)(AsSciInheritance.Inheritor);
		}

		bool com.elrevia.tg.sci.SciInheritance.isImplementation()
		{
			return  AsSciInheritance.Implementation;
		}

		#endregion

		#region SciReference Members

		private SciReference AsSciReference { get { return this; } }

		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			return  (com.elrevia.tg.sci.SciElement)(AsSciReference.ReferencedElement);
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			AsSciReference.ReferencedElement = (SciElement)element;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return  AsSciReference.CanSetReferencedElement((SciElement)element);
		}

		string com.elrevia.tg.sci.SciReference.getReferenceText()
		{
			return  AsSciReference.ReferenceText;
		}

		void com.elrevia.tg.sci.SciReference.setReferenceText(string text)
		{
			AsSciReference.ReferenceText = text;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
		{
			return  AsSciReference.CanSetReferenceText(text);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)(AsSciReference.Owner);
		}

		#endregion
	}
}
