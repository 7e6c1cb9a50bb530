/*
 * Edits field members shown in a class diagram through one line of inplace text. GetValue builds
 * that line from the stereotype, visibility sign, name or alias, type and initial value, following
 * the diagram's detail level and member format. CanSetValue and SetValue both take a copy of the
 * field and run TrySetValue. TrySetValue strips a stereotype and a visibility from the front of
 * the text, then reads the rest either as UML notation or as a C-style declaration that
 * CreateTestMember parses in the field's class. CanSetValue passes a template that holds the copy,
 * while SetValue passes a null template.
 */
using System;
using Elrevia.Together.OpenAPI3.Symbols;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Plugins;
using Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths.Elements;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.UI.Diagram;
using Elrevia.Together.ModelBasics.Values;
using Elrevia.Together.ModelBasics.InplaceParser;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.StructureConverter;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.UI.Dialogs.Properties;

using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths;
using System.Text;

namespace Elrevia.Together.ModelPerformers.Properties.Inplace {

	/// <summary>
	/// This performer is used to edit attributes in a diagram
	/// with a inplace editor. 
	/// </summary>
	public class AttributeInplacePropertyPerformer : BasicSCInplacePropertyPerformer {
		
		// static instance
		private static AttributeInplacePropertyPerformer _instance;
		/// <summary>
		/// Created on first access and reused after that.
		/// </summary>
		public static AttributeInplacePropertyPerformer Instance {
			get {
				if(_instance == null) {
					_instance = new AttributeInplacePropertyPerformer ();
				}
				return _instance;
			}
		}	
	
		/// <summary>
		/// Map different modifiers which are common. static and new.
		/// </summary>
		protected Hashtable MODIFIERS = new Hashtable();
		/// <summary>
		/// Maps SCI modifier keys to the model property names. TrySetValue passes this map to
		/// SciInplaceUtils.SetModifiers to copy modifiers from the parsed test field.
		/// </summary>
		private AttributeInplacePropertyPerformer () { 
			MODIFIERS [SciProperty.STATIC] = PROP_STATIC;
			MODIFIERS [SciProperty.READONLY] = "$ReadOnlyModifier";
			MODIFIERS [SciProperty.NEW] = PROP_NEW;
			MODIFIERS [SciProperty.CONST] = "$Const";
		}

        // each entity looks the same. the visibility first alias or name then type then default formatted
        /// <summary>
        /// Overwrites ValueDescriptor.getValue().
        /// </summary>
        protected override string GetValue (Element element, string propName) {
        	
        	Entity field = ModelSearchHelper.GetEntity(element);
        	
			// get format information
			ClassDgrMemberFormat format = this.GetMemberFormat (element);
			// The detail level decides which parts appear. At MINIMAL there is no visibility sign.
			// Type and initial value need DECLARATION or DEFINITION, and the initial value needs
			// DEFINITION.
			DiagramDetail detail = this.GetDetailLevel(element);

            // now construct
			StringBuilder insertText = new StringBuilder ();
			
			// name/alias
			string text = field.getPropertyValue(PROP_ALIAS);
			// The alias wins. A null or empty alias falls back to the plain name.
			if (text == null || text.Length == 0) {
				text = field.getPropertyValue(PROP_NAME);
			}
			insertText.Append (text);

			// type informations and initial value
			if(detail == DiagramDetail.DECLARATION || detail == DiagramDetail.DEFINITION) {
				string initialValue = field.getPropertyValue(PROP_INITIALVALUE);
			
				string typeInformation = SciInplaceUtils.ResolveRetType(field);
				// A blank type suppresses both the type and the initial value, since
				// AppendInitialValue is only called inside this branch.
				if (typeInformation != null && typeInformation.Trim().Length > 0) {
					// UML format appends the type through AppendType. Other formats append ":" and
					// the type directly. For example, name "count", type "int", initial "0" at
					// DEFINITION in a non-UML format gives "count:int=0".
					if ( format == ClassDgrMemberFormat.UML ) {
						this.AppendType(insertText, typeInformation);
						AppendInitialValue (initialValue, detail, insertText);
					} else {
						insertText.Append (":");
						insertText.Append (typeInformation);
						AppendInitialValue (initialValue, detail, insertText);
					}
				}
			}

			// visibility and stereotype
			if(detail != DiagramDetail.MINIMAL) {
				// Inserted at the front after the rest is built. The stereotype is inserted after
				// this, so the final order is stereotype, visibility, name, type, value.
				insertText.Insert (0, this.GetVisibilitySign(field.getPropertyValue(PROP_VISIBILITY)));
			}
						
			string stereotype = field.getPropertyValue(PROP_STEREOTYPE);
			if (stereotype != null && stereotype.Trim().Length > 0) {
				insertText.Insert (0, InplaceUtils.CreateStereotype(stereotype));
			}

			return insertText.ToString();
		}

		/// <summary>
		/// Append an initial value.
		/// </summary>
		private void AppendInitialValue (string initialValue, DiagramDetail detail, StringBuilder insertText) {
			// Only DEFINITION shows "=value". DECLARATION shows the type alone.
			if ( detail == DiagramDetail.DEFINITION && initialValue != null && initialValue.Length > 0) {
				insertText.Append ("=");
				insertText.Append (initialValue);
			}
		}
		

        /// <summary>
        /// Overwrites ValueDescriptor.trySetValue(element,propValue).
        /// </summary>
        protected override bool CanSetValue(Element element, string propName, string propValue, Element aTemplate) {
        	
        	Entity field = ModelSearchHelper.GetEntity(element);
        	
			// possible metaparams
			DiagramDetail detail = this.GetDetailLevel(element);
			
			// work on a copy of the field
			SciField fieldCopy = SciInplaceUtils.CreateMemberCopy(field) as SciField;
			// A member that does not copy to a SciField cannot be edited here.
			if ( fieldCopy == null ) return false;
			
			Element template = ModelAccess.getInstance().createEntityTemplate();
			// The copy is attached under "SciElement". TrySetValue's setPropertyValue calls all
			// receive this template.
			template.setObjectPropertyValue("SciElement", fieldCopy);
		
            // The edit is tested against the original field entity, but with the template that
            // carries the copy.
            return TrySetValue(field, propValue, fieldCopy, template, detail);
			
        }


        /// <summary>
        /// Overwrites ValueDescriptor.setValue(element,propNam,proValue).
        /// </summary>
        protected override Property SetValue (Element element, string propName, string propValue, Element template) {
			
			Property answer = null;
        
        	DiagramDetail detail = this.GetDetailLevel(element);
        	
        	Entity entity = ModelSearchHelper.GetEntity(element);
        	
        	SciField fieldCopy = SciInplaceUtils.CreateMemberCopy(entity) as SciField;
        	
        	// Returns a PropertyAdapter holding the untrimmed input on success. It returns null
        	// when there is no field copy or parsing fails.
        	if ( fieldCopy != null && this.TrySetValue (entity, propValue, fieldCopy, null, detail )) {
        		answer = new PropertyAdapter (propName, propValue, element);
           	}
			return answer;
        }


 		/// <summary>
 		/// Try to set a value.
 		/// </summary>				
        protected bool TrySetValue ( 
        		Entity entity, 
        		string propValue, 
        		SciField fieldCopy, 
        		Element template, 
        		DiagramDetail detail ) {
        			
			// parse the string
			propValue = propValue.Trim();
			
			// stereotype
			string stereotype = InplaceUtils.GetStereotype(propValue);
			// Each setPropertyValue that returns null aborts the whole edit with false. Text
			// without a stereotype clears any existing stereotype.
			if ( stereotype != null ) {
				if ( entity.setPropertyValue (PROP_STEREOTYPE, stereotype, template ) == null ) return false;
				propValue = InplaceUtils.CutStereotype(propValue);
			}
			else {
				entity.setPropertyValue (PROP_STEREOTYPE, (string)null, template );
			}

			// visibility
			string visibility = this.GetVisibility(propValue);
			// Visibility is optional. When none is given, the field's current visibility is left
			// as is at this step.
			if ( visibility != null ) {
				if ( entity.setPropertyValue (PROP_VISIBILITY, visibility, template ) == null ) return false;
				propValue = this.CutVisibility(propValue);
			}

			// uml style
			if ( this.IsUmlNotation(propValue) ) {
				// initial value
				string initialValue = this.GetInitialValue(propValue);
				// The order matters. The initial value is cut first, so the type parse never sees
				// "=...". The type is cut next, so only the name or alias remains.
				if ( initialValue != null ) { 
					if ( entity.setPropertyValue (PROP_INITIALVALUE, initialValue, template ) == null ) return false;
					propValue = this.CutInitialValue(propValue);
				}
				
				// type information
				string type = this.GetType(propValue);
				if ( type != null ) {
					if ( entity.setPropertyValue ("$typeName", type, template) == null ) return false;
					propValue = this.CutType(propValue);
				}
				
				// name/alias
				if (!InplaceUtils.SetNameOrAlias (entity, propValue, template)) return false;
			}
			// simple style
			else {
				
				// now try to create a test field
				bool changeType;
				// The simple style needs a class scope. When the field's scope is not a
				// SciClassPart, nothing else is set and the method still returns true.
				SciObject parentElement = fieldCopy.ContainingScope;
				SciClass scope = null;
				if ( parentElement is SciClassPart ) {
					scope = ((SciClassPart) parentElement).CorrespondingClass;
				}
			
				if ( scope != null ) {
					SciField testField = this.CreateTestMember(scope, propValue, entity, out changeType) as SciField;
					// Text that does not parse as a member, even with the default type, rejects
					// the edit.
					if ( testField == null ) return false;
					
					// set name info
					if ( entity.setPropertyValue(PROP_NAME, testField.Name, template) == null ) return false;

					// set type informations
					if ( changeType && entity.setPropertyValue("$typeName", testField.Type.GetText(), template) == null ) return false;

					// handle the initial value
					if ( testField.InitialValue != null ) {
						// An initial value written in the text replaces the stored one.
						if ( entity.setPropertyValue(PROP_INITIALVALUE, testField.InitialValue.GetText(), template) == null ) return false;
					}
					else {
						// When the user typed a type but no initial value, the stored initial
						// value is blanked at DECLARATION or DEFINITION. The result of that set is
						// not checked.
						if ( changeType ) {			// default format
							if ( detail == DiagramDetail.DECLARATION || detail == DiagramDetail.DEFINITION ) {
								entity.setPropertyValue(PROP_INITIALVALUE, "", template);
							}
						}
					}
					
					// read only, virtual,...
 					if (!SciInplaceUtils.SetModifiers(MODIFIERS, testField, entity, template)) return false;

					// visibility
					if (!SciInplaceUtils.SetVisibility(testField, entity, template)) return false;
				}
			}
			
			// success
			return true;
        }

			
		/// <summary>
		/// Create field.
		/// </summary>
		protected virtual SciElement CreateTestMember (
							SciClass scope,
							string text,
							Entity field,
							out bool changeType) {
			// The text gets ";" appended and is parsed as a member declaration of the class. If
			// that throws, "int " is put in front, e.g. "count" becomes "int count;". changeType
			// is then false, so the placeholder type is never written to the field. If both
			// attempts fail, the result is null.
			changeType = true;
			text += ";";
			SciElement testfield = null;
			SciGenericFactory gf = scope.Project.GetGenericFactory();
			try {
				testfield = gf.NewMember( text, scope );
			}
			catch ( SciGenericFactoryException ) {
				// retry with a default type
				text = "int " + text;
				changeType = false;
				try {
					testfield = gf.NewMember( text, scope );
				}
				catch (SciGenericFactoryException) {
				}
			}
			return testfield;

		}
    }
}
