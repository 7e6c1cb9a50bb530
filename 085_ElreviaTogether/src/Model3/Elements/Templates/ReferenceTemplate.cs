using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Templates
{
	/// <summary>
	/// Reference template: keeps only copied properties; it has no entity, parent or child
	/// references.
	/// </summary>
	internal class ReferenceTemplate : BaseTemplate, Reference
	{
		public ReferenceTemplate(Reference reference) : base(reference)
		{
		}

		/// <summary>
		/// Always returns false.
		/// </summary>
		public bool IsInitialized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		/// <returns>Always null.</returns>
		public Entity getEntity()
		{
			return null;
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		/// <returns>Always null.</returns>
		public Reference getParentReference()
		{
			return null;
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		/// <returns>Always null.</returns>
		public ReferenceEnumeration references()
		{
			return null;
		}

		/// <summary>
		/// Always returns null
		/// </summary>
		/// <returns>Always null</returns>
		public ReferenceEnumeration propertyReferences()
		{
			return null;
		}

		/// <summary>
		/// Always returns null
		/// </summary>
		/// <returns>Always null</returns>
		public Reference addReference(Entity element, Reference template)
		{
			return null;
		}

		/// <summary>
		/// Always returns false
		/// </summary>
		/// <returns>Always false</returns>
		public bool canAddReference(Entity element, Reference template)
		{
			return false;
		}

		/// <summary>
		/// Does nothing
		/// </summary>
		public void initializeReferences()
		{
		}

		/// <summary>
		/// Always returns null
		/// </summary>
		/// <returns>Always null</returns>
		public ReferenceCollection getReferenceCollection()
		{
			return null;
		}

		public override MetaInfo getMetaInfo()
		{
			return null;
		}

		/// <summary>
		/// Always returns null
		/// </summary>
		/// <returns>Always null</returns>
		public Element Source
		{
			get
			{
				return null;
			}
		}

		public bool setParticipants(Entity source, Entity dest)
		{
			return false;
		}

		/// <summary>
		/// Always returns null
		/// </summary>
		/// <returns>Always returns null</returns>
		public Element Destination
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Always returns false
		/// </summary>
		/// <returns>Always returns false</returns>
		public bool canSetParticipants(Entity source, Entity dest)
		{
			return false;
		}
	}

	/// <summary>
	/// Collection template: all lookups return null and loading does nothing, so callers must not
	/// treat it as a live collection.
	/// </summary>
	internal class ReferenceCollectionTemplate : ReferenceTemplate, ReferenceCollection
	{
		public ReferenceCollectionTemplate(ReferenceCollection rc) : base(rc)
		{
		}

		public ReferenceEnumeration FindReferencesForOrigin(Entity origin, ReferenceFilter accept)
		{
			return null;
		}

		public void Reload()
		{
		}

		public void Unload()
		{
		}

		public ReferenceEnumeration references(RCEventHandler rcEH)
		{
			return null;
		}

		public Reference FindReferenceForOrigin(Entity origin)
		{
			return null;
		}

		public IIdEnumerator getLinkReferencesByParticipant(int id)
		{
			return null;
		}

		public override MetaInfo getMetaInfo()
		{
			return null;
		}

		public EntityEnumeration childEntities()
		{
			return null;
		}

		public Entity createChildEntity(string shapeType, Entity template)
		{
			return null;
		}

		public EntityEnumeration children()
		{
			return null;
		}

		public bool canCreateChildReferenceCollection(string shapeType, ReferenceCollection tmplate)
		{
			return false;
		}

		public ReferenceCollection createChildReferenceCollection(string shapeType, ReferenceCollection tmplate)
		{
			return null;
		}

		public ReferenceCollectionEnumeration childReferenceCollections()
		{
			return null;
		}

		public bool canCreateChildEntity(string shapeType, Entity template)
		{
			return false;
		}

		public IIdEnumerator getSubValues()
		{
			return null;
		}

		public IIdEnumerator getPropertyReferenceIds()
		{
			return null;
		}

		public IIdEnumerator getReferenceIds()
		{
			return null;
		}

		public bool isQualified()
		{
			return false;
		}

		public void setQualified(bool bQualified)
		{
		}

		public ReferenceCollection getQualComplRefCol()
		{
			return null;
		}

		public void setQualComplRefCol(ReferenceCollection ColRef)
		{
		}

		public ReferenceFilter AcceptEntityReferences
		{
			get
			{
				return null;
			}
		}

		public ReferenceFilter AcceptPropertyReferences
		{
			get
			{
				return null;
			}
		}
	}
}
