/*
 * Creates a property in a class through the language helper's PasteNewMember, passing an options
 * table built from the template; on success afterCreateSciElement runs and a unique-name
 * descriptor is returned, otherwise null.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.InternalAPI.Diagnostics;

using Elrevia.SCI;
using Elrevia.SCI.Ext;


namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Create
{
	/// <summary>
	/// Property creation performer
	/// </summary>
	public class DelphiCreatePropertyPerformer : NamedElementCreateTier
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DelphiCreatePropertyPerformer(){}

		/// <see cref="NamedElementCreateTier.CreateUNDescriptor(SciElement,OpenAPI3.Model.Elements.Entity)" />
		/// <see cref="BasicCreateNodePerformer.CreateUNDescriptor (Entity, string, Entity)" />
		override protected UniqueNameDescriptor CreateUNDescriptor (SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor descriptor = null;
			SciClass sciClass = parentElement as SciClass;
			if (sciClass != null)
			{
				SciElement sciElement = createProperty(sciClass, template);
				if (sciElement != null)
				{
					afterCreateSciElement(sciElement, template);
					descriptor = SciUtils.CreateUNDescriptor(sciElement);
				}
			}
			return descriptor;
		}

		/// <summary>
		/// Returns null when the paste fails, throws, or yields something that is not a
		/// SciCompoundMember.
		/// </summary>
		private SciElement createProperty(SciClass sciClass, Entity template)
		{
			SciCompoundMember member = null;
			try
			{	
              
				// creation
				bool hasGetter = true;
				bool hasSetter = true;
				
				if(template!=null)
				{
				  NameCash.ExpectedPropertyName = SciUtils.getElementProperty(template,"$name");
				  
				  string hasGetterProperty = SciUtils.getElementProperty(template,"$Getter");
				  string hasSetterProperty = SciUtils.getElementProperty(template,"$Setter");
				  // Once either flag is present, each becomes true only on an exact match with
				  // bool.TrueString: $Getter "True" with $Setter missing gives a getter and no
				  // setter, and a lowercase "true" counts as false.
				  if (hasGetterProperty != null || hasSetterProperty != null)
				  {
					  hasGetter = bool.TrueString.Equals(hasGetterProperty);
					  hasSetter = bool.TrueString.Equals(hasSetterProperty);  
				  }            
				}

				string getterReference = SciUtils.getElementProperty(template, "getterReference");
				string setterReference = SciUtils.getElementProperty(template, "setterReference");				

				// The createGetter and createSetter keys are added only when requested, with empty
				// values; the reference and name entries are added every time, even when their
				// values are null.
				Hashtable optionHashTable = new Hashtable();
				if(hasGetter)
				  optionHashTable.Add("createGetter","");
				if(hasSetter)
				  optionHashTable.Add("createSetter","");
				optionHashTable.Add("getterReference",getterReference);
				optionHashTable.Add("setterReference",setterReference);
				optionHashTable.Add("name",SciUtils.getElementProperty(template,"$name"));
                
                SciLanguageHelper helper = sciClass.Project.GetLanguageHelper();           
				member = helper.PasteNewMember(SciElementKind.Property, sciClass, optionHashTable) as SciCompoundMember;
			}
			catch(System.Exception e)
			{
				// Exceptions are traced and swallowed, so the caller just sees a null member.
				DebugMonitor.TraceException(e, e);
			}
			finally
			{
				// Cleared in every case so the expected name set above does not carry over to a
				// later creation.
				NameCash.ExpectedPropertyName = null;
			}
			return member;
		}		
	}
}
