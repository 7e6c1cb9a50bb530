/*
 * Exposes a code-model class as string-named properties; the factory gives out a new
 * ClassPropertyPerformer for each call. Each method first resolves the model element to its
 * SciClass through CMUtil.FindCodeElement, then dispatches on the property name. Single values are
 * read by DoGetValue, checked by DoCanSetValue and written by DoSetValue, while DoProperties lists
 * every Extends or Implements target. The two name-to-index tables are static and are built lazily
 * on first use, so all instances share them. Each of these methods swallows exceptions, so a
 * failure shows up as a null value, false or an empty enumeration.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Exceptions;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using System.Collections;
namespace Elrevia.Together.ModelPerformers
{
	public class ClassPropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new ClassPropertyPerformer();
		}

	}

	public class ClassPropertyPerformer : SciPropertyPerformer
	{
		/// <summary>
		/// Maps each readable property name to its case index in DoGetValue; it stays null until
		/// the first DoGetValue call fills it.
		/// </summary>
		private static Hashtable _getValueSwitch = null;

		/// <summary>
		/// Maps each writable property name to its case index in DoSetValue; the numbering is
		/// separate from the read table's.
		/// </summary>
		private static Hashtable _setValueSwitch = null;

		public ClassPropertyPerformer()
		{
		}

		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
			// The table is filled in a local and published only when complete, so a reader never
			// sees a partial table; concurrent first calls may each build an identical table, and
			// the last assignment stays.
			if ( _getValueSwitch == null ) {
				// Holds 19 entries, indexes 0 to 18, matching the cases of the switch below.
				Hashtable temp = new  Hashtable(38, 0.5F);
				temp.Add("$name", 0);
				temp.Add("$file", 1);
				temp.Add("Namespace", 2);
				temp.Add("$abstract", 3);
				temp.Add("ExtendsText", 4);
				temp.Add("ImplementsText", 5);
				temp.Add("Visibility", 6);
				temp.Add("Sealed", 7);
				temp.Add("@stereotype", 8);
				temp.Add("Alias", 9);
				temp.Add("$persistence", 10);
				temp.Add("@author", 11);
				temp.Add("Version", 12);
				temp.Add("Since", 13);
				temp.Add("Package", 14);
				temp.Add("Body", 15);
				temp.Add("Extends", 16);
				temp.Add("Implements", 17);
				temp.Add("ReadOnly", 18);

				_getValueSwitch = temp;
		}
		
		   string sValue = null;
			
			// An element that does not resolve to a SciClass yields null without touching the
			// table.
			SciClass parentClass = CMUtil.FindCodeElement(objElement) as SciClass;
			if( parentClass == null ) {
				return sValue;
			}
			
			try {
				// A null or unknown name maps to -1 and falls to default, leaving null; for
				// example, "Sealed" looks up 7 and reads the Final flag as text.
				object switchIndex = (sPropertyName == null) ? null : _getValueSwitch[sPropertyName];
				switch((switchIndex == null) ? -1 : (int)switchIndex) {
					
					case 0:
							sValue = parentClass.Name;
						break;
					case 1:
						// A class with no containing file gives null.
						if( parentClass.ContainingFile != null ) {
							sValue = parentClass.ContainingFile.QualifiedName;
						}
						break;
					case 2:
							sValue = parentClass.Namespace;
						break;
					case 3:
							sValue = PropConverter.getInstance().Bool2Str(parentClass.SciProperties[SciProperty.Abstract]);
						break;
					case 4:
							sValue = SciUtils.GetInheritanceList( parentClass.ExtendsList.Inheritences );
						break;
					case 5:
							sValue = SciUtils.GetInheritanceList( parentClass.ImplementsList.Inheritences );
						break;
					case 6:
						   sValue = PropConverter.getInstance().Access2Str( SciUtils.GetSciElementAccess( parentClass ) );
						break;

					case 7:
							sValue = PropConverter.getInstance().Bool2Str(parentClass.SciProperties[SciProperty.Final]);
						break;

					// Cases 8 to 13 are all read from the class's doc comment, keyed by the
					// requested name itself, so adding a tag name only needs a table entry.
					case 8://Stereotype
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
						sValue = SciUtils.GetDocCommentProperty( parentClass, sPropertyName );
						break;
					case 14:
						sValue = parentClass.ContainingNamespace.QualifiedName;
						break;
					case 15:
					   sValue = (( SciObject ) parentClass).GetText();
						break;

					// Only the first entry of the extends list is used: its referenced class is
					// mapped back to a model element, and that element's unique-name ID is
					// returned as text. A target that is not a SciClass, or has no model element,
					// leaves null.
					case 16:
						System.Collections.IEnumerator enumerator = parentClass.ExtendsList.Inheritences.GetEnumerator();
						if( enumerator.MoveNext() ) {
							SciClass superClass = (enumerator.Current as SciInheritance).ReferencedElement as SciClass;
							if( superClass != null ) {
								Element superModelElement = CMUtil.FindModelElement( superClass );
								if( superModelElement != null ) {
									sValue = superModelElement.getUniqueName().getID().ToString();
								}
							}
						}

						break;
					// Same as case 16, but for the first implemented type only; DoProperties lists
					// all of them.
					case 17:
						System.Collections.IEnumerator iEnumerator = parentClass.ImplementsList.Inheritences.GetEnumerator();
						if( iEnumerator.MoveNext() ) {
							SciClass superClass = (iEnumerator.Current as SciInheritance).ReferencedElement as SciClass;
							if( superClass != null ) {
								Element superModelElement = CMUtil.FindModelElement( superClass );
								if( superModelElement != null ) {
									sValue = superModelElement.getUniqueName().getID().ToString();
								}
							}
						}

						break;
					case 18:
							sValue = IsReadOnly(objElement).ToString();
						break;
					default:
						break;
				}
				
			}catch(Exception)
			{
			}
			// An exception thrown inside a case is swallowed, and the value is returned as it
			// stood at that point.
			return sValue;
		}
	  

		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			bool can;
			// srcClass may be null here; for "$name" the call on it then throws, and the catch
			// reports false.
			SciClass srcClass = CMUtil.FindCodeElement( objElement ) as SciClass;

			try{
				switch( sPropertyName ){
					case "$abstract":
						can = SciUtils.CanSetSciProperty( srcClass, SciProperty.Abstract, PropConverter.getInstance().Str2Bool(sPropValue));
						break;

					case "Visibility":
					   can = SciUtils.CanSetSciElementAccess ( srcClass, PropConverter.getInstance().Str2Access(sPropValue) );
						break;
					case "$name":
						can = srcClass.CanSetName(sPropValue);
						break;
					case "Sealed":
						can = SciUtils.CanSetSciProperty( srcClass, SciProperty.Final, PropConverter.getInstance().Str2Bool(sPropValue));
						break;
					case "ExtendsText":
						can = CanSetExtendsList(srcClass, sPropValue);
						break;
					case "ImplementsText":
						can = CanSetImplementsList(srcClass, sPropValue);
						break;
					// Names not listed here, including read-only ones such as Body or Package,
					// report true; DoSetValue still returns false for those.
					default:
						can	= true;
						break;
				}
			}catch(Exception){
				can = false;
			}

			return can;
		}
	
		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{

			if (_setValueSwitch == null ) {
				// Holds 12 entries, indexes 0 to 11.
				Hashtable temp = new Hashtable(24, 0.5F);
				temp.Add("$abstract", 0);
				temp.Add("Visibility", 1);
				temp.Add("Sealed", 2);
				temp.Add("@stereotype", 3);
				temp.Add("Alias", 4);
				temp.Add("$persistence", 5);
				temp.Add("@author", 6);
				temp.Add("Version", 7);
				temp.Add("Since", 8);
				temp.Add("$name", 9);
				temp.Add("ExtendsText", 10);
				temp.Add("ImplementsText", 11);
				_setValueSwitch = temp;
			}
				
			bool can = false;
			// The trimmed value is used by every case except "$name", which assigns the untrimmed
			// sPropValue.
			string val = (sPropValue==null)?(null):(sPropValue.Trim());

			SciClass srcClass = CMUtil.FindCodeElement( objElement ) as SciClass;
			try {

				object switchIndex = (sPropName == null) ? null : _setValueSwitch[sPropName];
				switch ((switchIndex == null) ? -1 : (int)switchIndex) {
					case 0:
						can = SciUtils.SetSciProperty(srcClass, SciProperty.Abstract,  PropConverter.getInstance().Str2Bool(val));
						break;
					case 1:
						can =SciUtils.SetSciElementAccess ( srcClass, PropConverter.getInstance().Str2Access(val) );
						break;
					case 2:
						can =SciUtils.SetSciProperty ( srcClass, SciProperty.Final, PropConverter.getInstance().Str2Bool(val) );
						break;
					// Doc-comment tags are written under the requested name, mirroring cases 8 to
					// 13 of DoGetValue.
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8: 
						can =SciUtils.SetDocCommentProperty( srcClass, sPropName, val);
						break;
					case 9:
						// Success is assumed unless the Name setter throws.
						srcClass.Name = sPropValue;
						can = true;
						break;
					case 10:
						can = SetExtendsList(srcClass, val);
						break;
					case 11:
						can = SetImplementsList(srcClass, val);
						break;
					// Unknown names, and names that are only readable such as Body or Package,
					// return false.
					default:
						can		= false;
						break;
				}


			}catch(Exception){
				can = false;
			}
			return can;
		}


		protected override PropertyEnumeration DoProperties(Element objElement, string sPropertyName)
		{
			// A null or empty name falls back to the base listing.
			if( (sPropertyName==null) || string.Empty.Equals(sPropertyName) ){
			   return base.DoProperties(objElement, sPropertyName);
			}
			
			SciClass srcClass = CMUtil.FindCodeElement( objElement ) as SciClass;
			// Collects one PropertyAdapter per inherited type whose referenced class maps to a
			// model element; any other property name yields an empty enumeration.
			ArrayList vctAdapter = new ArrayList();

			try{
				switch( sPropertyName ){
					case "Extends":
						System.Collections.IEnumerator eItor = srcClass.ExtendsList.Inheritences.GetEnumerator();
						while (eItor.MoveNext()) {
							SciClass eClass =(eItor.Current as SciInheritance).ReferencedElement as SciClass;
							if( eClass != null ) {
								Element objEle = CMUtil.FindModelElement( eClass );
								if( objEle != null ) {
									vctAdapter.Add( new PropertyAdapter( "Extends", objEle.getUniqueName().getID().ToString(), null ) );
								}
							}
						}

						break;
					case "Implements":
						// Unlike case 17 of DoGetValue, every entry is listed; for example, a
						// class implementing two resolvable interfaces yields two Implements
						// adapters.
						System.Collections.IEnumerator iItor = srcClass.ImplementsList.Inheritences.GetEnumerator();
						while (iItor.MoveNext()) {
							SciClass eClass =(iItor.Current as SciInheritance).ReferencedElement as SciClass;
							if( eClass != null ) {
								Element objEle = CMUtil.FindModelElement( eClass );
								if( objEle != null ) {
									vctAdapter.Add( new PropertyAdapter( "Implements", objEle.getUniqueName().getID().ToString(), null ) );
								}
							}
						}

						break;
				}
			}catch(Exception){
			}

			// If an exception occurs partway through, the adapters collected so far are still
			// returned.
			return EnumerationConverter.CreatePropertyEnumeration( vctAdapter );
		}

		private bool SetExtendsList( SciClass srcClass, string sNames ) {
			bool rtn = true;

			if( srcClass == null ) {
				return false;
			}
			// The change is made on the model side, so the class must map to a model Entity.
			Entity entity = CMUtil.FindModelElement( srcClass ) as Entity;
			if( entity == null ) {
				return false;
			}
			// Blank or null input becomes a null array passed to ModifyInheritanceList; for
			// example, "A, B" splits into two names and is refused, because at most one superclass
			// is accepted.
			string[] arrNames = (sNames == null || sNames.Trim().Length <= 0)?(null):( sNames.Split( ',' ) );
			if( arrNames != null && arrNames.Length > 1 ) {
				return false;
			}
			rtn = CMUtil.ModifyInheritanceList( entity, arrNames, "Generalization Link", ( ( SciObject ) srcClass ).Project );
			return rtn;
		}

		private bool SetImplementsList( SciClass srcClass, string sNames ) {
			bool rtn = true;

			if( srcClass == null ) {
				return false;
			}
			Entity entity = CMUtil.FindModelElement( srcClass ) as Entity;
			if( entity == null ) {
				return false;
			}
			// There is no count limit here: any number of comma-separated names is passed on with
			// the Implementation Link kind.
			string[] arrNames = (sNames == null || sNames.Trim().Length <= 0)?(null):( sNames.Split( ',' ) );
			rtn = CMUtil.ModifyInheritanceList( entity, arrNames, "Implementation Link", ( ( SciObject ) srcClass ).Project );
			return rtn;
		}

		private bool CanSetExtendsList( SciClass srcClass, string sNames ) {
			bool can = false;

			if( srcClass == null ) {
				return can;
			}
			Entity entity = CMUtil.FindModelElement( srcClass ) as Entity;
			if( entity == null ) {
				return can;
			}
			// Blank or null input is accepted.
			if( sNames == null || sNames.Trim().Length == 0 ) {
				can =  true;
			}
			else {
				string[] arrNames = sNames.Split( ',' );
				//ClassFigures only has one extends relationship
				if( arrNames.Length <= 1 ) {
					// At least one element is always present, because Split never returns an empty
					// array. The name is trimmed and looked up in the class's project; an unknown
					// name leaves false.
					string sName = arrNames[ 0 ].Trim( );
					SciClass srcSuperClass = SciUtils.FindSciClass( sName, ( ( SciObject ) srcClass ).Project );
					if( srcSuperClass != null ) {
						can = SciUtils.CanExtendClass( srcClass, srcSuperClass );
					}
				}
			}
			return can;
		}

		private bool CanSetImplementsList( SciClass srcClass, string sNames ) {
			bool can = false;

			if( srcClass == null ) {
				return can;
			}
			Entity entity = CMUtil.FindModelElement( srcClass ) as Entity;
			if( entity == null ) {
				return can;
			}
			if( sNames == null || sNames.Trim().Length == 0 ) {
				can =  true;
			}
			else {
				string[] arrNames = sNames.Split( ',' );
				// Starts at true and stops at the first name that is unknown or cannot be
				// implemented; for example, "IA, IB" with IB unknown gives false.
				can = true;
				for( int i = 0; i < arrNames.Length; i++) {
					string sName = arrNames[ i ].Trim( );
					SciClass srcSuperClass = SciUtils.FindSciClass( sName, ( ( SciObject ) srcClass ).Project );
					if( srcSuperClass == null ) {
						can = false;
						break;
					}
					can = SciUtils.CanImplementsInterface( srcClass, srcSuperClass );
					if( !can ) {
						break;
					}
				}
			}
			return can;
		}
	}
}
