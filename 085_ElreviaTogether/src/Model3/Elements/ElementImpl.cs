namespace Elrevia.Together.Model3.Elements
{
	using System;
	using System.Diagnostics;
	using System.Collections;
	using System.Collections.Generic;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Util.Persistence;
	using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
	using propertyAdapter = Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter;
	using Elrevia.Together.Model3.Uniquename;
	using StringBuilder = System.Text.StringBuilder;
	
	internal class ElementImpl : Element, PropertyMap, PropertyCache, System.IComparable
	{
		private IUINRegistryItem m_objRegistryItem;
		private IModelEx m_objModel;
		private bool m_blnDeleted;

		private IPropertyCache m_objPropertyValues = null;
		private bool m_isCut=false;
		private Hashtable m_tblUserData;
		
		private string metaclassName;

        /// <summary>
        /// SimpleCache implementation.
        /// </summary>
        private class SimpleCache : IPropertyCache
        {
            private System.Collections.Hashtable cache = new System.Collections.Hashtable();

            public string GetValue(string key, ref bool contains)
            {
                // Unlike the weak cache, a stored null counts as present here.
                contains = this.cache.ContainsKey(key);
                return this.cache[key] as string;
            }

            public void SetValue(string key, string val)
            {
                this.cache[key] = val;
            }

            public void Remove(string key)
            {
                this.cache.Remove(key);
            }

            public void Clear()
            {
                this.cache.Clear();
            }
        }

        /// <summary>
        /// WeakRefPropertyCache implementation.
        /// </summary>
        private class WeakRefPropertyCache : IPropertyCache
        {
            // In order to provide some more efficient garbage collection, save strong references of only the
            // last N property values in a queue.  Addjust N (combined with tracking the property cache or not)
            // to find a sutable trade-off.
            private static int STRONG_BUFFER_SIZE = 10000;
            private static Queue strongReferences = new Queue(STRONG_BUFFER_SIZE);

            private Hashtable cache;

            public WeakRefPropertyCache(ElementImpl element, int initSize)
            {
                // A load factor of 1.0 keeps the table small; most elements cache few properties.
                this.cache = new Hashtable(initSize, 1.0f);
            }

            public string GetValue(string key, ref bool contains)
            {
                String val = null;
                contains = false;

                WeakReference weakRef = this.cache[key] as WeakReference;
                if (weakRef != null)
                {
                    val = (String)weakRef.Target;
                    // A collected value and a stored null both count as missing, so a null
                    // property value is always fetched from the launcher again.
                    if (val != null)
                    {
                        contains = true;
                    }
                }

                return val;
            }

            public void SetValue(string key, string val)
            {
                WeakReference weakRef = this.cache[key] as WeakReference;

                strongReferences.Enqueue(val);
                if (strongReferences.Count > STRONG_BUFFER_SIZE)
                    strongReferences.Dequeue();

                if (weakRef != null)
                {
                    weakRef.Target = val;
                }
                else
                {
                    this.cache[key] = new WeakReference(val);
                }
            }

            public void Remove(string key)
            {
                this.cache.Remove(key);
            }

            public void Clear()
            {
                this.cache.Clear();
            }


        }

        private interface IPropertyCache
        {
            string GetValue(string key, ref bool contains);
            void SetValue(string key, string val);
            void Remove(string key);
            void Clear();
        }


		#region Constructors
		internal ElementImpl(IUINRegistryItem objRegistryItem, IModelEx objModel)
			: this()
		{
			m_objRegistryItem = objRegistryItem;
			m_objModel = objModel;

			if (m_objRegistryItem != null)
			{
				// The registry item is linked back to this element so that getParent and
				// ParentElement can resolve it.
				m_objRegistryItem.setModelElement(this);
			}
		}
		
		protected ElementImpl()
		{
			// Every element starts with the weak-reference cache; subclasses can size it through
			// InitialPropertyCacheSize.
			m_objPropertyValues = new WeakRefPropertyCache(this, InitialPropertyCacheSize);
		}
		#endregion

		protected virtual int InitialPropertyCacheSize
		{
			get { return 10; }
		}

		#region Overridden from System.Object
		/// <summary>
		/// Two elements are equal when their registry IDs match, even if they are different
		/// instances; GetHashCode uses the same ID to stay consistent.
		/// </summary>
		public override bool Equals(Object obj)
		{
			// Object equality based on Id.
			bool isEqual = false;
			ElementImpl impl = obj as ElementImpl;
			if (impl != null)
			{
				isEqual = Id == impl.Id;
			}
			else
			{
				isEqual = base.Equals(obj);
			}

			return isEqual;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		public override String ToString()
		{
			StringBuilder strOut = new StringBuilder();

		  // Any exception while building the text is swallowed, so ToString stays usable in
		  // logging and may return partial text.
		  try {
			if(m_objRegistryItem!=null)
			{
				string type="?";
				if (this is ReferenceCollection)
				{
					type = "RC";
				}
				else if (this is Entity)
				{
					type = "E";
				}
				else if (this is Reference)
				{
					type = "R";
				}
				strOut.AppendFormat("{0}{1}: m={2}; n={3}; ",type, m_objRegistryItem.getID(),m_objRegistryItem.getMetaclass(),isDeleted()?"<DELETED>":m_objRegistryItem.getName());

				UniqueNameDescriptor[] objUniquenameDescriptors=RegistryItem.getDescriptors();
				if (objUniquenameDescriptors != null)
				{
					strOut.Append("descr=");
					for(int i=0; i<objUniquenameDescriptors.Length; i++) 
					{
                        strOut.Append(objUniquenameDescriptors[i].ToString ());
						if(i+1<objUniquenameDescriptors.Length)
						{
							strOut.Append(",");
						}
					}
				} 
			}
          
						} catch (Exception) {
						}
			return strOut.ToString();
		}

		#endregion

		#region Overridden from System.IComparable
		/// <summary>
		/// Every pair compares as equal, so a sort with this comparer leaves the order up to the
		/// sort algorithm.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			return 0;
		}
		#endregion

		#region Element
		public virtual UniqueName getUniqueName()
		{
			return m_objRegistryItem;
		}
		
		public Entity getParent() 
		{
			Entity objParent=null;
			IUINRegistryItem objIUPRegistryItem=m_objRegistryItem.getParent();
			if (objIUPRegistryItem != null) 
			{
				objParent = objIUPRegistryItem.getModelElement() as Entity;
			} 
			return objParent;
		}
		
		public Model getModel() 
		{
			return m_objModel;
		}

		/// <summary>
		/// The element's kind as a ModelElementType code.
		/// </summary>
		public int getElementType()
		{
			if (this is ModelImpl) return ModelElementType.MODEL;
			if (this is ReferenceCollectionImpl) return ModelElementType.REFCOLLECTION;
			if (this is ReferenceImpl) return ModelElementType.REFERENCE;
			return ModelElementType.ENTITY;
		}

		private ReferenceContainerImpl _objRefContainer;

		/// <summary>
		/// The container of the automatic references this reference or reference collection holds,
		/// made on first use (its collection is resolved then).
		/// </summary>
		internal ReferenceContainerImpl getColMetaClient()
		{
			if (_objRefContainer == null)
				_objRefContainer = new ReferenceContainerImpl(this);
			return _objRefContainer;
		}

		public void delete() 
		{
			m_blnDeleted = DoDelete();
		}

        public bool canDelete()
        {
            return DoCanDelete();
        }

        public bool isDeleted()
        {
            return DoIsDeleted(); 
        }

		#endregion

		#region ObjectPropertyMap
		public object getObjectPropertyValue(string propertyName)
		{
			object objValue = null;
			if (m_tblUserData!=null)
			{
				objValue = m_tblUserData[propertyName];
			}
			return objValue;
		}

		public Enumeration objectPropertyValues(string propertyName)
		{
			return null;
		}

		public bool canSetObjectPropertyValue(string propertyName, object propertyValue)
		{
			return (propertyName != null);
		}

		public void setObjectPropertyValue(string propertyName, object propertyValue)
		{
			if (canSetObjectPropertyValue(propertyName, propertyValue)) 
			{
				ObjectPropertyValueTable[propertyName] = propertyValue;
			}
		}
		#endregion
		
		#region  Properties management
		public bool IsCut()
		{
			return this.DoIsCut();
		}
		
		public virtual string getPropertyValue(string propertyName)
		{
			// Core properties are never cached or set through the launcher; they are read directly
			// and cannot be set or added here.
			if (CorePropertySupport.IsCoreProperty(propertyName))
			{
				return CorePropertySupport.GetPropertyValue (propertyName, this);
			}
			else
			{
				return this._getCachedPropertyValue(propertyName);
			}
		}

		internal string _getCachedPropertyValue(String propertyName)
		{
			bool contains = false;	
			string val = PropertyValueCache.GetValue(propertyName, ref contains);
			// A missing value is loaded once from the launcher and cached; the cache entry is
			// removed whenever the property is set or added.
			if (!contains) 
			{
				val = m_objModel.Launcher.GetPropertyValue(this, propertyName);

				// Avoid creating too many objects by caching the properties here
				PropertyValueCache.SetValue(propertyName, val);

			}
			return val;

		}

		/// <summary>
		/// Stores a value in the property cache, so it is read without the launcher.
		/// </summary>
		internal void setRawPropertyValue(string propertyName, string val)
		{
			PropertyValueCache.SetValue(propertyName, val);
		}

		public Property getProperty(string propertyName)
		{
			string propertyValue = getPropertyValue(propertyName);
			return new propertyAdapter(propertyName, propertyValue, this);
		}

		public virtual PropertyEnumeration properties()
		{
			return properties(null);
		}

		public virtual PropertyEnumeration properties(string propertyName)
		{
			return ModelRef.Launcher.GetProperties(this, propertyName);
		}

		public virtual ICollection propertyNames()
		{
			return ModelRef.Launcher.GetPropertyNames(this);
		}

		public virtual bool canSetPropertyValue(string propertyName, string propertyValue, Element template)
		{
			if (CorePropertySupport.IsCoreProperty(propertyName))
			{
				return false;
			}
			return ModelRef.Launcher.canSetPropertyValue(this, propertyName, propertyValue, template);
		}

		public virtual bool canSetPropertyValue(string propertyName ,string propertyValue)
		{
			return canSetPropertyValue(propertyName, propertyValue, null);
		}

		public virtual Property setPropertyValue(string propertyName, string propertyValue)
		{
			return setPropertyValue(propertyName, propertyValue, null);
		}

		public virtual Property setPropertyValue(string propertyName, string propertyValue, Element template)
		{
			Property objProperty = null;
			
			if (CorePropertySupport.IsCoreProperty(propertyName))
			{
				return null;
			}

			string oldUin = RegistryItem.getUin();
			// oldUin is read before the transaction so a change made by setProperty can be
			// detected afterwards.
			bool deepDelete = false; // If this flag is set to true, the related changes are NOT
							// commited here into the deep model -- the actions of the template-delete
							// taker care of this.	
			bool needRehash = false;
			if (template != null)
			{
				deepDelete = (template.getObjectPropertyValue("SciElement") != null) || (template.getObjectPropertyValue("DSElement") != null); 
			}

			try
			{
				// If no transaction can be started, nothing is changed and the method returns
				// null.
				if(m_objModel.BeginTransaction()) 
				{
					string oldValue = getPropertyValue(propertyName);
					objProperty = setProperty(propertyName, propertyValue, template);
					string uin = RegistryItem.getUin();

					// After the creation of Association, Association End updates its name to "{0}_{1}" and run into this path
					// then we have to clear the UIN cache and repeat the query, otherwise we run into Logic Error					
					if (!deepDelete && uin == oldUin && oldValue != propertyValue && propertyName=="$name"
						 && !oldUin.StartsWith("design") )
					{
						//check if id changed, if we reget the UIN but not changed, we have to run in the 
						//problem described above: 
						GlobalLog.Instance.Trace(70, "Logic error", "Model", this,"Name changed, UIN did not", 
							"UIN WAS NOT CHANGED AT NAME CHANGING, uin: {0}, old name: {1}, new name: {2}", 
							new object[] { uin, oldValue, propertyValue});

						foreach (UniqueNameDescriptor descriptor in this.RegistryItem.getDescriptors())
						{
							descriptor.ClearUinCache();
						}
						uin = RegistryItem.getUin();
						if(uin == oldUin)
						{
							GlobalLog.Instance.Trace(70, "Logic error", "Model", this,"UIN not changed after UIN cache cleanup", 
								"During name change, after clearing of UIN cache UIN is still not changed; uin: {0}, old name: {1}, new name: {2}", 
								new object[] { uin, oldValue, propertyValue});
							needRehash = true;
						}
					}

					if (uin != oldUin || needRehash)
					{
						#region Fix dependency map
						// Cached values may have been built under the old UIN, so the whole cache
						// is dropped before Rehash re-registers the element.
						this.PropertyValueCache.Clear();
						GlobalLog.Instance.Trace(5, "Info", "Model", this,"Rename: before rehash",
							"Before rehash: olduin={0}, newuin={1}", 
							new Object[] { oldUin, uin });
						// Rehash itself
						this.ModelRef.Registry.Rehash(this.RegistryItem);
						GlobalLog.Instance.Trace(5, "Info", "Model", this, "Rename: after rehash", 
							"After rehash: olduin={0}, newuin={1}", 
							new Object[] { oldUin, uin });

						if(this is EntityImpl)
						{
							// Here we have to clear the child caches 
							// otherwise the childs will be resolved from cache with the WRONG UIN references, 
							// see 001-zip.jpi_bug_2 in regression test suite.
							// Rehash will put the entity to the right place and clear the UIN cache of childs,
							// but the cache of entities connected via dependency map remain wrong (at least contains wrong references ))

							this.clearChildEntitiesCache(this as EntityImpl);

							// If we rehash there could be other references that are should be updated,
							// therefore marking this other references that they have to clear the child elements in the cache.
						    if(objProperty!=null)
                                this.ModelRef.Launcher.FixDependentReferences(((this) as EntityImpl), uin, oldUin);
						    	
						}
					
						#endregion
					}
					if (objProperty != null)	
					{
						// With deepDelete, no change notification is posted here, but the
						// transaction is still committed.
						if (! deepDelete)
						{
							#region make transaction commit
							string val = objProperty.getValue();
							this.ModelRef.Launcher.NotifyPostProperty(this, propertyName, oldValue, val);

							Transaction.PropertyChangedDetailImpl impl2 = 
								new Transaction.PropertyChangedDetailImpl(propertyName, oldValue, val);

							m_objModel.TransactionHelper.modifyProperty(this, impl2);

							// After some update is done down on the model, we need to notify the dependants
							// on top of it (e.g. diagram) that some one of its element changed.
							this.ModelRef.LinkBooster.UpdateDependant(this as Element);
							#endregion
						}
						m_objModel.CommitTransaction();
					}
					else
					{
						// A null property from the launcher means the change did not take place,
						// so everything done in this transaction is undone.
						m_objModel.RollbackTransaction();
					}

				}
			}
			catch(VetoException veto) 
			{
				m_objModel.RollbackTransaction();
				throw veto;
			}
			catch(Exception ex) 
			{
				m_objModel.RollbackTransaction();
				GlobalLog.Instance.TraceException("Model", this, ex);
			}
			return objProperty;
		}

		internal void ChangeUin(string newUin)
		{
			string oldUin = getUniqueName().getUin();
			
			if (newUin != oldUin)
			{
				this.ModelRef.BeginTransaction();
				#region Fix dependency map
				this.PropertyValueCache.Clear();
				
				// Rehash itself
				ModelRef.Registry.Rehash(this.RegistryItem);

                if (this is EntityImpl)
                {
                    // Here we have to clear the child caches 
                    // otherwise the childs will be resolved from cache with the WRONG UIN references, 
                    // see 001-zip.jpi_bug_2 in regression test suite.
                    // Rehash will put the entity to the right place and clear the UIN cache of childs,
                    // but the cache of entities connected via dependency map remain wrong (at least contains wrong references ))

                    this.clearChildEntitiesCache(this as EntityImpl);

                    // If we rehash there could be other references that are should be updated,
                    // therefore marking this other references that they have to clear the child elements in the cache.
                    this.ModelRef.Launcher.FixDependentReferences(((this) as EntityImpl), oldUin, newUin);
                }
				#endregion

				String parentQName;
				// In a Project, the parent part of the qualified name is what is compared with
				// "$name".
				String qName = UniqueNameUtil.convertUin2Qualified(newUin, out parentQName);
		
				if (this.getUniqueName().getMetaclass() == "Project")
					qName = parentQName;
				
				string sysName = this.getPropertyValue("$name");

				// A "$name" change is reported only when the name derived from the new UIN differs
				// from the stored one; the detail passes qName as the old value and sysName as the
				// new one.
				if (qName != sysName)
				{
					this.ModelRef.Launcher.NotifyPostProperty(this, "$name", qName, sysName);
                    Transaction.PropertyChangedDetailImpl impl2 =
						new Transaction.PropertyChangedDetailImpl("$name", qName, sysName);

					m_objModel.TransactionHelper.modifyProperty(this, impl2);
					this.ModelRef.LinkBooster.UpdateDependant(this as Element);
				}
				this.ModelRef.CommitTransaction();

			}
			
		}

		private Property setProperty(string propertyName, string propertyValue, Element template)
		{
			// The cached entry is removed after the launcher call so the next read returns the new
			// value.
			Property objProperty = this.ModelRef.Launcher.setProperty(this, propertyName, propertyValue, template);
			this.PropertyValueCache.Remove(propertyName);
			return  objProperty;
		}

		public virtual bool canAddProperty(String propertyName, String propertyValue)
		{
			if (CorePropertySupport.IsCoreProperty(propertyName))
			{
				return false;
			}
			// The cached entry is removed even when the answer is false.
			this.PropertyValueCache.Remove(propertyName);
			return this.ModelRef.Launcher.CanAddProperty(this, propertyName, propertyValue, null);
		}
	
		public virtual Property addProperty(String propertyName, String propertyValue)
		{
            GlobalLog.Instance.Trace(5, "Info", "Model", this, "Add property",
                "Add property: name={0}, val={1}, id={2}, this={3}",
                new Object[] {propertyName, propertyValue, this.Id, this});

			Property objProperty = null;
			string oldUin=RegistryItem.getUin();
			bool needRehash = false;
			try 
			{
				if(m_objModel.BeginTransaction()) 
				{
					if (! CorePropertySupport.IsCoreProperty (propertyName))
					{
						objProperty = addNewProperty(propertyName, propertyValue);
						string uin=RegistryItem.getUin();
						
						// After the creation of Association, Association End updates its name to "{0}_{1}" and run into this path
						// then we have to clear the UIN cache and repeat the query, otherwise we run into Logic Error					
						if (uin == oldUin && propertyName == "$Params"
							&& !oldUin.StartsWith("design"))
						{
							GlobalLog.Instance.Trace(70, "Logic error", "Model", this, "Uin not changed after adding parameters",
								"Uin not changed after adding parameters. UIN={0}",
								new object[] { uin });
							
							foreach (UniqueNameDescriptor descriptor in this.RegistryItem.getDescriptors())
							{
								descriptor.ClearUinCache();
							}
							uin = RegistryItem.getUin();
							if(uin == oldUin)
							{
								GlobalLog.Instance.Trace(70, "Logic error", "Model", this,"UIN not changed after UIN cache cleanup", 
									"During name change, after clearing of UIN cache UIN is still not changed; uin: {0}",
									new object[] { uin});
								needRehash = true;
							}
						}

						// The transaction change detail for an added property always has a null
						// old value.
						if (uin != oldUin || needRehash)
						{
							#region Fix dependency map
							this.PropertyValueCache.Clear();
                            GlobalLog.Instance.Trace(5, "Info", "Model", this,"Parameter change/rehash", 
                                "Before rehash olduin={0}, newUin={1}",
                                new Object[] { oldUin, uin});
							this.ModelRef.Registry.Rehash(this.RegistryItem);

                            GlobalLog.Instance.Trace(5, "Info", "Model", this,"Parameter change/rehash", 
                                "After rehash, mark.");

                            if(this is EntityImpl)
							{
                                // Here we have to clear the child caches 
                                // otherwise the childs will be resolved from cache with the WRONG UIN references, 
                                // see 001-zip.jpi_bug_2 in regression test suite.
                                // Rehash will put the entity to the right place and clear the UIN cache of childs,
                                // but the cache of entities connected via dependency map remain wrong (at least contains wrong references ))

								this.clearChildEntitiesCache(this as EntityImpl);

                                // If we rehash there could be other references that are should be updated,
                                // therefore marking this other references that they have to clear the child elements in the cache.
                                this.ModelRef.Launcher.FixDependentReferences(((this) as EntityImpl), uin, oldUin);
							}
							#endregion
						}
					}
					if(objProperty!=null)
					{
						Transaction.PropertyChangedDetailImpl impl2 = 
							new Transaction.PropertyChangedDetailImpl(propertyName, null, propertyValue);
						m_objModel.TransactionHelper.modifyProperty(this, impl2);


						string val = objProperty.getValue();
						this.ModelRef.Launcher.NotifyPostProperty(this, propertyName, null, val);
						// After some update is done down on the model, we need to notify the dependants
						// on top of it (e.g. diagram) that some one of its element changed.
						this.ModelRef.LinkBooster.UpdateDependant(this as Element);
						m_objModel.CommitTransaction();
					}
					else
					{
						m_objModel.RollbackTransaction();
					}
				}
			}
			catch(VetoException veto) 
			{
				m_objModel.RollbackTransaction();
				throw veto;
			}
			catch(Exception ex) 
			{
				m_objModel.RollbackTransaction();
				GlobalLog.Instance.TraceException("Model", this, ex);
			}
			return objProperty;
		}

		private Property addNewProperty(String propertyName, String propertyValue)
		{
			this.PropertyValueCache.Remove(propertyName);
			return this.ModelRef.Launcher.AddProperty(this, propertyName, propertyValue, null);
		}

		public virtual bool hasProperty(String propertyName) 
		{
			if (CorePropertySupport.IsCoreProperty(propertyName))
			{
				return true;
			}
			else
			{
				return this.ModelRef.Launcher.hasProperty(this,propertyName);
			}
		}

		public bool hasPropertyValue(String propertyName, String propertyValue)
		{
			bool contains = false;
			String val = this.getPropertyValue(propertyName);

			// The single value is checked first with a null-safe comparison; only if it differs
			// are all values of the property scanned, skipping null values.
			if (!(contains = String.Equals(propertyValue, val)))
				{
				PropertyEnumeration propEnum = this.properties(propertyName);
				while (propEnum.hasMoreElements())
				{
					Property objProperty = propEnum.next();
					if (objProperty != null)
					{
						String strPropValue = objProperty.getValue();
						if (strPropValue != null)
						{
							contains = strPropValue.Equals(propertyValue);
							if (contains)
							{
								break;
							}
						}
					}
				}
			}
			return contains;
		}
		#endregion
		#region IPropertyCache methods

		public void ClearPropertyCache(string propertyName) 
		{
			this.ClearPropertyCache (propertyName, false);
		}

		/// <summary>
		/// The registration class that the "GetRegistrationClass" performer of the element's
		/// metaclass gives it; null where none does.
		/// </summary>
		internal string getOverridenDefaultClassValue()
		{
			IPerformer performer = ModelRef.Launcher.FindPerformer("GetRegistrationClass", getUniqueName().getMetaclass());
			return performer == null ? null : performer.Perform(PerformerAction.GetRegistrationClassForElement, this) as string;
		}

		/// <summary>
		/// The element's stored values differ from the cached ones: the cache is dropped and the
		/// element booked as changed.
		/// </summary>
		internal void MarkAsChanged()
		{
			ClearPropertyCache(null, false);
			m_objModel.TransactionHelper.modifyProperty(this, null);
		}

		/// <summary>
		/// The properties whose values stand in the cache.
		/// </summary>
		internal PropertyEnumeration loadedProperties()
		{
			ArrayList l = new ArrayList();
			foreach (string name in propertyNames())
			{
				bool contains = false;
				string val = PropertyValueCache.GetValue(name, ref contains);
				if (contains)
					l.Add(new propertyAdapter(name, val, null));
			}
			return EnumerationConverter.CreatePropertyEnumeration(l);
		}

		/// <summary>
		/// The uin the registry holds this element under changed outside: its descriptors compute
		/// their uin again, the registry keeps its key.
		/// </summary>
		internal void setUin_NoRegistry(string uin)
		{
			foreach (UniqueNameDescriptor descriptor in RegistryItem.getDescriptors())
				descriptor.ClearUinCache();
		}

		/// <summary>
		/// Resets this element's property cache.  Should only be used in code that fixes
		/// dependency fields.
		/// </summary>
		internal void ResetDependentElement()
		{
			this.ClearPropertyCache (null, false);
		}

		public void ClearPropertyCache(string propertyName, bool notify) 
		{
			// Deleted elements keep their caches as they are.
			if (isDeleted())
			{
				return;
			}
		
			this.resetMetaInfo();

			// A null name clears every cached value.
			if (propertyName != null)
				this.PropertyValueCache.Remove(propertyName);
			else
				this.PropertyValueCache.Clear();

			// Option to activate the logic the transaction helper uses 
			// for propagating "dirty" qualities to the model, throughout all the dependency links.
			if (notify)
			{
				try
				{
					m_objModel.BeginTransaction();

					Transaction.PropertyChangedDetailImpl impl = 
						new Transaction.PropertyChangedDetailImpl("$dummy", null, null);

					m_objModel.TransactionHelper.modifyProperty(this, impl);
	
					m_objModel.CommitTransaction();
            	}
				catch(Exception ex)
				{
					m_objModel.RollbackTransaction();
					GlobalLog.Instance.TraceException("Model", this, ex);
				}
			}
		}
			
		#endregion
		#region Public Properties.

		public int Id
		{
			get { return m_objRegistryItem.getID(); }
		}

		public bool IsEqual(ElementImpl objElement)
		{
			// Object equality based on Id.
			return this.Equals(objElement);
		}

		public String MetaclassName
		{
			get { return getUniqueName().getMetaclass(); }
		}

		internal string CachedMetaclassName
		{
			get { return metaclassName; }
			set { metaclassName = value; }
		}

		private IPropertyCache PropertyValueCache
		{
			get { return m_objPropertyValues; }
		}

		#endregion
		#region Object Management and Caching
		public void Update()
		{
			if (!isDeleted())
			{
				DoUpdate();
			}

		}
		
		public virtual MetaInfo getMetaInfo()
		{
			return null;
		}
		
		protected virtual void resetMetaInfo()
		{
		}
		#endregion

		#region Shadow member function
		protected virtual bool DoIsDeleted()
		{
			return m_blnDeleted;
		}

		protected virtual bool DoCanDelete()
		{
			return false;
		}

		protected virtual bool DoDelete()
		{
			return false;
		}
		
		protected virtual void DoUpdate()
		{
		}

		/// <summary>
		/// Gets or sets the reference to the UIN registry item.
		/// </summary>
		protected internal IUINRegistryItem RegistryItem
		{
			get
			{
				return m_objRegistryItem;
			}
			set
			{
				m_objRegistryItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the model that this element belongs to.
		/// </summary>
		protected internal IModelEx ModelRef
		{
			get
			{
				return m_objModel;
			}
			set
			{
				m_objModel = value;
			}
		}

		/// <summary>
		/// The parent element of this instance.
		/// </summary>
		public ElementImpl ParentElement
		{
			get
			{
				ElementImpl objParent = null;

				IUINRegistryItem objRegistryItem = m_objRegistryItem.getParent();
				if(objRegistryItem != null)
				{
					objParent = objRegistryItem.getModelElement() as ElementImpl;
				}

				return objParent;
			}
		}
		#endregion

        internal virtual void MarkAsDeleted()
        {
            m_blnDeleted = true;
        }

		internal virtual void SetIsCut (bool blnOnOff)
		{
			// The flag is set before the notification, so listeners see the new state; only
			// entities send a notification.
			this.m_isCut=blnOnOff;				
			if(this is Entity)
			{
				try
				{
					this.ModelRef.BeginTransaction();

					this.ModelRef.TransactionHelper.modifyEntity(this as Entity, true, true);

					this.ModelRef.CommitTransaction();
				}
				catch(Exception ex)
				{
					m_objModel.RollbackTransaction();
					GlobalLog.Instance.TraceException("Model", this, ex);
				}
			}
		}

		internal virtual bool DoIsCut()
		{
			return this.m_isCut;
		}

		internal PropertyEnumeration getCollectedProperties()
		{
			ArrayList l = new ArrayList();
			PropertyEnumeration enumeration = this.properties();

			while (enumeration.hasMoreElements())
			{
				Property prop = enumeration.next();
				String propName = prop.getName();
				String propVal = prop.getValue();
				l.Add(new propertyAdapter(propName, propVal, null));
			}
			return EnumerationConverter.CreatePropertyEnumeration(l);
		}

		/// <summary>
		/// Walks the cached child tree level by level, starting from the model root, and resets
		/// every cached child entity whose top or bottom association role is the given entity,
		/// since its cached values may hold the old UIN.
		/// </summary>
		void clearChildEntitiesCache(Entity entity)
		{
			if(entity==null)
				return;
	
			ArrayList reList = new ArrayList();
			ArrayList renList = new ArrayList();
			reList.Add(this.ModelRef as EntityImpl);
			do
			{
				// Only cached children are visited; children that were never loaded hold no stale
				// values and are skipped.
				for (int index = reList.Count - 1; index >= 0; index--)
				{
					EntityImpl item = reList[index] as EntityImpl;
					EntityEnumeration entities = item.cachedChildEntities();
					while (entities.hasMoreElements())
					{
						
						EntityImpl etemp = (EntityImpl)entities.next();

						ElementImpl topAss = etemp.Source as ElementImpl;
						if(topAss!=null && topAss==entity)
						{
                            etemp.ResetDependentElement();
						}
						
						ElementImpl bottomAss = etemp.Destination as ElementImpl;
						if(bottomAss!=null && bottomAss==entity)
						{
                            etemp.ResetDependentElement();
						}

						renList.Add(etemp);
					}
					ReferenceCollectionEnumeration relist = item.cachedChildReferenceCollections();
					while (relist.hasMoreElements())
					{
						renList.Add(relist.next());
					}
				}
				// The next level replaces the current one; the loop ends when a level has no
				// cached children.
				reList.Clear();
				reList.AddRange(renList);
				renList.Clear();
			}
			while (reList.Count > 0);
		}

        /// <summary>
        /// A shallow copy is returned, so adding or removing keys on it does not change this
        /// element.
        /// </summary>
        internal Hashtable GetObjectPropertyValues()
        {
            return this.ObjectPropertyValueTable.Clone() as Hashtable;
        }

        Hashtable ObjectPropertyValueTable
        {
            get
            {
                if (this.m_tblUserData == null)
                    this.m_tblUserData = new Hashtable(2, 1.0f);

                return this.m_tblUserData;
            }
        }

        internal void CopyObjectPropertyValuesFrom (ElementImpl item)
        {
            // Default, copy from the element into this one
            foreach (DictionaryEntry valueInfo in item.GetObjectPropertyValues())
            {
				// Keys already present here are kept; only missing keys are copied from item.
				if (!this.ObjectPropertyValueTable.ContainsKey(valueInfo.Key))
                    this.ObjectPropertyValueTable.Add(valueInfo.Key, valueInfo.Value);
            }
        }
	}
}
