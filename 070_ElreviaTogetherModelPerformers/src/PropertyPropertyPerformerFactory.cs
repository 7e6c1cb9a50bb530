/*
 * Maps property-member model elements to their code compound members so that name, type,
 * accessors, modifiers, visibility, parameters and doc-comment tags can be read, checked and
 * written. Get, can-set and set each resolve the member first and then switch on PropConverter
 * constants. They turn booleans and access levels into strings and back through PropConverter. An
 * exception inside a switch is swallowed, so a failed get returns null and a failed can-set or set
 * returns false. DoHasProperty narrows what the base class offers by the parent's metaclass and
 * the element's kind.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.ModelPerformers
{
	public class PropertyPropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new PropertyPropertyPerformer();
		}
	}

	public class PropertyPropertyPerformer : SciPropertyPerformer
	{
		#region Protected Methods		
 
		/// <summary>
		/// When the element is not a compound member, member is null, and the cases that
		/// dereference it end in the catch below, leaving the result null.
		/// </summary>
		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
			string retValue = null;
			SciCompoundMember member = CMUtil.FindCodeElement(objElement) as SciCompoundMember;

               
			try
			{
				switch (sPropertyName)
				{
                    case PropConverter.PROP_ALIAS:
					case PropConverter.PROP_STEREOTYPE:                    
					case PropConverter.PROP_ASSOCIATES:
						retValue = SciUtils.GetDocCommentProperty(member, sPropertyName);
						break;
					// The Getter and Setter entries report whether an accessor of that kind
					// exists, given as a Bool2Str string.
					case PropConverter.PROP_GETTER:
						retValue = PropConverter.getInstance().Bool2Str(this.HasAccessor(member, SciElementKind.Getter));
						break;
					case PropConverter.PROP_NAME:
						retValue = member.Name;
						break;
					
					case PropConverter.PROP_SETTER:
						retValue = PropConverter.getInstance().Bool2Str(this.HasAccessor(member, SciElementKind.Setter));
						break;
					case PropConverter.PROP_STATIC:
						retValue = PropConverter.getInstance().Bool2Str(member.SciProperties[SciProperty.Static]);
						break;
					case PropConverter.PROP_NEW:
						retValue = PropConverter.getInstance().Bool2Str(member.SciProperties[SciProperty.ClassMember]);
						break;
					case PropConverter.PROP_VISIBILITY:
						retValue = PropConverter.getInstance().Access2Str(SciUtils.GetSciElementAccess(member));
						break;
					// Typename is null when the member has no type and otherwise gives the
					// canonical text; Shorttype gives the plain text.
					case PropConverter.PROP_TYPENAME:
						if (member.Type == null)
						{
							break;
						}
						retValue = member.Type.GetCanonicalText();
						break;
					case PropConverter.PROP_SHORTTYPE:
						retValue = member.Type.GetText();
						break;
					// Gives the ID of the model element mapped to the referenced code element, or
					// "-1" when none maps. A type that is not a SciReference fails the cast, and
					// the result is then null.
					case PropConverter.PROP_TYPEREF:
						Element modelElement = CMUtil.FindModelElement(((SciReference)member.Type).ReferencedElement);
						retValue = (modelElement != null) ? modelElement.getUniqueName().getID().ToString() : "-1";
						break;
					// Parameter text exists only for functions; any other member gives null.
					case PropConverter.PROP_PARAMS:
						if (! (member is SciFunction))
						{
							break;
						}
						retValue = ((SciFunction)member).ParameterList.Text;
						break;
					case PropConverter.PROP_ABSTRACT:
                                // A member whose parent model element has the metaclass
                                // "Interface" reports abstract as true, whatever its own Abstract
                                // flag says.
                                if ("Interface".Equals(objElement.getParent().getUniqueName().getMetaclass()))
						    {
							    retValue = PropConverter.getInstance().Bool2Str(true);
							    break;
						    }

						    retValue = PropConverter.getInstance().Bool2Str(member.SciProperties[SciProperty.Abstract]);

						break;
					case PropConverter.PROP_OVERRIDE:
						retValue = PropConverter.getInstance().Bool2Str(member.SciProperties[SciProperty.Override]);
						break;
					case PropConverter.PROP_VIRTUAL:
						retValue = PropConverter.getInstance().Bool2Str(member.SciProperties[SciProperty.Virtual]);
						break;
					// Uses bool.ToString, so the value is "True" or "False" rather than a Bool2Str
					// string.
					case PropConverter.PROP_READONLY:
                        retValue = this.IsReadOnly(objElement).ToString();
						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
			return retValue;
		}


		/// <summary>
		/// Names not listed, including alias, stereotype and associates, are allowed. An exception,
		/// such as a type that is not a SciReference or a null member, makes the answer false.
		/// </summary>
		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			bool retValue = false;			

			SciCompoundMember member = CMUtil.FindCodeElement(objElement) as SciCompoundMember;         

			try
			{
				switch (sPropertyName)
				{
					case PropConverter.PROP_VISIBILITY:
						retValue = SciUtils.CanSetSciElementAccess(member, PropConverter.getInstance().Str2Access(sPropValue));
						break;
					case PropConverter.PROP_NAME:
						retValue = member.CanSetName(sPropValue);
						break;
					case PropConverter.PROP_STATIC:
						retValue = SciUtils.CanSetSciProperty(member, SciProperty.Static, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case PropConverter.PROP_NEW:
						retValue = SciUtils.CanSetSciProperty(member, SciProperty.ClassMember, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case PropConverter.PROP_VIRTUAL:
						retValue = SciUtils.CanSetSciProperty(member, SciProperty.Virtual, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case PropConverter.PROP_ABSTRACT:
						retValue = SciUtils.CanSetSciProperty(member, SciProperty.Abstract, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case PropConverter.PROP_OVERRIDE:
						retValue = SciUtils.CanSetSciProperty(member, SciProperty.Override, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					// Both type-name forms are checked as the same reference text.
					case PropConverter.PROP_SHORTTYPE:
					case PropConverter.PROP_TYPENAME:						
						retValue = ((SciReference)member.Type).CanSetReferenceText(sPropValue);
						break;
					case PropConverter.PROP_PARAMS:
						if (! (member is SciFunction))
						{
							break;
						}
						retValue = ((SciFunction)member).ParameterList.CanSetText(sPropValue);
						break;
					// The value must parse as a non-negative integer model ID. For example "42" is
					// looked up, while "abc" leaves id at -1 and is refused. A number too large
					// for int throws OverflowException, which the outer catch turns into false.
					case PropConverter.PROP_TYPEREF:
						int id = -1;
						try
						{
							id = Convert.ToInt32(sPropValue);
						}
						catch (System.FormatException)
						{
						}
						if (id < 0)
						{
							break;
						}
						Element me = ModelAccess.getInstance().findElement(id);
						if (me == null)
						{
							break;
						}
						SciElement refElement = CMUtil.FindCodeElement(me);
						// The target must resolve to a code type before the reference itself is
						// asked.
						if (refElement == null || !(refElement is SciType))
						{
							break;
						}
						retValue = ((SciReference)member.Type).CanSetReferencedElement(refElement);
						break;
					default:
						retValue = true;
						break;
				}
			}
			catch (Exception)
			{
				retValue = false;
			}
			return retValue;
		}

		/// <summary>
		/// Trimmed prValue is used for doc-comment tags, visibility and the modifier flags. Name,
		/// type text, parameters and typeref use the untrimmed sPropValue.
		/// </summary>
		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{
			bool retValue = false;			

			String prValue = (sPropValue == null) ? null : sPropValue.Trim();

			SciCompoundMember member = CMUtil.FindCodeElement(objElement) as SciCompoundMember;

            
			try
			{
				switch (sPropName)
                {
                    case PropConverter.PROP_ALIAS:
                    case PropConverter.PROP_STEREOTYPE:					
					case PropConverter.PROP_ASSOCIATES:
						retValue = SciUtils.SetDocCommentProperty(member, sPropName, prValue);						
						break;
					case PropConverter.PROP_VISIBILITY:
						retValue = SciUtils.SetSciElementAccess(member, PropConverter.getInstance().Str2Access(prValue));
						break;
					// Reports success unless the name setter throws.
					case PropConverter.PROP_NAME:
						member.Name = sPropValue;
						retValue = true;
						break;
					case PropConverter.PROP_STATIC:
						retValue = SciUtils.SetSciProperty(member, SciProperty.Static, PropConverter.getInstance().Str2Bool(prValue));
						break;
					case PropConverter.PROP_NEW:
						retValue = SciUtils.SetSciProperty(member, SciProperty.ClassMember, PropConverter.getInstance().Str2Bool(prValue));
						break;
					case PropConverter.PROP_VIRTUAL:
						retValue = SciUtils.SetSciProperty(member, SciProperty.Virtual, PropConverter.getInstance().Str2Bool(prValue));
						break;
					case PropConverter.PROP_ABSTRACT:
						retValue = SciUtils.SetSciProperty(member, SciProperty.Abstract, PropConverter.getInstance().Str2Bool(prValue));
						break;
					case PropConverter.PROP_OVERRIDE:
						retValue = SciUtils.SetSciProperty(member, SciProperty.Override, PropConverter.getInstance().Str2Bool(prValue));
						break;
					// Both type-name forms write the same reference text.
					case PropConverter.PROP_TYPENAME:
					case PropConverter.PROP_SHORTTYPE:						
						((SciReference)member.Type).ReferenceText = sPropValue;
						retValue = true;
						break;
					case PropConverter.PROP_PARAMS:
						if (! (member is SciFunction))
						{
							break;
						}
						((SciFunction)member).ParameterList.Text = sPropValue;
						retValue = true;
						break;
					// Follows the same parse rules as in DoCanSetValue: a negative, unparsable or
					// unmatched ID leaves the result false.
					case PropConverter.PROP_TYPEREF:
						int id = -1;
						try
						{
							id = Convert.ToInt32(sPropValue);
						}
						catch (System.FormatException)
						{
						}
						if (id < 0)
						{
							break;
						}
						Element me = ModelAccess.getInstance().findElement(id);
						if (me == null)
						{
							break;
						}
						SciElement refElement = CMUtil.FindCodeElement(me);
						// A type reference that resolves reports true once it is assigned.
						if (refElement != null && refElement is SciType)
						{
							((SciReference)member.Type).ReferencedElement = refElement;
							retValue = true;
						}
						break;
				    default:
					    break;
				}				
			}
				
			catch (Exception)
			{
			}
			return retValue;
		}

		/// <summary>
		/// Can only narrow what the base class already allows. Abstract, static, virtual, override
		/// and visibility exist only when the owner's parent metaclass is "Class". Parameters exist
		/// only for code elements of kind Method, and keep the base answer when no code element is
		/// found.
		/// </summary>
		protected override bool DoHasProperty(string sPropName)
		{
			bool hasProperty = base.DoHasProperty(sPropName);
			if (hasProperty)
			{
				switch (sPropName)
				{
					case PropConverter.PROP_ABSTRACT:
					case PropConverter.PROP_STATIC:
					case PropConverter.PROP_VIRTUAL:
					case PropConverter.PROP_OVERRIDE:
					case PropConverter.PROP_VISIBILITY:
						hasProperty = "Class".Equals(this.PropertyOwner.getParent().getUniqueName().getMetaclass());
						break;
					case PropConverter.PROP_PARAMS:
						SciElement sciElem = CMUtil.FindCodeElement(this.PropertyOwner);
						if (sciElem != null)
						{
							hasProperty = sciElem.Kind == SciElementKind.Method;
						}
						break;
					default:
						break;
				}
			}
			return hasProperty;
		}

		/// <summary>
		/// Walks the member's Accessors and stops at the first one of the requested kind. Entries
		/// that are not SciAccessor are skipped, and an empty list gives false.
		/// </summary>
		private bool HasAccessor(SciCompoundMember member, SciElementKind accKind)
		{
			bool hasAccessor = false;
			IEnumerator iter = member.Accessors.GetEnumerator();
			while (iter.MoveNext())
			{
				SciAccessor acc = iter.Current as SciAccessor;
				if ((acc != null) && (acc.Kind == accKind))
				{
					hasAccessor = true;
					break;
				}
			}
			return hasAccessor;
		}
		#endregion //Protected Methods
	}
}
