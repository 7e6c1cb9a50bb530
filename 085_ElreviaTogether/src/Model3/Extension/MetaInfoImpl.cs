/*
 * Holds the rules for one metaclass, read from MetaData: which child node metaclasses it may
 * contain, which target metaclasses each outgoing link metaclass may reach, which link metaclasses
 * may link it to itself, and its properties. Add can merge further MetaData into the same instance
 * without creating duplicate entries. Queries about children, link targets and metaclass identity
 * also follow the InheritedMetaclass chain through the shared ModelAccess instance.
 * NameProcessorManager maps metaclass names to NameProcessor instances and falls back to one
 * shared standard processor.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.Model3.Faults;

using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.ModuleManager.Update;
using Elrevia.Together.OpenAPI3.ModuleManager.Update.Types;

namespace Elrevia.Together.Model3.Extension{
		
	/// <summary>
	/// Zusatz-Infos
	/// </summary>
	internal class MetaInfoImpl : MetaInfo {
		private IList 		m_childNodes 		= null;
		/// <summary>
		/// Maps a link metaclass name to the IList of target metaclass names allowed for it.
		/// </summary>
		private IDictionary m_outgoingLinks		= null;
		private IList 		m_selfLinks 		= null;
		/// <summary>
		/// Property name to value; during a merge, the first MetaData that supplies a key keeps it.
		/// </summary>
		private IDictionary m_properties 		= null;
		private string		m_name	  		   	= null;
		private string 		m_inheritedMetaclass= null;
		private String 	    m_mc                = "Category_Node";
			
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		/// <param name="metaData"></param>
		internal MetaInfoImpl(MetaData metaData){
			m_childNodes	= new ArrayList();
			m_outgoingLinks	= new Hashtable();
			m_selfLinks	    = new ArrayList();
			m_properties	= new Hashtable();
			// Name, category and parent metaclass come from the first MetaData only; later Add
			// calls merge lists and properties but do not change them.
			m_name      = metaData.TheMetaclass;
			m_mc        = metaData.TheMetaCategory;
			m_inheritedMetaclass = metaData.InheritedMetaclass;

			Add(metaData);
		}

		#region MetaInfo Member

		public virtual string  TheMetaclass {
			get {
				return m_name;
			}
		}
		
		public virtual string InheritedMetaclass {
			get {
				return m_inheritedMetaclass;
			}
		}

		/// <summary>
		/// Walks up the inheritance chain. If this class is C, its parent is B, and B's parent is
		/// A, then asking for "A" fails at C, fails at B, and succeeds one level further up. A null
		/// name returns false.
		/// </summary>
		public bool HasMetaclass (string metaclass) {
			bool useRet = false;

			if (metaclass != null) {
				if (TheMetaclass == metaclass) {
					useRet = true;
				} else if (InheritedMetaclass != null) {
					if (InheritedMetaclass == metaclass) {
						useRet = true;
					} else {
						MetaInfo inheritedMetaInfo = ModelAccess.getInstance().getMetaInfo(InheritedMetaclass);
						useRet = inheritedMetaInfo.HasMetaclass(metaclass);
					}
				}
			}
			return useRet;
		}

		public virtual string  TheMetaCategory {
			get {
				return m_mc;
			}
		}
			
		public String[] ChildNodes {
			get {
				// Returns a copy, so callers cannot change the stored list.
				String[] result = new String[m_childNodes.Count];
				m_childNodes.CopyTo(result, 0);
				return result;
			}
		}

		public bool canHaveChildNode(string metaclass)  {
			// A direct name match is checked first. Otherwise the named metaclass and its
			// ancestors are tried, so if "B" inherits "A" and "A" is listed, then "B" is allowed.
			bool b_why = m_childNodes.Contains(metaclass);
			if (!b_why) {
				MetaInfo m_info = ModelAccess.getInstance().getMetaInfo(metaclass);
				b_why = canHaveChildNode(m_info);
			}
			return b_why;
		}

		public bool canHaveChildNode(MetaInfo metainfo) {

			bool b_why = m_childNodes.Contains(metainfo.TheMetaclass);
			if (!b_why && metainfo.InheritedMetaclass != null) {
				MetaInfo m_info = ModelAccess.getInstance().getMetaInfo(metainfo.InheritedMetaclass);
				b_why = canHaveChildNode(m_info);
			}
			return b_why;
		}
		
		public String[] OutgoingLinks {
			get {
				ICollection keys = m_outgoingLinks.Keys;
				String[] result = new String[keys.Count];
				keys.CopyTo(result, 0);
				return result;
			}
		}
			
		public bool canBeLinkSource(string linkMetaclass) {
			// Hashtable returns null for a missing key, so this is true only for link metaclasses
			// registered with a non-null target list.
			return (m_outgoingLinks[linkMetaclass] != null);
		}

		public bool canBeLinked(string linkMetaclass, string metaclass) {
			IList targetMetaclasses  = m_outgoingLinks[linkMetaclass] as IList;
			// If the link metaclass is unknown, the result is false with no further lookup;
			// otherwise the target's ancestors are tried after the direct name.
			bool b_why = (targetMetaclasses != null && targetMetaclasses.Contains(metaclass));
			if (!b_why && targetMetaclasses != null) {
				MetaInfo m_info = ModelAccess.getInstance().getMetaInfo(metaclass);
				b_why = canBeLinked(linkMetaclass, m_info);
			}
			return b_why;
		}

		public bool canBeLinked(string linkMetaclass, MetaInfo metainfo) {
			IList targetMetaclasses  = m_outgoingLinks[linkMetaclass] as IList;
			bool b_why = (targetMetaclasses != null && targetMetaclasses.Contains(metainfo.TheMetaclass));
			// Recursion stops at a metaclass with no InheritedMetaclass.
			if (!b_why && targetMetaclasses != null && metainfo.InheritedMetaclass != null) {
				MetaInfo m_info = ModelAccess.getInstance().getMetaInfo(metainfo.InheritedMetaclass);
				b_why = canBeLinked(linkMetaclass, m_info);
			}
			return b_why;
		}
			

		public String[] SelfLinks {
			get {
				String[] result = new String[m_selfLinks.Count];
				m_selfLinks.CopyTo(result, 0);
				return result;
			}
		}
			
		public bool canBeSelfLinked(string linkMetaclass) {
			// Only direct names are checked here; inheritance plays no part in self links.
			return m_selfLinks.Contains(linkMetaclass);
		}

		public IDictionary Properties {
			get {
				// Returns the internal dictionary itself, so any change a caller makes alters this
				// instance.
				return m_properties;
			}
		}

		#endregion

		#region Converter

		/// <summary>
		/// Merges MetaData into the existing lists. Null sections are skipped, and repeated child
		/// or self-link names are stored only once.
		/// </summary>
		internal void Add(MetaData metadata) {
					
			IList l_ChildMetaClasses = metadata.ChildNodes;
			if (l_ChildMetaClasses != null) {
				foreach (String s_ChildMetaClass in l_ChildMetaClasses) {
					Add(s_ChildMetaClass);
				}
			}
			IDictionary l_OutgoingLinks = metadata.OutgoingLinks;
			if (l_OutgoingLinks != null) {
				foreach (DictionaryEntry d_OutgoingLink in (IDictionary) l_OutgoingLinks) {
					String s_Key    = d_OutgoingLink.Key as String;
					IList  l_Values = d_OutgoingLink.Value as IList;

					Add(s_Key, l_Values);
				}
			}
			IList l_SelfLinks = metadata.SelfLinks;
			if (l_SelfLinks != null) {
				foreach (String s_SelfLink in l_SelfLinks) { 
					AddSelfLink(s_SelfLink);
				}
			}
			IDictionary l_Properties = metadata.Properties;
			if (l_Properties != null) {
				foreach (DictionaryEntry d_Property in (l_Properties)) {
					String s_Key   = d_Property.Key as String;
					object o_Value = d_Property.Value;
					// Properties that are already present are not overwritten, so the earliest
					// MetaData wins for each key.
					if (!m_properties.Contains(s_Key)) {
						Add(s_Key, o_Value);
					}
				}
			}
		}

		private void Add(string childmc) {
			if (!m_childNodes.Contains(childmc)) {
				m_childNodes.Add(childmc);
			}
		}

		private void Add(string linkmc, IList objectmcs) {
			if (objectmcs == null) return;

			IList l_ObjectMCs = m_outgoingLinks[linkmc] as IList;
			if (l_ObjectMCs == null) {
				// The first list for a link metaclass is stored as the same object, so later
				// merges append to that list.
				m_outgoingLinks[linkmc] = objectmcs;
				return;
			}

			for (int i = 0; i < objectmcs.Count; i ++) {
				if (!l_ObjectMCs.Contains(objectmcs[i])) {
					l_ObjectMCs.Add(objectmcs[i]);
				}
			}

		}

		private void AddSelfLink(string selflink) {
			if (!m_selfLinks.Contains(selflink)) {
				m_selfLinks.Add(selflink);
			}
		}

		private void Add(string property, Object value) {
			// Overwrites silently; the check in Add(MetaData) is what keeps the first value.
			m_properties[property] = value;
		}
		#endregion
	}


	/// <summary>
	/// NameProcessor-Verwaltung
	/// </summary>
	internal class NameProcessorManager : NameProcessorAccess {

		/// <summary>
		/// Der Standard-NameProcessor
		/// </summary>
		private static NameProcessor sProcessor = new StandardNameProcessor();

		/// <summary>
		/// Die Hashtable 
		/// </summary>
		private System.Collections.Hashtable m_Hashtable = new System.Collections.Hashtable();
				
		/// <summary>
		/// Konstruktor par défaut
		/// </summary>
		public NameProcessorManager() {
		}

		/// <summary>
		/// The first processor registered for a key wins; a second registration leaves the table
		/// unchanged and returns false.
		/// </summary>
		public  bool Register(string sShapeType, NameProcessor processor) {
			bool bRet = false;
			if (!m_Hashtable.ContainsKey(sShapeType)) {
				m_Hashtable.Add(sShapeType, processor);
				bRet = true;
			}

			return bRet;
		}
	
		public NameProcessor getNameProcessor(string sMetaclass) {
			NameProcessor sRet = null;
			// Lookups for metaclasses without a registered processor return the single static
			// StandardNameProcessor, which all instances share.
			sRet = m_Hashtable[sMetaclass] as NameProcessor;
			if (sRet == null) {
				sRet = sProcessor;
			}
			return sRet;
		}
	}
}
