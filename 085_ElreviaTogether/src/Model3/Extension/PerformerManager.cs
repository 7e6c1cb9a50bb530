/*
 * Chooses which registered performer factory serves a given operation type and descriptor, and
 * holds the metaclass metadata that scoring needs. Loader notifications trigger ReloadProviders,
 * which refills the metadata and the per-operation factory lists from the loaded model extension
 * providers through RegisterMetaData and RegisterPerformerFactory. getPerformer asks
 * getPerformerFactory, which scores each candidate's descriptor category by category with
 * CalculateWeight, narrows the field with UpdateWeights and caches the winner in
 * lastPerformerCache. Every registration empties that cache, so choices are recomputed once the
 * registered set changes.
 */
namespace Elrevia.Together.Model3.Extension
{
	using System;
	using System.Collections;
	using System.Text;

	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using Elrevia.Together.OpenAPI3.Notify;

	internal class PerformerManager : EventListener
	{
		/// <summary>
		/// Source of PerformerPair ids: starts at 1, grows by one per accepted factory registration
		/// and is never reset, not even by ReloadProviders, so ids stay distinct as the weightTable
		/// keys require.
		/// </summary>
		private int				performerIDGenerator	= 1;
		/// <summary>
		/// FactoryCacheKey to the factory last chosen for it; ClearCaches empties it on every
		/// metadata or factory registration, because either can change which candidate wins.
		/// </summary>
		private Hashtable		lastPerformerCache		= new Hashtable();
		/// <summary>
		/// Metaclass name to MetaInfoImpl; ReloadProviders does not clear it, and re-registered
		/// metadata reuses the existing entry.
		/// </summary>
		private Hashtable		metaDataCache			= new Hashtable();
		/// <summary>
		/// Operation type to an IList of PerformerPair in registration order; ReloadProviders
		/// empties it before re-registering.
		/// </summary>
		private Hashtable		performerFactoryCache	= new Hashtable();

		public PerformerManager()
		{
			// Only subscribes; no provider is read here, so the lists stay empty until the first
			// loader notification or a direct Register call.
			NotificationControllerAccess.GetInstance().SubscribeToNotifications( TgEventOpenAPIConstants.LOADERCATEGORY, this );
		}

		/// <summary>
		/// All updates are made in this function. Read information from the OpenAPI # model.
		/// </summary>
		/// <param name="objEvent">The notification event</param>
		/// <returns>OK always.</returns>
		public int Notify( TgEvent objEvent )
		{
			//We subscribed to plug-in initialization events only.
			int nCategory = objEvent.Category;
			if ( nCategory == TgEventOpenAPIConstants.LOADERCATEGORY ) 
			{
				int nMessage = objEvent.Message;
				// Load and unload are handled the same way. Each reload rebuilds the factory
				// lists from the providers that are currently loaded.
				switch( nMessage )
				{
					case TgEventOpenAPIConstants.LD_LOADED:
						ReloadProviders();
						break;
					case TgEventOpenAPIConstants.LD_UNLOADING:
						ReloadProviders();
						break;
				}
			}
			return TgEventOpenAPIConstants.EV_OK;
		}

		public string GetEventListenerID()
		{
			return GetType().FullName;
		}

		public int GetEventListenerKind()
		{
			return TgEventOpenAPIConstants.EVLKND_UNKNOWN;
		}

		public bool RegisterMetaData( Elrevia.Together.OpenAPI3.ModuleManager.Basics.MetaData metaData )
		{
			bool bResult = false;

			//Deleting caches when any provider registers new MetaData.
			ClearCaches();

			//metaclass is key
			String sMetaclassKey = metaData.TheMetaclass;
			// Clearing happens before this check, so metadata without a metaclass, which returns
			// false and stores nothing, still drops the cached choices.
			if ( sMetaclassKey != null )
			{
				MetaInfoImpl metainfo = metaDataCache[sMetaclassKey] as MetaInfoImpl;
				if ( metainfo == null )
				{
					metaDataCache[sMetaclassKey] = new MetaInfoImpl( metaData );
				}
				else
				{
					// A metaclass seen before keeps its MetaInfoImpl object and hands it the new
					// data.
					metainfo.Update( metaData );
				}
				bResult = true;
			}//end if ( sMetaclassKey != null )

			return bResult;
		}

		/// <summary>
		/// Returns null for a null name or a metaclass never registered;
		/// CalculateWeightForAmbiguous walks inheritance through this.
		/// </summary>
		public MetaInfo getMetaInfo( string elemMetaclass )
		{
			MetaInfo info = null;
			if ( elemMetaclass != null )
			{
				info = metaDataCache[elemMetaclass] as MetaInfo;
			}
			return info;
		}

		/// <summary>
		/// A null descriptor returns false after the cache is already cleared; otherwise a new pair
		/// is appended to the operation type's list, created on first use, and one id is consumed.
		/// </summary>
		public bool RegisterPerformerFactory( PerformerMap.Category nOperationType, PerformerDescriptor descriptor, PerformerFactory factory )
		{
			bool	bResult = true;
			IList   performerFactoryList;

			//Deleting caches when any provider registers new PerformerFactory.
			ClearCaches();

			if ( descriptor == null )
			{
				return false;
			}

			performerFactoryList = GetCreateHashListEntry(performerFactoryCache, nOperationType );

			performerFactoryList.Add( new PerformerPair( factory, descriptor, performerIDGenerator ) );

			performerIDGenerator++;

			return bResult;
		}

		/// <summary>
		/// Returns null when no factory matches; otherwise the result comes from the chosen
		/// factory's createPerformer on each call.
		/// </summary>
		public Performer getPerformer( PerformerMap.Category nOperationType, PerformerDescriptor descriptor )
		{
			Performer	performer			= null;
			PerformerFactory	performerFactory	= getPerformerFactory(nOperationType, descriptor);
			if ( performerFactory != null )
			{
				performer = performerFactory.createPerformer();
			}
			TraceLastPerformer( nOperationType, descriptor, performer );
			return performer;
		}

		private void ClearCaches()
		{
			lastPerformerCache.Clear();
		}

		/// <summary>
		/// Returns the best-fitting factory or null. Candidates are dropped on any zero score,
		/// then, at each category the pattern sets from MinimumCategory upward, only those with the
		/// top score there survive. Example: categories 1 and 2, A scores 100 and 50, B scores 100
		/// and 100; both pass category 1 at 100, only B keeps 100 at category 2, so B wins.
		/// </summary>
		private PerformerFactory getPerformerFactory( PerformerMap.Category nOperationType, PerformerDescriptor descriptor )
		{
			if ( descriptor == null )
			{
				return null;
			}

			// No factories for this operation type ends the search before the cache is consulted.
			IList performerFactoryList = performerFactoryCache[nOperationType] as IList;
			if ( performerFactoryList == null )
			{
				return null;
			}

			FactoryCacheKey  cacheKey = new PerformerManager.FactoryCacheKey( nOperationType, descriptor );
			PerformerFactory performerFactory = lastPerformerCache[cacheKey] as PerformerFactory;

			if ( performerFactory != null )
			{
				return performerFactory;
			}

			// Every pair starts as a candidate keyed by its id; Hashtable.Add would throw on a
			// repeated id.
			Hashtable weightTable = new Hashtable();

			int i;

			for ( i = 0; i < performerFactoryList.Count; i++ )
			{
				PerformerPair pair = performerFactoryList[i] as PerformerPair;
				weightTable.Add( pair.Identificator, new PerformerWeight( pair ) );
			}

			// The scoring loop records the best score at MinimumCategory, the first bar candidates
			// must reach.
			int iMaxNameContinuationCategory = descriptor.MinimumCategory;
			int iMaxWeight = 0;
			
			IEnumerator enumMetaCategories = descriptor.CategoryEnumerator;

			//Calc weights and minimalWeight for each Performer
			while( enumMetaCategories.MoveNext() )
			{
				int iMetaCategory = (int) enumMetaCategories.Current;
				for ( i = 0; i < performerFactoryList.Count; i++ )
				{
					PerformerPair  pair			= performerFactoryList[i] as PerformerPair;
					int			   iPairIndex	= pair.Identificator;
					if ( weightTable.ContainsKey( iPairIndex ) )
					{
						int weight = CalculateWeight( iMetaCategory, descriptor, pair.Descriptor );
						// A zero score on any category removes the candidate for good, so later
						// categories only score pairs that passed every earlier one.
						if ( weight <= 0 )
						{
							weightTable.Remove( iPairIndex );
						}
						else
						{
							PerformerWeight pw = weightTable[ iPairIndex ] as PerformerWeight;
							pw.Weights.Add( iMetaCategory , weight );
							if ( iMetaCategory == iMaxNameContinuationCategory && iMaxWeight < weight )
							{
								iMaxWeight = weight;
							}
						}
					}
				}
			}

			//Continuation of name
			int iEndCategory = 0;
			// Visits the later categories up to MaximumCategory, skipping those the pattern leaves
			// null; each step filters by the previous category's bar and takes the best score at
			// this one as the next bar.
			for ( int i2 = iMaxNameContinuationCategory + 1; i2 <= descriptor.MaximumCategory; i2++ )
			{
				if ( descriptor.getValue( i2 ) != null )
				{
					iEndCategory = i2;
				
					iMaxWeight = UpdateWeights( weightTable, iMaxNameContinuationCategory, iMaxWeight, iEndCategory );

					iMaxNameContinuationCategory = iEndCategory;

					// One or no candidate left makes further filtering pointless.
					if ( weightTable.Count <= 1 )
					{
						break;
					}
				}
			}
			// With iEndCategory 0 this only filters: candidates below the bar at the last category
			// reached are dropped.
			UpdateWeights( weightTable, iMaxNameContinuationCategory, iMaxWeight, 0 );
			// Ties can leave several survivors; the first one enumerated is taken, and Hashtable
			// enumeration order is unspecified, not registration order.
			if ( (weightTable.Count >0) )
			{
				IEnumerator enumPair = weightTable.Values.GetEnumerator();
				enumPair.MoveNext();
				PerformerWeight		w = enumPair.Current as PerformerWeight;
				PerformerPair		objPair = w.Pair;
				performerFactory = objPair.Factory;
			}
			// Only hits are cached, so a pattern with no match is scored again on every call.
			if ( performerFactory != null )
			{
				lastPerformerCache[cacheKey] = performerFactory;
			}
			return performerFactory;
		}

		/// <summary>
		/// Drops candidates whose score at nNameCategory is below iMaxWeight and returns the best
		/// survivor score at iEndCategory, 0 when iEndCategory is not above zero. Example: bar 100
		/// at category 1, A has 90, B has 100 there and 70 at category 2; A is removed and 70
		/// returned.
		/// </summary>
		private int UpdateWeights( Hashtable weightTable, int nNameCategory, int iMaxWeight, int iEndCategory )
		{
			int iTempMaxWeight = 0;
			int weight = 0;

			// Iterates over a copy of the values because the loop removes entries from
			// weightTable, which would invalidate a live enumerator.
			System.Collections.ArrayList keys = new ArrayList(weightTable.Values);
			IEnumerator enumPair = keys.GetEnumerator();
			while( enumPair.MoveNext() )
			{
				PerformerWeight pw = enumPair.Current as PerformerWeight;
				// A category number of zero or below skips the filter, so every candidate then
				// counts toward the returned maximum.
				if ( nNameCategory > 0 )
				{
					Object objWeight = pw.Weights[nNameCategory];
					// A candidate with no score at this category is neither removed nor counted
					// toward the maximum.
					if ( objWeight == null )
						continue;
					weight = (int)objWeight;
					if ( weight < iMaxWeight )
					{
						weightTable.Remove( pw.Pair.Identificator );
						continue;
					}
				}
				if ( iEndCategory > 0 )
				{
					Object objWeight =  pw.Weights[iEndCategory];
					if ( objWeight != null )
					{
						weight = (int)objWeight;
						if ( weight > iTempMaxWeight )
						{
							iTempMaxWeight = weight;
						}
					}
				}
			}
			return iTempMaxWeight;
		}

		/// <summary>
		/// Unambiguous categories contain the predefined values.
		/// Ambiguous categories contain user-defined values.
		/// </summary>
		private int CalculateWeight( int nMetaCategory, PerformerDescriptor pattern, PerformerDescriptor candidate )
		{
			int iWeight = 0;
			// Only the OperationType category uses the strict rule; every other category may also
			// match through metaclass inheritance.
			if ( (int) PerformerDescriptor.Category.OperationType == nMetaCategory )
			{
				iWeight = CalculateWeightForUnambiguous( nMetaCategory, pattern, candidate );
			}
			else
			{
				iWeight = CalculateWeightForAmbiguous( nMetaCategory, pattern, candidate );
			}
			return iWeight;
		}

		/// <summary>
		/// An unset candidate value matches anything at 50, an equal string scores 100, any other
		/// value scores 0 and is rejected.
		/// </summary>
		private int CalculateWeightForUnambiguous( int nMetaCategory, PerformerDescriptor pattern, PerformerDescriptor candidate )
		{
			int iWeight = 0;
			String strPattern =   pattern.getValue( nMetaCategory );
			String strCandidate = candidate.getValue( nMetaCategory );

			if ( strCandidate == null )
			{
				iWeight = 50;
			}
			else
			{
				if ( strPattern == strCandidate )
				{
					iWeight = 100;
				}
			}
			return iWeight;
		}

		/// <summary>
		/// An unset candidate value scores 1 and an equal one 100; otherwise the pattern value is
		/// read as a metaclass whose ancestors are searched, scoring 100 minus the steps taken, 10
		/// if only the pattern's meta category matches, and 0 for no relation.
		/// </summary>
		private int CalculateWeightForAmbiguous(int nMetaCategory, PerformerDescriptor pattern, PerformerDescriptor candidate )
		{
			int iWeight = 0;
			String strPattern =   pattern.getValue( nMetaCategory );
			String strCandidate = candidate.getValue( nMetaCategory );

			if ( strCandidate == null )
			{
				iWeight = 1;
			}
			else if ( strPattern == strCandidate )
			{
				iWeight = 100;
			}
			else
			{
				String strMetaCategory = null;
				// A pattern value with no registered metadata gets neither an inheritance nor a
				// meta category score, leaving 0.
				MetaInfo info = getMetaInfo( strPattern );
				if ( info != null )
				{
					strMetaCategory = info.TheMetaCategory;
					int iDeep = 0;
					while( info != null )
					{
						iDeep++;
						String superMetaclass = info.InheritedMetaclass;
						if ( superMetaclass == null )
						{
							break;
						}
						if ( superMetaclass == strCandidate )
						{
							// Example: pattern X inherits Z, Z inherits Y, candidate Y; step 1
							// finds Z, step 2 finds Y, so the weight is 98 and closer ancestors
							// score higher.
							iWeight = 100 - iDeep;
							break;
						}
						info = getMetaInfo(superMetaclass);
					}
				}
				// The meta category comes from the pattern's own metadata, read before the walk
				// moved info to ancestors.
				if ( iWeight == 0  &&  strCandidate == strMetaCategory)
				{
					iWeight = 10;
				}
			}
			return iWeight;
		}


		/// <summary>
		/// Getting IList by key
		/// </summary>
		private IList GetCreateHashListEntry( Hashtable map, Object key )
		{
			IList	list;

			// Creates and stores an empty list on first use, so callers can always append to the
			// result.
			list = map[key] as IList;
			//Create the slot if null
			if ( list == null )
			{
				list = new ArrayList(); //use no sync implementation
				map.Add( key, list );
			}
			return list;
		}

	
		/// <summary>
		/// Rebuilds the factory lists from the loaded model extension providers, metadata before
		/// factories for each provider; every registration also clears lastPerformerCache. Objects
		/// that are not IModelExtensionProvider are skipped, and a null enumerator leaves the lists
		/// empty.
		/// </summary>
		private void ReloadProviders()
		{
			performerFactoryCache.Clear();
			IEnumerator objProviders = Elrevia.Together.OpenAPI3.ModuleManager.ModuleManagerAccess.Manager.GetLoadedProviders( "Module.ExtType.Model" );
			if (objProviders != null)
			{
				while (objProviders.MoveNext() )
				{
					Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider.IModelExtensionProvider provider = objProviders.Current as Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider.IModelExtensionProvider;
					if ( provider != null )
					{
						//Reload metadatas
						Elrevia.Together.OpenAPI3.ModuleManager.Basics.MetaData[]  metaInfo = provider.MetaDatas;
						if ( metaInfo != null )
						{
							for (int i = 0; i < metaInfo.Length; i++)
							{
								RegisterMetaData( metaInfo[i] );
							}
						}

						//Reload performer factories
						IDictionary modulePerformers = provider.PerformerFactories;
						if (modulePerformers != null)
						{
							IDictionaryEnumerator objKeys = modulePerformers.GetEnumerator();
							while (objKeys.MoveNext())
							{
								Elrevia.Together.OpenAPI3.ModuleManager.Basics.PerformerCondition 
									performerCondition = objKeys.Key as Elrevia.Together.OpenAPI3.ModuleManager.Basics.PerformerCondition;

								Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerFactory 
									performerFactory = objKeys.Value as Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerFactory;

								// The dictionary key supplies the operation type and descriptor;
								// RegisterPerformerFactory refuses a null descriptor.
								RegisterPerformerFactory( performerCondition.OperationType, performerCondition.Descriptor, performerFactory );
							}
						}
					} // end if
				}
			} //end if 
		}

		private void TraceLastPerformer( PerformerMap.Category nOperationType, PerformerDescriptor descriptor, Elrevia.Together.OpenAPI3.Model.Extension.Performers.Performer performer )
		{
			StringBuilder s = new StringBuilder();
			s.Append(nOperationType.ToString()).Append(" ");

			IEnumerator enumValues = descriptor.CategoryEnumerator;
			while ( enumValues.MoveNext() ) 
			{
				int iCategory = (int) enumValues.Current;
				String sValue = descriptor.getValue( iCategory );
				if (sValue == null)
				{
					sValue = "NULL";
				}
				s.Append(iCategory.ToString()).Append("=").Append(sValue).Append(" ");
			}
			if ( performer != null )
			{
				s.Append(performer.GetType().ToString());
			}
			else 
			{
				s.Append(" NULL ");
			}
		}

		#region Nested type: FactoryCacheKey

		/// <summary>
		/// Key for lastPerformerCache: two keys are equal when the operation types are equal and
		/// the descriptors' Equals agrees, so cache hits depend on how PerformerDescriptor defines
		/// equality.
		/// </summary>
		class FactoryCacheKey
		{
			private readonly PerformerMap.Category operationType;
			private readonly PerformerDescriptor  descriptor;

			public FactoryCacheKey( PerformerMap.Category nOperationType, PerformerDescriptor descriptor )
			{
				operationType		= nOperationType;
				this.descriptor = descriptor;
			}

			public override bool Equals( Object o )
			{
				FactoryCacheKey keyObject = (FactoryCacheKey)(o);
				return operationType == keyObject.operationType && descriptor.Equals( keyObject.descriptor );
			}

			public override int GetHashCode()
			{
				return descriptor.GetHashCode() + operationType.GetHashCode();
			}
		}

		#endregion
	}
}
