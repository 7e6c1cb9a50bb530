/*
 * Exposes the properties of one model element, found by id, as int-keyed IPropertyData entries for
 * a property editor. The constructor fills the static metaclass table once and then looks up the
 * element. The element's metaclass picks a dispatch code, and that code selects a header bag from
 * PropertyPacker and a range of header ids to read. Reads come from the cached m_mapProperties.
 * The two setters map an id back to a model property name through the same bag, and a successful
 * set also updates the cached entry.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.Core.UI.PropertyEditors;

namespace Elrevia.Together.Core.Selection
{
	public class PropertiesImpl : IObjectPropertiesGate
	{
		private int m_id;
		private Element m_elm;
		private int m_nDispatchCode = 0;
		private string m_sMetaclass;
		private Hashtable m_mapProperties = new Hashtable();
		/// <summary>
		/// This table is static and shared by all instances; the first construction fills it, and
		/// it is only read afterwards.
		/// </summary>
		private static Hashtable m_mapTypeToDispatchCode = null;

		public PropertiesImpl(int nId)
		{
			c_PopulateMetaclasses();
			m_id = nId;
			m_elm = null;
			// This text is shown when the element cannot be found; update replaces it with the
			// real metaclass.
			m_sMetaclass = ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Metaclass.Unknown");
            // This must run after c_PopulateMetaclasses, because setupDispatchCode reads the
            // static table.
            update();
		}

		public int getID()
		{
			return m_id;
		}

		public int getDispatchCode()
		{
			return m_nDispatchCode;
		}

		public bool hasProperty(int nName)
		{
			return m_mapProperties.ContainsKey(nName);
		}

		public IPropertyData getPropertyData(int nName)
		{
			// Returns null for an id with no entry, because the Hashtable indexer returns null for
			// a missing key.
			return (IPropertyData) m_mapProperties[nName];
		}
		
		public bool canSetPropertyValue(int nName, string sNewValue)
		{
			bool bResult = false;

			// Code 0 means no header bag applies, so nothing can be set. The same holds when the
			// bag or this id's header is missing.
			if ( m_nDispatchCode != 0 )
			{
				PropertyHeaderBag data = PropertyPacker.getInstance().getHeaderBag(m_nDispatchCode);
				if ( data != null )
				{
					PropertyHeader header = data.getHeader(nName);
					if ( header != null )
					{
						// The element must be a PropertyMap, or the cast throws
						// InvalidCastException.
						bResult = ((PropertyMap)m_elm).canSetPropertyValue(header.ModelName, sNewValue);
						// The message box appears only when the element rejects the value, not
						// when the header lookup fails.
						if ( bResult == false )
						{
							MessageBox.Show(ResourcesAccess.ResManager.CallerResourceProvider()
								.GetString("PropertiesImpl.Error.Text"),
								ResourcesAccess.ResManager.CallerResourceProvider()
								.GetString("PropertiesImpl.Error.Caption"));
						}
					}
				}
			}
			return bResult;
		}

		public bool setPropertyValue(int nName, string sNewValue)
		{
			bool bResult = false;
			try
			{
				if ( m_nDispatchCode != 0 )
				{
					PropertyHeaderBag data = PropertyPacker.getInstance().getHeaderBag(m_nDispatchCode);
					if ( data != null )
					{
						PropertyHeader header = data.getHeader(nName);
						if ( header != null )
						{
							object retObj = ((PropertyMap)m_elm).setPropertyValue(header.ModelName, sNewValue);
							// A null return from the element counts as failure.
							bResult = !(retObj == null);
							if ( bResult )
							{
								// update in the hash
								IPropertyData data1 = getPropertyData(nName);
								if ( data1 != null )
								{
									data1.SetValue(sNewValue);
								}
							}
						}

					}
				}
			}
			catch ( Exception )
			{
			}
			// Any exception along the way, such as a failed cast, gives a false result.
			return bResult;
		}		

		public string EditProperty(int nName)
		{
			string sNewValue = null;
			IPropertyData data = getPropertyData(nName);
			if ( data != null )
			{
				PROPERTY_EDITOR edit = data.Editor;
				// Standard properties get no custom editor and return null. The returned string is
				// not applied to the element here.
				if ( edit != PROPERTY_EDITOR.STANDARD )
				{
					IPropertyEditor editor = PropEditorsFactory.GetEditor(edit);
					if ( editor != null )
					{
						sNewValue = editor.Execute(nName, this);
					}
				}

			}
			return sNewValue;
		}

		public string GetMetaclass()
		{
			return m_sMetaclass;
		}

		private bool update()
		{
			bool bRes = false;

			// With no model or no matching element, the object keeps dispatch code 0, the default
			// metaclass text and an empty property table.
			Model model = ModelAccess.getInstance();
			if ( model == null )
			{
				// no model
				return false;
			}

			// When no element is found, m_elm stays null and the dispatch code stays 0, so the
			// setters return false before they cast it.
			m_elm = model.findElement(m_id);

			if ( m_elm != null )
			{
				// update inner state
				m_sMetaclass = m_elm.getUniqueName().getMetaclass();
				setupDispatchCode(m_sMetaclass);

				// update properties
				updateProperties();

				bRes = true;
			}
			return bRes;
		}

		private void setupDispatchCode(string sMetaclass)
		{
			// A null metaclass returns before the reset, so the previous code stays.
			if ( sMetaclass == null )
			{
				return;
			}
			m_nDispatchCode = 0; //No Properties
			// For example, "Class" gives 5. A name missing from the table, which is matched
			// case-sensitively, leaves code 0.
			object nDispCode = m_mapTypeToDispatchCode[sMetaclass];
			if ( nDispCode != null )
			{
				m_nDispatchCode = (int)nDispCode;
			}
		}

		private void updateProperties()
		{
			// The table is cleared first because Add calls Hashtable.Add, which throws on a
			// repeated id.
			m_mapProperties.Clear();
			string name = m_elm.getUniqueName().getName();

			// For code 0 there are two read-only entries: id 1 holds the element name and id 2 the
			// metaclass, each with the same value and default.
			if ( m_nDispatchCode == 0 )
			{
				Add(1, ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Object.Name"), 
					ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Object.Description"), 
					name, 
					name,
					true, true);

				Add(2, ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Metaclass.Name"),
					ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Metaclass.Description"), 
					m_sMetaclass,
					m_sMetaclass, 
					true, true);

				return;
			}

			PropertyHeaderBag data = PropertyPacker.getInstance().getHeaderBag(m_nDispatchCode);
			if ( data != null )
			{
				// right now we work with property groups
				int nFirst = -1;
				int nLast = -1;

				// Each code picks an inclusive header id range that starts at 1. For example, code
				// 5 reads ids 1 to 16 and code 15 reads only id 1. A code not listed leaves nFirst
				// at -1, so no properties are added.
				switch ( m_nDispatchCode )
				{
					case 5:
					{
						nFirst = 1;
						nLast = 16;
						break;
					}
					case 4:
					{
						nFirst = 1;
						nLast = 13;
						break;
					}
					case 9:
					{
						nFirst = 1;
						nLast = 23;
						break;
					}
					case 10:
					{
						nFirst = 1;
						nLast = 18;
						break;
					}
					case 6:
					case 14:
					{
						nFirst = 1;
						nLast = 11;
						break;
					}
					case 7:
					{
						nFirst = 1;
						nLast = 20;
						break;
					}
					case 1:
					{
						nFirst = 1;
						nLast = 2;
						break;
					}
					case 3:
					case 22:
					case 30:
					case 31:
					{
						nFirst = 1;
						nLast = 6;
						break;
					}
					case 12:
					case 13:
					case 17:
					case 20:
					case 21:
					case 33:
					{
						nFirst = 1;
						nLast = 5;
						break;
					}
					case 11:
					{
						nFirst = 1;
						nLast = 10;
						break;
					}
					case 2:
					{
						nFirst = 1;
						nLast = 7;
						break;
					}
					case 8:
					{
						nFirst = 1;
						nLast = 14;
						break;
					}
					case 15:
					{
						nFirst = 1;
						nLast = 1;
						break;
					}
					case 16:
					case 23:
					case 18:
					case 19:
					case 24:
					case 25:
					case 27:
					case 26:
					case 28:
					case 29:
					{
						nFirst = 1;
						nLast = 4;
						break;
					}
					case 32:
					{
						nFirst = 1;
						nLast = 3;
						break;
					}
				}

				if ( nFirst > 0 && nLast > 0 )
				{
					FillOutPropertyData(data, nFirst, nLast);
				}
			}
			else
			{
				// When no header bag exists for the code, only the name entry is added, and unlike
				// the code-0 case it is writable.
				Add(1, ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Object.Name"), 
					ResourcesAccess.ResManager.CallerResourceProvider().GetString("PropertiesImpl.Object.Description"), 
					name, 
					name,
					false, true);
			}
		}

		/// <summary>
		/// Creates the entry with the standard editor and stores it under nPropId. It returns the
		/// entry so the caller can set its Editor.
		/// </summary>
		private PropertyDescription Add(int nPropId, string sName, string sDescription, string sValue, string sDefaultValue, bool blnReadOnly, bool blnVisible)
		{
			PropertyDescription data = new PropertyDescription(nPropId, sName, sDescription, sValue, sDefaultValue, blnReadOnly, blnVisible);
			m_mapProperties.Add(nPropId, data);
			return data;
		}

		private void FillOutPropertyData(PropertyHeaderBag data, int nFirst, int nLast)
		{
			PropertyHeader header = null;
			// Header ids double as property ids, which is why getPropertyData(nName) and
			// getHeader(nName) refer to the same property.
			for ( int i = nFirst; i <= nLast; i ++ )
			{
				header = data.getHeader(i);
				// Ids without a header, and headers naming a property the element lacks, are
				// skipped, so the stored ids can have gaps.
				if ( header == null )
				{
					continue;
				}

				if ( !((PropertyMap)m_elm).hasProperty(header.ModelName) )
				{
					// there is some schema violation
					continue;
				}
				// The current value also serves as the default. The entry is read-only when the
				// model property is not writable.
				string sValue = ((PropertyMap)m_elm).getPropertyValue(header.ModelName);
				bool blnReadOnly = (((PropertyMap)m_elm).getProperty(header.ModelName).isWritable() == false);
				PropertyDescription data2 = Add(i, header.DisplayName, header.Description,
					sValue,
					sValue,
					blnReadOnly, true);
				data2.Editor = header.Editor;
			}
		}

		/// <summary>
		/// Looks up the element again and sets the value by model name, with no header lookup and
		/// no cache update. It returns true whenever the element exists, whatever the set returns.
		/// </summary>
		private bool setPropertyValueByName(string sName, string sNewValue)
		{
			bool bRes = false;

			Model model = ModelAccess.getInstance();
			if ( model == null )
			{
				// no model
				return false;
			}
			m_elm = model.findElement(m_id);
			if ( m_elm != null )
			{
				((PropertyMap)m_elm).setPropertyValue(sName, sNewValue);
				bRes = true;
			}
			return bRes;
		}

		/// <summary>
		/// Fills the table that maps metaclass names to dispatch codes.
		/// </summary>
		private static void c_PopulateMetaclasses()
		{
			// Fills the table once per process; every later construction returns here.
			if ( m_mapTypeToDispatchCode != null )
			{
				return;
			}

			m_mapTypeToDispatchCode = new Hashtable();

			// Several metaclasses share a code, such as all diagram kinds under 2 and most link
			// kinds under 9. Hashtable.Add throws if the same name is added twice.
			m_mapTypeToDispatchCode.Add("Package Diagram", 2);
			m_mapTypeToDispatchCode.Add("Class Diagram", 2);
			m_mapTypeToDispatchCode.Add("Use Case Diagram", 2);
			m_mapTypeToDispatchCode.Add("State Diagram", 2);
			m_mapTypeToDispatchCode.Add("Activity Diagram", 2);
			m_mapTypeToDispatchCode.Add("Component Diagram", 2);
			m_mapTypeToDispatchCode.Add("Deployment Diagram", 2);
			m_mapTypeToDispatchCode.Add("Interaction Diagram", 2);
			m_mapTypeToDispatchCode.Add("Project", 1);
			m_mapTypeToDispatchCode.Add("Package", 3);
			m_mapTypeToDispatchCode.Add("Interface", 4);
			m_mapTypeToDispatchCode.Add("Class", 5);
			m_mapTypeToDispatchCode.Add("Attribute", 6);
			m_mapTypeToDispatchCode.Add("Operation", 7);
			m_mapTypeToDispatchCode.Add("Property", 8);
			m_mapTypeToDispatchCode.Add("Generalization Link", 9);
			m_mapTypeToDispatchCode.Add("Implementation Link", 9);
			m_mapTypeToDispatchCode.Add("Association Link", 9);
			m_mapTypeToDispatchCode.Add("Dependency Link", 9);
			m_mapTypeToDispatchCode.Add("Note Link", 9);
			m_mapTypeToDispatchCode.Add("Communicates Link", 9);
			m_mapTypeToDispatchCode.Add("Extends Link", 9);
			m_mapTypeToDispatchCode.Add("Includes Link", 9);
			m_mapTypeToDispatchCode.Add("Transition", 9);
			m_mapTypeToDispatchCode.Add("Aggregates Link", 9);
			m_mapTypeToDispatchCode.Add("Supports Link", 9);
			m_mapTypeToDispatchCode.Add("Object Flow", 9);
			m_mapTypeToDispatchCode.Add("Collaboration Link", 9);
			m_mapTypeToDispatchCode.Add("Pattern Link", 9);
			m_mapTypeToDispatchCode.Add("Message Link", 10);
			m_mapTypeToDispatchCode.Add("Note", 12);
			m_mapTypeToDispatchCode.Add("Object", 11);
			m_mapTypeToDispatchCode.Add("Actor", 13);
			m_mapTypeToDispatchCode.Add("Use Case", 14);
			m_mapTypeToDispatchCode.Add("Extension Point", 15);
			m_mapTypeToDispatchCode.Add("System Boundary", 16);
			m_mapTypeToDispatchCode.Add("State", 17);
			m_mapTypeToDispatchCode.Add("Internal Transition", 22);
			m_mapTypeToDispatchCode.Add("Deferred Event", 23);
			m_mapTypeToDispatchCode.Add("Start State", 18);
			m_mapTypeToDispatchCode.Add("End State", 19);
			m_mapTypeToDispatchCode.Add("Synchronization Bar", 20);
			m_mapTypeToDispatchCode.Add("History", 21);
			m_mapTypeToDispatchCode.Add("Activity", 24);
			m_mapTypeToDispatchCode.Add("Decision", 25);
			m_mapTypeToDispatchCode.Add("Signal Sending", 27);
			m_mapTypeToDispatchCode.Add("Signal Receipt", 26);
			m_mapTypeToDispatchCode.Add("Swimlane", 28);
			m_mapTypeToDispatchCode.Add("Component", 30);
			m_mapTypeToDispatchCode.Add("Subsystem", 29);
			m_mapTypeToDispatchCode.Add("Node", 31);
			m_mapTypeToDispatchCode.Add("Activation", 32);
			m_mapTypeToDispatchCode.Add("Conditional Block", 33);
		}
	}
}
