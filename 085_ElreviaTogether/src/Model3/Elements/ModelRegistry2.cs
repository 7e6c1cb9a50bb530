/*
 * Extends the base registry so that each performer is also keyed by the registration class of the
 * element type it serves. While extensions load, performers are only collected. insert then pairs
 * every meta info with every performer descriptor and registers a performer under a class when the
 * meta-and-category comparator puts the descriptor's type above that class. Lookups rebuild the
 * same second key from their arguments through the apply overload for object arrays. Performers
 * seen so far are kept in myPerformers2, so metas loaded later are paired with them too.
 * pluginsLoadingFinished drops that set, so it must come after the last load that brings new
 * metas.
 */
namespace Elrevia.Together.Model3.Elements
{
	using System;
	using System.Collections;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Registrator;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using Elrevia.Together.OpenAPI3.Model.Extension.Update;
	using Elrevia.Together.OpenAPI3.ModuleManager;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

	internal class ModelRegistry2 : ModelRegistry
	{
		internal ModelRegistry2 ()
		{
		}

		/// <summary>
		/// Registers one performer per meta info whose class compares above the descriptor's type.
		/// With isTypeMetaInfo true, descriptors marked "NoElementItem" are collected and
		/// registered once afterwards under that marker instead of a class. A failure is logged for
		/// the single pair, and the loops go on.
		/// </summary>
		private void insert (ICollection metaValues, ICollection regDatas, bool isTypeMetaInfo)
		{
			IValueComparator metaAndCatCmp = ValueComparatorAccess.getMetaAndCategoryComparator2 ();
			object meta = null;
			object cat = null;
			// A set, so a descriptor seen for many meta infos is registered under the marker only
			// once.
			Hashset removedDescesptors = new Hashset ();

			// *** first insert new values **
			foreach (object val in metaValues)
			{
				MetaInfo metainfo = (MetaInfo) val;
				foreach (IRegistryItemDescriptor difical in regDatas)
				{
					try
					{
						if (ReferenceEquals (null, difical) || ReferenceEquals (null, difical.getDescriptor (0)))
							continue;

						meta = apply ((string) difical.getDescriptor (0), difical);
						if ("NoElementItem".Equals (meta))
						{	// removing of unneeded for current type registration records 
							if (isTypeMetaInfo)
								removedDescesptors.Add (difical);
							continue;
						}

						int res = metaAndCatCmp.compare (meta, metainfo);

						cat = metainfo.TheRegistrationClass;
						// Every descriptor that reached a comparison is remembered here, even when
						// it was not registered, so later loads can pair it with new metas.
						myPerformers2.Add (difical);

						if (res > 0)
							invokeNewPerformer (difical, cat);
					}
					catch (Exception e)
					{
						GlobalLog.Instance.Trace (90, "Logic error", "Model", this, "EXCEPTION! Item was not registered in ModelRegistry2", "Item was not registered: {0}", difical.RegistryItem);
						GlobalLog.Instance.TraceException ("Model", this, e);
					}
				}
			}

			// removing of unneeded for current type registration records
			foreach (IRegistryItemDescriptor difical in removedDescesptors)
			{
				invokeNewPerformer (difical, "NoElementItem");
			}
		}

		/// <summary>
		/// Registration-side key: property categories take the type from descriptor 2 and the
		/// others from descriptor 1. Lookups pass the descriptors from position 1 on, so descriptor
		/// 2 matches data[1] and descriptor 1 matches data[0] in the overload below.
		/// </summary>
		private object apply (string descriptor, IRegistryItemDescriptor difical)
		{
			object opa = null;
			switch (descriptor)
			{
			case "PostProperty":
			case "CProperty":
			case "PropertySetAux":
			case "ReferenceProperty":
			case "PostReferenceProperty":
				opa = difical.getDescriptor (2);
				break;
			case "FindElement":
			case "GetRegistrationClass":
				opa = "NoElementItem";
				break;
			default:
				opa = difical.getDescriptor (1);
				break;
			}
			return opa;
		}

		/// <summary>
		/// Lookup-side key matching the overload above. A MetaInfo argument is replaced by its
		/// registration class, and any other value is used as it is. Example: "CProperty" with data
		/// {x, mi} gives {"CProperty", mi.TheRegistrationClass}. Empty data makes data[0] or
		/// data[1] throw.
		/// </summary>
		private object apply (string descriptor, object[] data)
		{
			object opa = null;
			MetaInfo mi = null;
			switch (descriptor)
			{
			case "PostProperty":
			case "CProperty":
			case "PropertySetAux":
			case "ReferenceProperty":
			case "PostReferenceProperty":
				opa = data[1];
				if (!(opa is MetaInfo))
					break;
				mi = (MetaInfo) opa;
				opa = mi.TheRegistrationClass;
				break;
			case "FindElement":
			case "GetRegistrationClass":
				opa = "NoElementItem";
				break;
			default:
				opa = data[0];
				if (opa is MetaInfo)
				{
					mi = (MetaInfo) opa;
					opa = mi.TheRegistrationClass;
				}
				break;
			}
			return opa;
		}

		/// <summary>
		/// Like the base version, but the key array also holds the registration class, or the
		/// "NoElementItem" marker.
		/// </summary>
		private bool invokeNewPerformer (IRegistryItemDescriptor item, object category)
		{
			return myPerformerRegistrator.registerItem (
				new object[] { item.getDescriptor (0), category},
				item.getDescriptors (1), item.RegistryItem as OpenAPI3.Model.Extension.Performers.IPerformer);
		}
		protected internal override OpenAPI3.Model.Extension.Performers.IPerformer getPerformer (string category, params object[] descr)
		{
			return myPerformerRegistrator.getRegistryItem (
				new object[] { category, apply (category, descr)}, descr) as OpenAPI3.Model.Extension.Performers.IPerformer;
		}

		/// <summary>
		/// Returns the shared emptyPerformers list in place of null, so callers can always
		/// enumerate the result.
		/// </summary>
		protected override ICollection getPerformers (bool highestPriority, string category, params object[] descr)
		{
			ICollection result = myPerformerRegistrator.getRegistryItems (
				new object[] { category, apply (category, descr)}, descr, highestPriority);
			if (ReferenceEquals (null, result))
				result = emptyPerformers;
			return result;
		}

		protected internal override RegistryPair getPerformerWithRegValues (string category, params object[] descr)
		{
			return myPerformerRegistrator.getRegistryPair (
				new object[] { category, apply (category, descr)}, descr) as RegistryPair;
		}
		protected override ICollection getPerformersWithRegValues (bool highestPriority, string category, params object[] descr)
		{
			ICollection result = myPerformerRegistrator.getRegistryPairs (
				new object[] { category, apply (category, descr)}, descr, highestPriority);
			if (ReferenceEquals (null, result))
				result = emptyPerformers;
			return result;
		}

		/// <summary>
		/// Unlike the base version, performers are only gathered here. They are registered by the
		/// two insert calls at the end, once all meta infos from this load are known.
		/// </summary>
		protected internal override void loadModelExtensionProviders ()
		{
			IEnumerator enumerator = ExtensionManagerAccess.Manager.GetLoadedExtensions ("Module.ExtType.Model");
			if (null == enumerator)
			{
				return;
			}

			Hashset metas = new Hashset ();			// *** generation of valuesCollection for MetaNames
			ArrayList registrationDatas = new ArrayList ();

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
							// Null results for meta data without a registration class end up in
							// the set as well.
							object var = RegisterMetaData (metaDatas[i]);
							metas.Add (var);	// load meta
						}
					}
					IRegistryItemDescriptor[] perfs = modelExtensionProvider.Performers;
					if (null != perfs)
					{
						registrationDatas.AddRange (perfs);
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
							if (!descr.IsCachable)
							{
								CorePropertySupport.RegisterCoreProperty (descr.PropertyName);
							}
						}
					}
				}
			}

			// *** establishing of the new valueConditions
			if (metas.Count > 0x0000 && myPerformers2.Count > 0x0000)
				insert (metas, new ArrayList (myPerformers2), false);
			// Pairs all registered meta infos with the newly loaded performers; this pass also
			// handles the "NoElementItem" descriptors.
			if (registrationDatas.Count > 0x0000)
				insert (myMetainfos.Values, registrationDatas, true);
		}

		internal override void pluginsLoadingFinished ()
		{
			myPerformers2.Clear ();
			myPerformers2 = null;
		}

		private Hashset myPerformers2 = new Hashset (1500);
		private static ICollection emptyPerformers = new ArrayList ();
	}
}
