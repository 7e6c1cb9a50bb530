/*
 * Describes one metaclass: its implementing and API type names, category, family, type and
 * internal flag, and which child node classes, link destinations and self links it allows. The
 * constructor takes its scalar values from a first MetaData record and then calls merge, which
 * later calls can repeat with more records to widen the allowed children and links without
 * creating duplicates. Query methods check membership against these collections and hand out
 * arrays copied from them, so callers cannot change the stored lists.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Collections;

namespace Elrevia.Together.Model3.Elements
{
	class MetaInfoImpl : Elrevia.Together.OpenAPI3.Model.Elements.MetaInfo
	{
		string registrationClass; // Canonical name of C# class implementing Model element, might be a generic base class if the specific class is not known (e.g. Entity))
		string metaclassName; // Canonical name of OpenAPI type (will be OpenAPI inteface, never a class)
		/// <summary>
		/// Child node metaclass names, kept free of duplicates by addChildNode.
		/// </summary>
		IList childNodeClasses;
		IDictionary linkDestinations; // linkMetaClass to destinations
		IList selfLinkClasses;
		string metaCategory = "Category_Node"; // most meta classes don't specify a category
		IDictionary surrogates; // surrogateImplName or surrogateIxfName to registered instance
		
		string metaFamily;
		string metaType;
		bool isInternal;

		/// <summary>
		/// Scalars come directly from this first record, so the merge call below changes none of
		/// them and serves to fill the collections.
		/// </summary>
		internal MetaInfoImpl(MetaData metaData)
		{
			childNodeClasses = new ArrayList();
			linkDestinations = new Hashtable();
			selfLinkClasses = new ArrayList();
			surrogates = new Hashtable();

			metaclassName = metaData.TheMetaclass;
			registrationClass = metaData.TheRegistrationClass;
			metaCategory = metaData.TheMetaCategory;
			isInternal = metaData.IsInternal;
			metaFamily = metaData.TheMetaFamily;
			metaType = metaData.TheMetaType;
			
			merge(metaData);
		}

		public virtual string TheMetaclass 
		{ 
			get { return metaclassName; }
		}

		public virtual string TheRegistrationClass 
		{ 
			get {  return registrationClass; }
		}

		public virtual string TheMetaFamily 
		{ 
			get { return metaFamily; }
		}

		public virtual string TheMetaType 
		{ 
			get { return metaType; }
		}

		public virtual bool IsInternal 
		{ 
			get { return isInternal; }
		}

		public virtual string TheMetaCategory 
		{ 
			get { return metaCategory; }
		}

		public string[] ChildNodes 
		{ 
			get {
				string[] result = new string[childNodeClasses.Count];
				childNodeClasses.CopyTo(result, 0);
				return result;
			}
		}

		public bool canHaveChildNode(string metaclass) 
		{ 
			return childNodeClasses.Contains(metaclass);
		}

		public string[] OutgoingLinks 
		{ 
			get {
				ICollection source = linkDestinations.Keys;
				string[] result = new string[source.Count];
				source.CopyTo(result, 0);
				return result;
			}
		}

		public bool canBeLinkSource(string linkMetaclass) 
		{
			// Hashtable returns null for an unregistered key, so this is true as soon as any
			// destinations list was merged for the link metaclass, even an empty one.
			return linkDestinations[linkMetaclass]!=null;
		}
		
		public bool canBeLinked(string linkMetaclass, string metaclass) 
		{
			// For example, with "Dep" mapped to ["Class", "Interface"], canBeLinked("Dep",
			// "Class") is true, while an unknown link metaclass or an unlisted target yields
			// false.
			IList links = linkDestinations[linkMetaclass] as IList;
			bool result = links!=null && links.Contains(metaclass);
			return result;
		}

		public string[] getLinkDestinations(string linkMetaclass) 
		{
			IList links = linkDestinations[linkMetaclass] as IList;
			if (links!=null) {
				string[] result  = new string[links.Count];
				links.CopyTo(result, 0);
				return result; 
			} else {
				return new string[0];
			}
		}

		public string[] SelfLinks 
		{ 
			get {
				string[] result = new string[selfLinkClasses.Count];
				selfLinkClasses.CopyTo(result, 0);
				return result;
			}
		}

		public bool canBeSelfLinked(string linkMetaclass) 
		{ 
			return selfLinkClasses.Contains(linkMetaclass);
		}

		internal void merge(MetaData metaData)
		{
			if (metaclassName == null) metaclassName = metaData.TheMetaclass;
			// The category is replaced only while it still holds the literal "Unknown", and the
			// other scalars only while they are null, so the first value set wins.
			if (metaCategory == "Unknown") metaCategory = metaData.TheMetaCategory;
			if (metaFamily == null) metaFamily = metaData.TheMetaFamily;
			if (metaType == null) metaType = metaData.TheMetaType; 
			// The internal flag can only switch on: once any merged record is internal, it stays
			// true.
			if (!isInternal && metaData.IsInternal) isInternal = metaData.IsInternal;

			IList childNodes = metaData.ChildNodes;
			if (childNodes != null) {
				foreach(string metaclass in childNodes) {
					addChildNode(metaclass);
				}
			}
			IDictionary outgoing = metaData.OutgoingLinks;
			if (outgoing != null) {
				foreach(DictionaryEntry entry in outgoing) {
					string linkMetaclass = entry.Key as string;
					addOutgoingLink(linkMetaclass, entry.Value as IList);
				}
			}
			IList selfLinks = metaData.SelfLinks;
			if (selfLinks != null) {
				foreach(string metaclass in selfLinks) {
					addSelfLink(metaclass);
				}
			}

			isInternal |= metaData.IsInternal;
		}

		private void addChildNode(string metaclass) 
		{
			if (!childNodeClasses.Contains(metaclass)) {
				childNodeClasses.Add(metaclass);
			}
		}

		private void addOutgoingLink(string linkMetaclass, IList destinations) 
		{
			if (destinations==null) return;

			// The first list for a link metaclass is stored as the same object passed in, not a
			// copy; later merges append to it, so an existing [A, B] merged with [B, C] becomes
			// [A, B, C].
			IList links = linkDestinations[linkMetaclass] as IList;
			if (links==null) {
				linkDestinations[linkMetaclass] = destinations;
			} else {
				for(int i=0;i<destinations.Count;i++) {
					if (!links.Contains(destinations[i])) {
						links.Add(destinations[i]);
					}
				}
			}
		}

		private void addSelfLink(string metaclass) 
		{
			if (!selfLinkClasses.Contains(metaclass)) {
				selfLinkClasses.Add(metaclass);
			}
		}

		private void merge(string surrogateIxfName, object type) 
		{
			surrogates[surrogateIxfName] = type;
		}
		
	}
}
