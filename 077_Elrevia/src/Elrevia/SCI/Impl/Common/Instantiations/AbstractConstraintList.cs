/*
 * Exposes a template's constraints as wrappers under both the .NET and the Java-style code-model
 * interfaces. A subclass supplies the template through Owner and the unwrapped constraints through
 * RealConstraints. Each read of Children wraps every real constraint in a new Constraint, and each
 * of those wraps its items in ConstraintItem objects as they are enumerated. The wrappers forward
 * reads to the real objects, resolve a constraint's parameter by name against the owner template,
 * and rebuild referenced template instantiations in that template's context. Text reads as the
 * empty string, and editing either reports false or throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	/// <summary>
	/// Subclasses provide two things: Owner, the template that parameter names are resolved
	/// against, and RealConstraints, the constraints to expose.
	/// </summary>
	internal abstract class AbstractConstraintList : SciTemplateParameterConstraintsList, SciContainer, com.elrevia.tg.sci.SciTemplateConstraintsList
	{
		protected abstract SciTemplate Owner
		{
			get;
		}

        protected abstract System.Collections.IEnumerable RealConstraints();

        #region constructors
        internal AbstractConstraintList() : base()
        {
        }
        #endregion

        #region internal variables, public properties

        #region SciTemplateParameterConstraintsList
        /// <summary>
        /// Builds a new list on every read, so each access yields fresh Constraint wrappers in the
        /// order RealConstraints returns them, and two reads never share wrapper objects. Every
        /// item must be a SciTemplateParameterConstraint, or the typed foreach cast throws
        /// InvalidCastException.
        /// </summary>
        private IEnumerable<SciTemplateParameterConstraint> Children
        {
            get
            {
                List<SciTemplateParameterConstraint> result = new List<SciTemplateParameterConstraint>();
                foreach (SciTemplateParameterConstraint c in RealConstraints())
                {
                    result.Add(new Constraint(this, c));
                }
                return result;
            }
        }

        IEnumerable SciTemplateParameterConstraintsList.Constraints
        {
            get
            {
                return Children;
            }
        }

        /// <summary>
        /// The getter always returns the empty string and the setter throws, consistent with
        /// CanSetText returning false.
        /// </summary>
        String SciTemplateParameterConstraintsList.Text
        {
            get
            {
                return "";
            }
            set
            {
				throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciTemplateParameterConstraintsList.CanSetText(String value)
        {
			return false;
        }

        IEnumerable SciContainer.Objects
        {
            get { return Children; }
        }
        #endregion

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
    		return false;
		}
        #endregion

		#region JSci functions
		
		/// <summary>
		/// Casts this to the .NET interface so that the Java-style methods below can reach its
		/// explicit implementations, which cannot be called through this directly.
		/// </summary>
		private SciTemplateParameterConstraintsList AsSciTemplateParameterConstraintsList
		{
			get 
			{
				return this as SciTemplateParameterConstraintsList;
			}
		}
		
		com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration com.elrevia.tg.sci.SciTemplateConstraintsList.getConstraints()
		{
			return new Impl.JSciEnum.SciTemplateConstraintEnumeration(AsSciTemplateParameterConstraintsList.Constraints);
		}
		
		string com.elrevia.tg.sci.SciTemplateConstraintsList.getText()
		{
			return AsSciTemplateParameterConstraintsList.Text;
		}

		void com.elrevia.tg.sci.SciTemplateConstraintsList.setText(string value)
		{
			AsSciTemplateParameterConstraintsList.Text = value;
		}

		bool com.elrevia.tg.sci.SciTemplateConstraintsList.canSetText(string value)
		{
			return AsSciTemplateParameterConstraintsList.CanSetText(value);
		}
		
		#endregion
		
		#region ---------- Inner classes ----------

		/// <summary>
		/// Wraps one real constraint and keeps the list it came from, so TemplateParameter and
		/// Owner resolve against that list's template rather than anything held by the real
		/// constraint.
		/// </summary>
		private class Constraint : ObjectImpl, SciTemplateParameterConstraint, com.elrevia.tg.sci.SciTemplateConstraint
		{
			private AbstractConstraintList owner;
			private SciTemplateParameterConstraint realConstraint;

			internal Constraint(AbstractConstraintList c, SciTemplateParameterConstraint rc)
			{
				owner = c;
				realConstraint = rc;
			}
			
			protected override SciObject CorrespondingObject
			{
				get
				{
					return realConstraint;
				}
			}

			#region SciTemplateParameterConstraint Members

			String SciTemplateParameterConstraint.TemplateParameterName
			{
				get
				{
					return realConstraint.TemplateParameterName;
				}
			}

			/// <summary>
			/// Searches the owner template's parameters in order and returns the first whose Name
			/// matches the real constraint's parameter name under ordinal, case-sensitive string
			/// Equals. For example, a constraint on "T" checked against parameters "K" and "V"
			/// yields null. Every parameter must be a SciTemplateNonSpecializedParameter, or the
			/// loop cast throws.
			/// </summary>
			SciTemplateNonSpecializedParameter SciTemplateParameterConstraint.TemplateParameter
			{
				get 
				{
					foreach (SciTemplateNonSpecializedParameter parameter in owner.Owner.TemplateParameterList.Parameters)
					{
						if (parameter.Name.Equals(realConstraint.TemplateParameterName))
							return parameter;
					}
					return null;
				}
			}

			/// <summary>
			/// This is an iterator, so wrapping happens lazily as the caller enumerates, and each
			/// enumeration creates new ConstraintItem objects.
			/// </summary>
			IEnumerable SciTemplateParameterConstraint.ConstraintItems
			{
				get 
				{
				    foreach (SciTemplateConstraintItem sci in realConstraint.ConstraintItems)
				    {
                        yield return new ConstraintItem(this, sci);
				    }
				
				}
			}

			SciTemplate SciTemplateParameterConstraint.Owner
			{
				get 
				{ 
					return owner.Owner;
				}
			}
			#endregion
			
			#region JSci functions
			
			private SciTemplateParameterConstraint AsSciTemplateParameterConstraint
			{
				get 
				{
					return this as SciTemplateParameterConstraint;
				}
			}
			
			com.elrevia.tg.sci.enums.SciTemplateConstraintItemEnumeration com.elrevia.tg.sci.SciTemplateConstraint.getConstraintItems()
			{
				return new Impl.JSciEnum.SciTemplateConstraintItemEnumeration(AsSciTemplateParameterConstraint.ConstraintItems);
			}
			
			/// <summary>
			/// A null from TemplateParameter, meaning no parameter name matched, passes through
			/// this reference cast as null.
			/// </summary>
			com.elrevia.tg.sci.SciTemplateParameter com.elrevia.tg.sci.SciTemplateConstraint.getTemplateParameter()
			{
				return (com.elrevia.tg.sci.SciTemplateParameter)AsSciTemplateParameterConstraint.TemplateParameter;
			}
			
			
			#endregion

			#region ---------- Inner classes ----------

			/// <summary>
			/// Wraps one item of a constraint. ReferencedElement's getter does real work and the
			/// Java getter forwards to it, while Kind, IsImplements and the other reference members
			/// throw.
			/// </summary>
			private class ConstraintItem : ObjectImpl, SciTemplateConstraintItem, SciReference, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciTemplateConstraintItem
			{
				private SciTemplateConstraintItem rci;
				private Constraint owner;

                
				internal ConstraintItem(Constraint owner_, SciTemplateConstraintItem rci_)
				{
          			rci = rci_;
					owner = owner_;
				}
			
				protected override SciObject CorrespondingObject
				{
					get
					{
						return rci;
					}
				}

				#region SciTemplateConstraintItem Members

				SciTemplateConstraintItemKind SciTemplateConstraintItem.Kind
				{
					get 
					{ 
						throw new Exception("The method or operation is not implemented.");
					}
				}

				bool SciTemplateConstraintItem.IsImplements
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
						// The real item must implement SciReference, or this cast throws. When it
						// refers to a template instantiation, a new ClassInstantiation is built on
						// every read; any other referenced element is returned unchanged.
						if (((SciReference)rci).ReferencedElement is SciTemplateInstantiation)
						{
							SciElement inst = ((SciReference)rci).ReferencedElement;
							SciClass instTemplate = (SciClass)((SciTemplateInstantiation)inst).InstantiatedTemplate;
							// The owner of the rebuilt instantiation is the template's containing
							// class if that is an instantiation or a child instantiation, and null
							// otherwise. This local hides the field of the same name.
							SciElement owner = instTemplate.ContainingClass as SciTemplateInstantiation;
							if (owner == null)
								owner = (SciElement)(instTemplate.ContainingClass as SciTemplateChildInstantiation);
							ArrayList parameters = new ArrayList();
							foreach (SciTemplateSpecializedParameter param in ((SciTemplateInstantiation)inst).SpecializedParameters)
							{
								// this.owner is needed because the local owner hides the field.
								// The chain runs from item to Constraint to its list to that
								// list's template, which serves as the context for re-creating
								// each specialized argument's type.
								parameters.Add(InstantiationType.Create(this, (SciElement)this.owner.owner.Owner, (SciType)param.Value));
							}
							SciTemplateInstantiation result = new ClassInstantiation(owner, (SciTemplate)instTemplate, parameters);
							return result;
						}
						else
							return ((SciReference)rci).ReferencedElement;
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

				String SciReference.ReferenceText
				{
					get
					{
						throw new Exception("The method or operation is not implemented.");
					}
					set
					{
						throw new Exception("The method or operation is not implemented.");
					}
				}

				bool SciReference.CanSetReferenceText(String text)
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
				#region JSci functions
				
				/// <summary>
				/// These follow the same cast pattern as the list's helper, one for each .NET
				/// interface that the Java-style methods forward to.
				/// </summary>
				private SciTemplateConstraintItem AsSciTemplateConstraintItem
				{
					get
					{
						return this as SciTemplateConstraintItem;
					}
				}
				
				private SciReference AsSciReference
				{
					get
					{
						return this as SciReference;
					}
				}
				
				int com.elrevia.tg.sci.SciTemplateConstraintItem.getKind()
				{
					return (int)AsSciTemplateConstraintItem.Kind;
				}
				
				bool com.elrevia.tg.sci.SciTemplateConstraintItem.isImplements()
				{
					return AsSciTemplateConstraintItem.IsImplements;
				}
				
				/// <summary>
				/// The Java-style methods cast between the two interface families and forward. A
				/// result that does not implement the Java-style type makes the cast throw.
				/// </summary>
				com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
				{
					return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
				}

				void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
				{
					AsSciReference.ReferencedElement = (SciElement)element;
				}

				bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
				{
					return AsSciReference.CanSetReferencedElement((SciElement)element);
				}

				string com.elrevia.tg.sci.SciReference.getReferenceText()
				{
					return AsSciReference.ReferenceText;
				}

				void com.elrevia.tg.sci.SciReference.setReferenceText(string text)
				{
					AsSciReference.ReferenceText = text;
				}
				bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
				{
					return AsSciReference.CanSetReferenceText(text);
				}
				
				com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
				{
					return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
				}
				#endregion
			}
      #endregion
		}
		#endregion
	}
}
