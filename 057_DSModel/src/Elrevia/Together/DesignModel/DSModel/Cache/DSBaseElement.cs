using System;
using System.Collections;
namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Base class for all DSModel elements.
	/// </summary>
	public abstract class DSBaseElement : IDSElement
	{
		#region Fields
		/// <summary>
		/// The owning diagram; null for a diagram itself and cleared by Delete, so the element is
		/// detached afterwards.
		/// </summary>
		private DSDiagram diagram;
		private string fqName;
		private int id;
		private DSElementType elementType;
		private Hashtable metaproperties;
		private bool isReference;
		private bool isShortcut;
		/// <summary>
		/// Subclasses release their own children and resources here; Delete runs it before raising
		/// OnDelete.
		/// </summary>
		protected abstract void DoDelete();

		public OnDeletedHandler OnDelete    = null;
		public OnRenameHandler  OnRename    = null;
		public OnSetIdHandler   OnSetId     = null;
		
		/// <summary>
		/// Defaults to the FQName when one is given, so named elements are found by uid under their
		/// name.
		/// </summary>
		private string uid;
		#endregion Fields
		
		#region Constructor
		/// <summary>
		/// Initializes the base element with unresolved state.
		/// </summary>
		/// <param name="owner">owner diagram for current element</param>
		/// <param name="enType">type of the element</param>
		protected DSBaseElement(DSDiagram owner, DSElementType enType, string sFQName)
			: this ( owner, enType, sFQName, -1 )
		{
		}
		
		/// <summary>
		/// Initializes the base element with resolved state.
		/// </summary>
		/// <param name="owner">owner diagram for current element</param>
		/// <param name="enType">type of the element</param>
		/// <param name="sFQName">FQNAme for the element</param>
		/// <param name="nID">specifies the element ID</param>
		protected DSBaseElement(DSDiagram owner, DSElementType enType, string sFQName, int nID)
		{
			diagram         = owner;
			elementType     = enType;
			fqName          = sFQName;
			// -1 marks the element as unresolved; IsResolved compares against it.
			id              = nID;
			metaproperties  = new Hashtable();
			isReference     = false;
			isShortcut      = false;

			// initialize the UID with some default values 
			uid             = (sFQName != null)
								? sFQName
						        : DSUtils.UinHelper.createUid(null);
		}
		#endregion Constructor
		
		#region Public members
		/// <summary>
		/// fully qualified name for the element, can be null in case of dangling element.
		/// </summary>
		public string FQName
		{
			get { return this.fqName; }
			set { this.Rename(value); }
		}
		
		/// <summary>
		/// Returns element's ID.
		/// </summary>
		public int Id { get { return id; } }
		
		/// <summary>
		/// Sets the element ID
		/// </summary>
		/// <param name="nNewId">new ID to be set</param>
		public void setId(int nNewId)
		{
			this.id = nNewId;

			// Notify the TNaming of a change
			if (OnSetId != null)
				OnSetId(this);
		}
		
		/// <summary>
		/// if true the type of this element is resolved.
		/// </summary>
		public bool IsResolved       { get { return !(this.id == -1); } }

		/// <summary>
		/// Type of this element
		/// </summary>
		public DSElementType ElementType { get { return this.elementType; } }
		
		/// <summary>
		/// Returns the owner Diagram for this element
		/// </summary>
		public IDSDiagram Diagram
		{
			get
			{
				return this.diagram;
			}
		}
		
		/// <summary>
		/// Gets the value of specified property of null if this property is not defined for
		/// this element.
		/// </summary>
		/// <param name="sName">name of the property.</param>
		/// <returns>the value of specified property or null if the value is not set.</returns>
		public string getProperty(string sName)
		{
			string result = null;
			// ReadOnly is never stored; it is computed from the file attributes of the owning
			// diagram on every call.
			if ("ReadOnly".Equals(sName))
			{
				bool flag = (this is IDSDiagram)
								? ((IDSDiagram) this).IsReadonly
								: this.Diagram.IsReadonly;

				// Returns null rather than "False" when writable, matching the "not set" result
				// for ordinary properties.
				return (flag)
						? bool.TrueString
						: null;
			}

			DSMetaProperties properties = this.metaproperties[sName] as DSMetaProperties;
			if (properties != null)
			{
				result = properties.Value;
			}
			return result;
		}
		
		/// <summary>
		/// Sets/Removes the value of specified property.
		/// </summary>
		/// <param name="sName">name of the property.</param>
		/// <param name="sValue">value of the property.</param>
		public virtual void setProperty(string sName, string sValue)
		{
			// A null value removes the whole property, including every extra value added with
			// addProperty.
			if (sValue == null)
			{
				// Mimics the behaviour of XML Diagram cache
				metaproperties.Remove(sName);
			}
			else
			{
				DSMetaProperties properties = this.metaproperties[sName] as DSMetaProperties;
				if (properties == null)
				{
					properties = new DSMetaProperties(sName, sValue, this);
					this.metaproperties[sName] = properties;
				}
				else
				{
					// Assigning Value collapses a multi-valued property back to one value.
					properties.Value = sValue;
				}
			}
		}
		
		/// <summary>
		/// Returns a hashtable as a property name, value pairs.
		/// </summary>
		public IDictionaryEnumerator getProperties()
		{
			// The adapter yields one entry per value, so a property with three values appears
			// three times with the same key.
			return new DictionaryEnumeratorAdapter(this.metaproperties);
		}
		
		/// <summary>
		/// Deletes the element, so it can now be accessible with element.
		/// </summary>
		public void Delete()
		{
			// Runs before OnDelete so children are removed first, while handlers can still read
			// this element's FQName, uid and Id.
			DoDelete();
			// Trigger the event
			if (OnDelete != null)
				OnDelete(this);

			// Cleared last, because handlers raised above may still need the owning diagram.
			this.diagram = null;
		}

		/// <summary>
		/// Renames the element, so it can now be accessible with the new name
		/// </summary>
		/// <param name="sNewFQName">the new name of the element</param>
		public bool Rename(string sNewFQName)
		{
			// A null FQName is the first naming: the element is registered with its diagram and
			// OnRename is not raised.
			if (this.fqName == null)
			{
				// rename after IDSModelCache was resolved
				this.fqName = sNewFQName;
				
				if (this.diagram != null)
					diagram.registerElement(sNewFQName, this);
			}
			else if (sNewFQName != null && !this.fqName.Equals(sNewFQName))
			{
				// Trigger the event
				if (OnRename != null)
					OnRename(this, sNewFQName);

				this.fqName = sNewFQName;
			}
			return true;
		}
		
		/// <summary>
		/// backs property value of the element state
		/// </summary>
		public bool IsReference
		{
			get { return this.isReference; }
			set { this.isReference = value; }
		}
		
		/// <summary>
		/// backs property value of the element state
		/// </summary>
		public bool IsShortcut
		{
			get { return this.isShortcut; }
			set { this.isShortcut = value; }
		}
		
		/// <summary>
		/// Checks if property with specified name and value can be added for this metaclass element.
		/// </summary>
		/// <param name="sName">name of the property.</param>
		/// <param name="sValue">value of the property.</param>
		/// <returns>true if implementation supports multiple properties, otherwise false.</returns>
		public bool CanAddProperty(string sName, string sValue)
		{
			bool bCan = false;
			// A null value can never be added; an existing value is not added twice.
			if (sValue != null)
			{
				DSMetaProperties objValue = this.metaproperties[sName] as DSMetaProperties;
				if (objValue != null)
				{
					bCan = !objValue.HasValue(sValue);
				}
				else
				{
					bCan = true;
				}
			}
			return bCan;
		}
		
		/// <summary>
		/// Adds the value for the specified property. Non existing property is created automatically.
		/// </summary>
		/// <param name="sName">name of the property.</param>
		/// <param name="sValue">value of the property.</param>
		/// <returns></returns>
		public IDSMetaProperty addProperty(string sName, string sValue)
		{
			IDSMetaProperty item = null;
			if (sValue != null)
			{
				DSMetaProperties objValue = this.metaproperties[sName] as DSMetaProperties;
				if (objValue == null)
				{
					// A missing property is created through setProperty so overrides, such as the
					// diagram's file rename, also apply here.
					setProperty(sName, sValue);
					objValue = this.metaproperties[sName] as DSMetaProperties;
					if (objValue != null)
					{
						item = objValue[0];
					}
				}
				else
				{
					item = objValue.Add(sValue);
				}
			}
			return item;
		}
		
		/// <summary>
		/// Gets IEnumerator for each existing meta property from this element
		/// </summary>
		/// <returns>IEnumerator with items of IDSMetaProperty type.</returns>
		public IEnumerator GetProperties()
		{
			ArrayList arr       = new ArrayList();
			IDictionaryEnumerator objEnum = this.metaproperties.GetEnumerator();
			while (objEnum.MoveNext())
			{
				DSMetaProperties element = objEnum.Value as DSMetaProperties;
				for (int i = 0; i < element.Count; i++)
				{
					arr.Add(element[i]);
				}
			}

			// Add the ReadOnly property by default on each element
			DSMetaProperties readOnly = new DSMetaProperties("ReadOnly", getProperty("ReadOnly"), this);
			arr.Add(readOnly[0]);
			return arr.GetEnumerator();
		}

		public IEnumerator GetProperties(string sPropertyName)
		{
			ArrayList arr = new ArrayList();
			if ("ReadOnly".Equals(sPropertyName))
			{
				DSMetaProperties readOnly = new DSMetaProperties("ReadOnly", getProperty("ReadOnly"), this);
				arr.Add(readOnly[0]);
			}
			else
			{
				Object obj = metaproperties[sPropertyName] as DSMetaProperties;
				if (obj != null)
				{
					DSMetaProperties element = (DSMetaProperties)obj;
					int i = 0;
					while (i < element.Count)
					{
						arr.Add(element[i]);
						i++;
					}
				}
			}
			return arr.GetEnumerator();
		}
		#endregion Public members

		#region UID 
		/// <summary>
		/// Gets the UID that is being used to identify the current element
		/// </summary>
		/// <returns>Element's UID</returns>
		public virtual string getUid()
		{
			return uid;
		}
		
		public void setUid(string uid)
		{
			this.uid = uid;
		}
		#endregion //End UID        

		#region Private DictionaryEnumeratorAdapter
		// Adapter to disassebmle compound properties
		private class DictionaryEnumeratorAdapter : IDictionaryEnumerator
		{
		    private IDictionaryEnumerator sourceEnum        = null;
		    /// <summary>
		    /// -1 means MoveNext has not been called yet; afterwards it indexes the current value
		    /// inside the current property.
		    /// </summary>
		    private int collectionIndex                     = -1;
		    private bool isEnd                              = false;

		    public DictionaryEnumeratorAdapter(Hashtable htSource)
			{
		        sourceEnum = htSource.GetEnumerator();
		    }

		    #region IDictionaryEnumerator Members

		    public DictionaryEntry Entry        { get { return new DictionaryEntry(Key, Value); } }
		    public object Key
		    {
		        get 
				{
		            string val = null;
		            if (!isEnd)
					{
		                val = sourceEnum.Key as string;
		            }
		            return val;
		        }
		    }

		    public object Value
		    {
		        get 
				{
		            string val = null;
		            if (!isEnd)
					{
		                DSMetaProperties sourceValue = sourceEnum.Value as DSMetaProperties;
		                if (sourceValue != null)
						{
		                    val = sourceValue[collectionIndex].Value;
		                }
		            }
		            return val;
		        }
		    }
		    #endregion

		    #region IEnumerator Members

		    public object Current 	{ get { return Entry; } }

		    public bool MoveNext()
			{
		        bool bMoved = false;
		        if (!isEnd)
				{
		            if (collectionIndex < 0)
					{
		                collectionIndex = 0;
		                bMoved = sourceEnum.MoveNext();
		            }
					else
					{
		                DSMetaProperties sourceValue = sourceEnum.Value as DSMetaProperties;
		                if (sourceValue != null)
						{
		                    // Steps through the values of one property before moving to the next
		                    // key; for example, a property with 2 values gives 2 entries before
		                    // advancing.
		                    if (collectionIndex + 1 < sourceValue.Count)
							{
		                        collectionIndex++;
		                        bMoved = true;
		                    }
							else
							{
		                        collectionIndex = 0;
		                        bMoved = sourceEnum.MoveNext();
		                    }
		                }
		            }
		        }
		        // Once false, the adapter stays at the end until Reset, and Key and Value return
		        // null.
		        isEnd = !bMoved;
		        return bMoved;
		    }

		    public void Reset()
			{
		        collectionIndex = -1;
		        sourceEnum.Reset();
		   }
		    #endregion
		}
		#endregion Private DictionaryEnumeratorAdapter
	}
}
