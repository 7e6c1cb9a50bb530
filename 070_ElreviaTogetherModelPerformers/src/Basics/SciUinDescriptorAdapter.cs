using System;
using System.Text;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.SCI;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Basics
{
	/// <summary>
	/// Wrapper for OpenAPI2 UniqueNameDescriptor class for a SCI element.
	/// </summary>
    public class SciUinDescriptorAdapter : UniqueNameDescriptorAdapter
	{
	/**
	 * The name of the attribute attached to links which stores the real identity object.
	 * In some cases the SciElement (used as identity object) can be a SCI_SHADOW object, therefore
	 * we also need to use the real underlying SCI identity object (also called Design Elment).
	 * <BR><B>Supported API:</B> no
	 * <BR><B>Caveats:</B> internaluse only 
	 */ 
	public const String SCI_IDENTITY_OBJECT = "sci_o";
        string language;
		SciElement sciElement;

		SciElement supplierInstance = null; //the real instance in the design space for supplier, in case the element is orphan

		bool linkFlag = false;

        string uin = null;	//for optimization

		/// <summary>
		/// Factory for link descriptors. When no name is given, it takes the name from the client
		/// when the client is a field or compound member.
		/// </summary>
		public static UniqueNameDescriptor CreateLinkUNDescriptor(String sMetaclass, String sName, SciElement client, SciElement supplier)
		{
			return CreateLinkUNDescriptor(sMetaclass, sName, client, supplier, null);
		}

		public static UniqueNameDescriptor CreateLinkUNDescriptor(String sMetaclass, String sName, SciElement client, SciElement supplier, String parentUin)
		{
			if (sName == null) {
				if (client is SciField) {
					sName = ((SciField)client).Name;
				} else if (client is SciCompoundMember) {
					sName = ((SciCompoundMember)client).Name;
				}
			}
			SciUinDescriptorAdapter result = new SciUinDescriptorAdapter(sMetaclass, sName, client);
			result.setLink(true);
			result.setSupplier(supplier);
			result.setParentUin(parentUin);

			return result;
		}

		public static UniqueNameDescriptor CreateLinkUNDescriptor(String metaclass, SciElement inheritance)
		{
			return CreateLinkUNDescriptor(metaclass, inheritance, null);
		}

		public static UniqueNameDescriptor CreateLinkUNDescriptor(String metaclass, SciElement inheritance, String parentUin)
		{
			// Casts the element to SciInheritance, so any other element type throws
			// InvalidCastException here. The supplier becomes the inherited element.
			SciUinDescriptorAdapter result = new SciUinDescriptorAdapter(metaclass, null, inheritance);
			result.setLink(true);
            result.setSupplier(((SciInheritance)inheritance).ReferencedElement);
			if (parentUin != null) 
			{
				result.setParentUin(parentUin);
			}

			return result;
		}

		//This method differs from those above in the fact that we use the destClass object in cache key generation.
		//If an inheritance is to be created between a template instantiaton class and a template class, we have to use the destClass
		//in the key generation, otherwise the inheritances between templates and stdtemplates will be overlapped
		public static UniqueNameDescriptor CreateTemplateInstantiationInheritanceUNDescriptor(String metaclass, SciElement inheritance, SciClass destClass)
		{
			// No parent uin is set here. Only the destination class is recorded as the supplier.
			SciUinDescriptorAdapter result = new SciUinDescriptorAdapter(metaclass, null, inheritance);
			result.setLink(true);

			// This is done so that the equals method will consider the destClass for key generation.
			result.setSupplier(destClass);

			return result;
		}

	public static UniqueNameDescriptor CreateProjectUNDescriptor(SciProject sciProject)
	{
		return new ProjectUinDescriptorAdapter(sciProject);
	}
		

		/// <summary>
		/// Creates the descriptor for the link aspect of an association class.
		/// </summary>
		/// <param name="uml_assocClass">the element of the association class</param>
		/// <param name="uin">the parent uin of the descriptor</param>
		/// <returns></returns>
		internal static UniqueNameDescriptor CreateAssociationClassLinkAspectUNDescriptor(SciElement uml_assocClass, string uin)
		{
			return new AssociationClassLinkAspectSciUinDescriptorAdapter(uml_assocClass, uin);
		}

	public static UniqueNameDescriptor CreateNamespaceUNDescriptor(SciNamespace sciNamespace)
	{
		return CreateNamespaceUNDescriptor(sciNamespace, null);
	}

	public static UniqueNameDescriptor CreateNamespaceUNDescriptor(SciNamespace sciNamespace, String parentUin)
	{
		SciUinDescriptorAdapter result = new SciUinDescriptorAdapter(sciNamespace);
		result.setParentUin(parentUin);
		return result;
	}
	
	public static UniqueNameDescriptor CreateAutodependencyUNDescriptor()
	{
		return new AutodependencyUinDescriptorAdapter();
	}

	public static UniqueNameDescriptor CreateNodeUNDescriptor(String metaclass, String name, SciElement node)
	{
		return CreateNodeUNDescriptor(metaclass, name, node, null);
	}
	
	public static UniqueNameDescriptor CreateNodeUNDescriptor(String metaclass, String name, SciElement node, String parentUin)
	{
		SciUinDescriptorAdapter result = new SciUinDescriptorAdapter(metaclass, name, node);
		
		result.setParentUin(parentUin);

		return result;
	}

		/// <summary>
		/// Orders descriptors by start offset only when both elements share a containing file.
		/// Different files, other types or equal offsets give 0, so this is not a total order.
		/// </summary>
		public override int CompareTo(Object obj)
	    {
		   int ret = 0;

		   if (obj is SciUinDescriptorAdapter) 
		   {
			   if (sciElement.ContainingFile == ((SciUinDescriptorAdapter) obj).sciElement.ContainingFile) 	
			   {
				   int offset1 = sciElement.Positions.StartOffset;
				   int offset2 = ((SciUinDescriptorAdapter) obj).sciElement.Positions.StartOffset;
				   if (offset1 < offset2) return -1;
				   if (offset1 > offset2) return 1;
			   }
		   }
		   return ret;
	    }
        /// <summary>
		/// Returns the kind of the underlying element. This can be "entity" or "link".
		/// </summary>
        /// <returns>The kind of the element.</returns>
        public override String getElementKind()
        {
            return "entity";
        }

	/* begin private constructors: only the factory methods can be used */

	private SciUinDescriptorAdapter(SciNamespace sciNamespace) : this("Package", sciNamespace.Name, null)
	{
		sciElement = sciNamespace;
	}

	private long sciElementTimestamp = -1;

	/// <summary>
	/// All instances come from the static factories, which set the link flag, supplier and parent
	/// uin after construction.
	/// </summary>
	private SciUinDescriptorAdapter(String metaclass, String name, SciElement sciElement) : base(metaclass, name)
	{
		this.sciElement = sciElement;

	}

	/* end private constructors */

	/**
	 * Overrides the implementation in UniqueNameDescriptorAdapter. Implementations that do not base on Java Objects as
	 * Identity should override this method to return "something where to attach an unescapable reference to"
	 * (as said in the overriden method).
	 * @return an object offering identity semantics and which lifetime guarantees lifetime for the UniqueNameDescriptor
	 */
	public override Object getIdentityObject()
	{
		return sciElement;
	}

	/**
	 * Overrides the implementation in UniqueNameDescriptorAdapter. Implementations that do not base on Java Objects as
	 * Identity should override this method to return a Object (you can return a String value) which must be unique, agreed on
	 * agreement, and meaningful only for the UniqueNameDescriptor (for example the name of the domain to which the adapter belongs to)
	 * @return a unique Object
	 */
	public override Object getIdentityObjectKey()
	{
		return SCI_IDENTITY_OBJECT;
	}
	
	//clears the cached uin
	public override void ClearUinCache() 
	{
		// A deleted element keeps its last uin, because it can no longer compute a new one.
		if (!sciElement.Deleted)
			uin = null;
	}
		
	public override String getUin()
    {

	  // Recomputes when the element's timestamp changed (unless it is deleted) or when nothing is
	  // cached yet. A deleted element with a cached uin keeps returning it.
	  if ((sciElementTimestamp != sciElement.TimeStamp && !sciElement.Deleted) || uin==null)
      {
		string newUin;
		if(isLink())
		{
			newUin = SciHelperAccess.SciHelper.getLinkUin(sciElement);
		}
		else
		{
			newUin = SciHelperAccess.SciHelper.getUin(sciElement);
		}

		if (newUin != uin)
		{
			// A changed uin is recorded as new to old in UinTable, so references to the old
			// identifier can be followed after a rename. The first computation (uin null) records
			// nothing.
			if (uin != null && newUin != null)
				UinTable.Instance.Put(newUin, uin);

			uin = newUin;

		}

		// The timestamp is stored even when the uin is unchanged, so the helper is not called
		// again until the element changes.
		sciElementTimestamp = sciElement.TimeStamp;

	  }
			
     return uin; 
	}

	public override String getName()
	{
		if (sciElement != null && sciElement.Deleted) return null;
		return sciElement.Name;
	}

	public override int getPriority()
	{
		return 10;		// The priority of the SCI adapters is higher so that the SCI logic dominates the PSM (TV)
	}


	//this is called when calling add(Object) inside the hashtable that stores the descriptors. It is important to 
	//override this method in order to have a correct implementation of adding of a Descriptor in a hashtable.
	public override Boolean Equals(Object another)
	{
		// Two descriptors are equal only when they have the same link flag, the very same element
		// and supplier instances and equal metaclasses. The parent uin is not compared.
		Boolean bRes = another is SciUinDescriptorAdapter;
		if (bRes)
		{
			Boolean linkflag = isLink();
			bRes &= (linkflag == ((SciUinDescriptorAdapter)another).isLink());
			SciElement objThis = (SciElement) getIdentityObject();
			SciElement objAnother = (SciElement) ((SciUinDescriptorAdapter)another).getIdentityObject();

			bRes &= Object.ReferenceEquals(objThis, objAnother);
			bRes &= Object.ReferenceEquals(supplierInstance, ((SciUinDescriptorAdapter)another).supplierInstance);
            bRes &= getMetaclass().Equals(((SciUinDescriptorAdapter)another).getMetaclass());
		}
		return bRes;
	}

	//calculates a unique hashcode for this descriptor
	public override int GetHashCode()
	{
		// Hashing only the element stays consistent with Equals, since equal descriptors share the
		// element. Link and node descriptors of one element share a hash bucket.
		return sciElement.GetHashCode();
		//we make a naive assumption that a certain object can be only one in the descriptor 
		//cache hashtable. Actually two objects are equal only when they have the same objects as 
		//underlying metamodel elements.
	}
	
	public override String getLanguage()
	{
		if (language == null) 
		{
			language = sciElement.Language;
		}
		return language;
	}

	private string parentUin = null;

	public override String getParentUin()
	{
		return parentUin;
	}

	private void setParentUin(String parentUin)
	{
		this.parentUin = parentUin;
	}

	public void setLink(Boolean linkflag)
	{
		linkFlag = linkflag;
	}

	public Boolean isLink()
	{
		return linkFlag;
	}

    public SciElement getSupplier()
    {
        return supplierInstance;
    }

	private void setSupplier(SciElement supplier) {
		this.supplierInstance = supplier;
	}

	public override String ToString()
	{
		StringBuilder sb = new StringBuilder();
		return sb.AppendFormat("SCI[{0},{1}(#{2})]", getUin(), isLink() ? "link" : "node", this.GetHashCode()).ToString();
	}

    }
}
