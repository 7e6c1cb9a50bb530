/*
 * Builds and serves the model's extension registries: performer category manifests and their
 * groups, meta infos, performers, reference updaters and delta providers. The constructor first
 * reflects over the public static string fields of PerformerCategory and turns their
 * RegistrationInfo attributes into manifests, groups and the comparator lists of the performer
 * registrator. It then creates the three updater registrators. loadModelExtensionProviders fills
 * all registries from every loaded model extension. Lookups wrap the category into a one-element
 * key array and pass the remaining descriptors through. pluginsLoadingFinished is a hook that
 * subclasses override; here it does nothing.
 */
namespace Elrevia.Together.Model3.Elements
{
	using System;
	using System.Collections;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Registrator;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using Elrevia.Together.OpenAPI3.Model.Extension.Update;
	using Elrevia.Together.OpenAPI3.ModuleManager;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;
	using Elrevia.Together.Model3.PerformerMine;

	/// <summary>
	/// Holds every registry as instance state filled once per instance, so lookups only see what
	/// loadModelExtensionProviders has registered before them.
	/// </summary>
	internal class ModelRegistry
	{
		/// <summary>
		/// Keyed by the PerformerCategory field name, so each field gives exactly one manifest.
		/// </summary>
		private readonly System.Collections.Generic.IDictionary<string, PerformerCategoryManifest> performerCategory_Manifests = new System.Collections.Generic.Dictionary<string, PerformerCategoryManifest> ();
		/// <summary>
		/// Keyed by the group name, or by the category name when no "group" entry was given.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<string, CategoryGroupManifest> categoryGroup_Manifests = new System.Collections.Generic.Dictionary<string, CategoryGroupManifest> ();

		/// <summary>
		/// GetManifests_PerformerCategory must run first, because it is the only place that creates
		/// myPerformerRegistrator. The array length given to each updater registrator is the number
		/// of key positions it compares: three meta-and-category positions for node updaters, four
		/// meta-field positions for link updaters and one for collection updaters.
		/// </summary>
		internal ModelRegistry ()
		{
			// perfomerCategory_Manifests
			GetManifests_PerformerCategory ();

			ValueComparatorAccess.getStringComparator ();
			IValueComparator metaAndCategoryComparator = ValueComparatorAccess.getMetaAndCategoryComparator2 ();
			IValueComparator metaFieldComparator = ValueComparatorAccess.getMetaFieldComparator2 ();
			myNodeReferenceUpdaterRegistrator = new OrderedPriorityRegistrator (new IValueComparator[] { metaAndCategoryComparator, metaAndCategoryComparator, metaAndCategoryComparator });
			myLinkReferenceUpdaterRegistrator = new OrderedPriorityRegistrator (new IValueComparator[] { metaFieldComparator, metaFieldComparator, metaFieldComparator, metaFieldComparator });
			myReferenceCollectionUpdaterRegistrator = new OrderedPriorityRegistrator (new IValueComparator[] { metaFieldComparator });

			myDeltaProviders = new ArrayList ();
		}

		#region NewRegistry
		internal System.Collections.Generic.IDictionary<string, PerformerCategoryManifest>	PerformerCategory_Manifests	{ get { return performerCategory_Manifests; } }
		internal System.Collections.Generic.IDictionary<string, CategoryGroupManifest>		CategoryGroup_Manifests		{ get { return categoryGroup_Manifests; } }

		private void GetManifests_PerformerCategory ()
		{
			System.Collections.Generic.Dictionary<string, IValueComparator[]> comparator_2_argsList = new System.Collections.Generic.Dictionary<string, IValueComparator[]> ();

			// DeclaredOnly keeps inherited static fields out, so only the categories declared on
			// PerformerCategory itself are read.
			System.Reflection.FieldInfo[] fields = typeof (Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerCategory).GetFields (System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.DeclaredOnly);
			foreach (System.Reflection.FieldInfo fi in fields)
			{
				// The fields are static, so GetValue takes null; a field that is not a string
				// makes this cast throw.
				string category = (string) fi.GetValue (null);
				string name	= fi.Name;

				Elrevia.Together.OpenAPI3.Model.Extension.Performers.RegistrationInfo[] registrationInfos = (Elrevia.Together.OpenAPI3.Model.Extension.Performers.RegistrationInfo[]) fi.GetCustomAttributes (typeof (Elrevia.Together.OpenAPI3.Model.Extension.Performers.RegistrationInfo), false);

				// Both values are passed by ref into GetValues for each attribute on the field. A
				// later attribute with arguments replaces argsList, and a later "group" entry
				// replaces groupName.
				PerformerCategoryManifest.Argument[] argsList = null;
				string	groupName = null;

				foreach (Elrevia.Together.OpenAPI3.Model.Extension.Performers.RegistrationInfo registrationInfo in registrationInfos)
				{
					IValueComparator[] cmps;
					GetValues (registrationInfo, out cmps, ref argsList, ref groupName);

					// Only attributes with at least one comparator-bearing entry are keyed.
					// Dictionary.Add throws if a second attribute, or a second field with the same
					// value, brings comparators for an already keyed category.
					if (0 < cmps.Length)
						comparator_2_argsList.Add (category, cmps);
				}

				PerformerCategoryManifest manifest = new PerformerCategoryManifest (name, argsList, groupName);

				AddCategoryToGroup (groupName, manifest);
				performerCategory_Manifests.Add (name, manifest);
			}

			// The dictionary maps each category value to its ordered comparators, one per
			// descriptor position that a performer of that category is matched on.
			myPerformerRegistrator = new ComposedMultiOrderedRegistrator ((IDictionary) comparator_2_argsList);
		}

		private void AddCategoryToGroup (string groupName, PerformerCategoryManifest manifest)
		{
			string groupName_ = groupName ?? manifest.Category;	// using the category name as group name in the case groupName is not specified (useful for default and special categories, like Dummy, with no params)

			// A group that does not exist yet is created on the first category that names it, so
			// the categories of a group collect in field order.
			CategoryGroupManifest group = categoryGroup_Manifests.ContainsKey (groupName_) ? categoryGroup_Manifests[groupName_] : null;

			if (group == null)
			{
				group = new CategoryGroupManifest (groupName_);
				categoryGroup_Manifests [groupName_] = group;
			}

			group.addCategory (manifest);
		}

		/// <summary>
		/// Parses each "key:value" entry of one attribute. Only "category", "family" and "str" add
		/// a comparator and an argument. "group" sets the group name, "query-mode" is skipped and
		/// any other key throws. Example: "family:Element!" adds the meta-field comparator and an
		/// argument with class "family", value domain "Element" and mandatory true. An entry
		/// without a colon makes parts[1] throw for "group" and leaves an argument without a value
		/// domain for the three comparator keys.
		/// </summary>
		private void GetValues (Elrevia.Together.OpenAPI3.Model.Extension.Performers.RegistrationInfo ri, out IValueComparator[] cmps, ref PerformerCategoryManifest.Argument[] argsList, ref string groupName)
		{
			IValueComparator strCmp			= ValueComparatorAccess.getStringComparator ();
			IValueComparator metaAndCatCmp	= ValueComparatorAccess.getMetaAndCategoryComparator2 ();
			IValueComparator metaFieldCmp	= ValueComparatorAccess.getMetaFieldComparator2 ();

			System.Collections.Generic.List <IValueComparator> lcmps	= new System.Collections.Generic.List <IValueComparator> ();
			System.Collections.Generic.List <PerformerCategoryManifest.Argument> largsList = new System.Collections.Generic.List <PerformerCategoryManifest.Argument> ();

			for (int cnt = 0; cnt < ri.Count; cnt ++)
			{
				string args = ri[cnt];
				string[] parts = args.Split (':');

				// Starts with a null comparator class, so the check below adds only entries from
				// the three comparator keys.
				PerformerCategoryManifest.Argument arg = new PerformerCategoryManifest.Argument (null, null, false);

				switch (parts[0])
				{
				case "query-mode" : break;
				case "group" : groupName = parts[1]; break;
				case "category":
					lcmps.Add (metaAndCatCmp);
					arg.comparatorClass = parts[0];	 
					break;

				case "family":
					lcmps.Add (metaFieldCmp);
					arg.comparatorClass = parts[0];	 
					break;

				case "str":
					lcmps.Add (strCmp);
					arg.comparatorClass = parts[0];	 
					break;
				default:
					throw new InvalidOperationException ("Unknown predicate: " + parts[0]);
				}

				if (null != arg.comparatorClass)
				{
					if (1 < parts.Length)
					{
						// Trim('!') strips a trailing mark before it is stored, while EndsWith
						// still reads the untrimmed text to set mandatory.
						arg.valueDomain = parts[1].Trim ('!');
						if (parts[1].EndsWith ("!"))
							arg.mandatory = true;
					}
					largsList.Add (arg);
				}
			}

			// argsList is only replaced when this attribute has arguments, so an attribute holding
			// only "group" or "query-mode" keeps what an earlier attribute set.
			if (0 < largsList.Count)
				argsList = largsList.ToArray ();

			cmps = lcmps.ToArray ();
		}

		#endregion

		/// <summary>
		/// Meta data is keyed by its registration class. The first entry creates a MetaInfoImpl,
		/// and later entries with the same class are merged into it. Meta data without a
		/// registration class registers nothing and returns null.
		/// </summary>
		protected OpenAPI3.Model.Elements.MetaInfo RegisterMetaData (MetaData metaData)
		{
			MetaInfoImpl result = null;

			if (!ReferenceEquals (null, metaData.TheRegistrationClass))
			{
				// A Hashtable indexer gives null for a missing key, so this doubles as the
				// existence check.
				result	= myMetainfos[metaData.TheRegistrationClass] as MetaInfoImpl;
				if (ReferenceEquals (null, result))
				{
					result = new MetaInfoImpl (metaData);
					myMetainfos[metaData.TheRegistrationClass] = result;
				}
				else
					result.merge (metaData);
			}

			return result;
		}

		/// <summary>
		/// Returns a fresh array copy on each call, in Hashtable enumeration order, which is not
		/// registration order.
		/// </summary>
		internal MetaInfo[] MetaInfos
		{
			get
			{
				OpenAPI3.Model.Elements.MetaInfo[] metas = new OpenAPI3.Model.Elements.MetaInfo[myMetainfos.Count];
				myMetainfos.Values.CopyTo (metas, 0);
				return metas;
			}
		}

		/// <summary>
		/// Never returns null: a null or unregistered class falls back to the shared UnknownMI.
		/// </summary>
		internal OpenAPI3.Model.Elements.MetaInfo getMetaInfo (string regClass)
		{
			MetaInfo ret = null;
			if (null != regClass)
			{
				ret = myMetainfos[regClass] as OpenAPI3.Model.Elements.MetaInfo;
			}
			if (null == ret)
			{
				ret = UnknownMI;
			}
			return ret;
		}

		/// <summary>
		/// Descriptor 0 is the category, used as the only key in the category array. The
		/// descriptors from position 1 on are the values matched against that category's
		/// comparators. An item that is not an IPerformer is registered with a null item.
		/// </summary>
		private bool invokeNewPerformer (IRegistryItemDescriptor item)
		{
			if (ReferenceEquals (null, item) || ReferenceEquals (null, item.getDescriptor (0)))
				return false;

			return myPerformerRegistrator.registerItem (
				new object[] { item.getDescriptor (0)},
				item.getDescriptors (1), item.RegistryItem as OpenAPI3.Model.Extension.Performers.IPerformer);
		}
		protected internal virtual OpenAPI3.Model.Extension.Performers.IPerformer getPerformer (string category, params object[] descr)
		{
			return myPerformerRegistrator.getRegistryItem (new object[] { category }, descr) as OpenAPI3.Model.Extension.Performers.IPerformer;
		}
		protected internal ICollection getHighPriorityPerformers (string category, params object[] descr)
		{
			return getPerformers (true, category, descr);
		}
		protected internal ICollection getAllSuitablePerformers (string category, params object[] descr)
		{
			return getPerformers (false, category, descr);
		}
		/// <summary>
		/// highestPriority selects between only the top-priority matches and every suitable match;
		/// the two wrappers above fix it to true or false.
		/// </summary>
		protected virtual ICollection getPerformers (bool highestPriority, string category, params object[] descr)
		{
			return myPerformerRegistrator.getRegistryItems (new object[] { category }, descr, highestPriority);
		}

		protected internal virtual RegistryPair getPerformerWithRegValues (string category, params object[] descr)
		{
			return myPerformerRegistrator.getRegistryPair (new object[] { category }, descr) as RegistryPair;
		}
		protected internal virtual ICollection getHighPriorityPerformersWithRegValues (string category, params object[] descr)
		{
			return getPerformersWithRegValues (true, category, descr);
		}
		protected internal virtual ICollection getAllSuitablePerformersWithRegValues (string category, params object[] descr)
		{
			return getPerformersWithRegValues (false, category, descr);
		}
		protected virtual ICollection getPerformersWithRegValues (bool highestPriority, string category, params object[] descr)
		{
			return myPerformerRegistrator.getRegistryPairs (new object[] { category }, descr, highestPriority);
		}

		/// <summary>
		/// Registers under the descriptors from position 0, so the whole descriptor list is matched
		/// against the comparators set up in the constructor. A null descriptor returns false,
		/// otherwise true whatever the registrator does.
		/// </summary>
		protected bool RegisterNodeReferenceUpdater (IRegistryItemDescriptor descr)
		{
			if (ReferenceEquals (null, descr))
				return false;

			myNodeReferenceUpdaterRegistrator.registerItem (descr.getDescriptors (0), descr.RegistryItem);
			return true;
		}

		internal INodeReferenceUpdater getNodeReferenceUpdater (params object[] data)
		{
			OpenAPI3.Model.Extension.Update.INodeReferenceUpdater result = myNodeReferenceUpdaterRegistrator.getRegistryItem (data, true) as OpenAPI3.Model.Extension.Update.INodeReferenceUpdater;
			return result;
		}

		protected bool RegisterLinkReferenceUpdater (IRegistryItemDescriptor descr)
		{
			if (ReferenceEquals (null, descr))
				return false;

			myLinkReferenceUpdaterRegistrator.registerItem (descr.getDescriptors (0), descr.RegistryItem);
			return true;
		}

		internal ILinkReferenceUpdater getLinkReferenceUpdater (params object[] data)
		{
			OpenAPI3.Model.Extension.Update.ILinkReferenceUpdater result = myLinkReferenceUpdaterRegistrator.getRegistryItem (data, true) as OpenAPI3.Model.Extension.Update.ILinkReferenceUpdater;
			return result;
		}

		protected bool RegisterReferenceCollectionUpdater (IRegistryItemDescriptor descr)
		{
			if (ReferenceEquals (null, descr))
				return false;

			myReferenceCollectionUpdaterRegistrator.registerItem (descr.getDescriptors (0), descr.RegistryItem);
			return true;
		}

		internal IReferenceCollectionUpdater getReferenceCollectionUpdater (params object[] data)
		{
			OpenAPI3.Model.Extension.Update.IReferenceCollectionUpdater result = myReferenceCollectionUpdaterRegistrator.getRegistryItem (data, true) as OpenAPI3.Model.Extension.Update.IReferenceCollectionUpdater;
			return result;
		}

		/// <summary>
		/// No null or duplicate check: every provider passed in is kept, in call order.
		/// </summary>
		protected bool RegisterDeltaProvider (DeltaProvider dp)
		{
			myDeltaProviders.Add (dp);
			return true;
		}

		internal DeltaProvider[] getDeltaProviders ()
		{
			DeltaProvider[] result = new DeltaProvider[myDeltaProviders.Count];
			myDeltaProviders.CopyTo (result, 0);
			return result;
		}

		/// <summary>
		/// Walks every loaded model extension once. For each provider it registers, in this order,
		/// meta data, performers, the three kinds of reference updaters, delta providers and
		/// non-cachable properties. Null arrays are skipped, and enumerator items that are not
		/// IModelExtensionProvider are ignored.
		/// </summary>
		protected internal virtual void loadModelExtensionProviders ()
		{
			IEnumerator enumerator = ExtensionManagerAccess.Manager.GetLoadedExtensions ("Module.ExtType.Model");
			if (null == enumerator)
			{
				return;
			}

			while (enumerator.MoveNext ())
			{
				IModelExtensionProvider modelExtensionProvider = enumerator.Current as IModelExtensionProvider;
				if (!ReferenceEquals (null, modelExtensionProvider))
				{
					MetaData[] metaDatas = modelExtensionProvider.MetaDatas;
					if (null != metaDatas)
					{
						for (int i = 0; i < metaDatas.Length; i++)
						{
							RegisterMetaData (metaDatas[i]);
						}
					}
					IRegistryItemDescriptor[] perfs = modelExtensionProvider.Performers;
					if (null != perfs)
					{
						for (int i = 0; i < perfs.Length; i++)
						{
							invokeNewPerformer (perfs[i]);
						}

					}
					perfs = modelExtensionProvider.NodeReferenceUpdaters;
					if (null != perfs)
					{
						for (int i = 0; i < perfs.Length; i++)
						{
							RegisterNodeReferenceUpdater (perfs[i]);
						}
					}
					perfs = modelExtensionProvider.LinkReferenceUpdaters;
					if (null != perfs)
					{
						for (int i = 0; i < perfs.Length; i++)
						{
							RegisterLinkReferenceUpdater (perfs[i]);
						}
					}
					perfs = modelExtensionProvider.ReferenceCollectionUpdaters;
					if (null != perfs)
					{
						for (int i = 0; i < perfs.Length; i++)
						{
							RegisterReferenceCollectionUpdater (perfs[i]);
						}
					}
					DeltaProvider[] deltaProviders = modelExtensionProvider.DeltaProviders;
					if (null != deltaProviders)
					{
						for (int i = 0; i < deltaProviders.Length; i++)
						{
							RegisterDeltaProvider (deltaProviders[i]);
						}
					}
					IPropertyDescriptor[] pds = modelExtensionProvider.Properties;
					if (pds != null)
					{
						for (int i = 0; i < pds.Length; i++)
						{
							IPropertyDescriptor descr = pds[i];
							// Only properties that are not cachable are registered as core
							// properties.
							if (!descr.IsCachable)
							{
								CorePropertySupport.RegisterCoreProperty (descr.PropertyName);
							}
						}
					}
				}
			}
		}

		internal virtual void pluginsLoadingFinished ()
		{
			// nothing
		}

		/// <summary>
		/// Shared fallback returned by getMetaInfo, built from meta data with the name "Unknown"
		/// and empty other values.
		/// </summary>
		private static readonly OpenAPI3.Model.Elements.MetaInfo UnknownMI = new MetaInfoImpl (new UnknownMetaData ());
		private class UnknownMetaData : MetaData
		{
			public UnknownMetaData () : base ("", "Unknown", "") { }
		}

		protected OrderedPriorityRegistrator myNodeReferenceUpdaterRegistrator;
		protected OrderedPriorityRegistrator myLinkReferenceUpdaterRegistrator;
		protected OrderedPriorityRegistrator myReferenceCollectionUpdaterRegistrator;
		protected ComposedMultiOrderedRegistrator myPerformerRegistrator;

		protected ArrayList myDeltaProviders;
		/// <summary>
		/// Initial capacity 200 with load factor 0.5, so the table grows only after about 100 meta
		/// infos.
		/// </summary>
		protected Hashtable myMetainfos = new Hashtable (200, 0.5f);
	}
}
