using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Templates
{
	/// <summary>
	/// Entity template: property storage comes from BaseTemplate; every structural query yields
	/// null or false.
	/// </summary>
	internal class EntityTemplate : BaseTemplate, Entity
	{
		public EntityTemplate(Entity entity) : base(entity)
		{
		}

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

		public Element Destination
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Always false.
		/// </summary>
		/// <returns>Always false.</returns>
		public bool canSetParticipants(Entity source, Entity dest)
		{
			return false;
		}

		/// <summary>
		/// Always null.
		/// </summary>
		/// <returns>Always null.</returns>
		public EntityEnumeration childEntities()
		{
			return null;
		}

		/// <summary>
		/// Always null.
		/// </summary>
		/// <returns>Always null.</returns>
		public Entity createChildEntity(string shapeType, Entity template)
		{
			return null;
		}

		/// <summary>
		/// Always null.
		/// </summary>
		/// <returns>Always null.</returns>
		public EntityEnumeration children()
		{
			return null;
		}

		/// <summary>
		/// Always false.
		/// </summary>
		/// <returns>Always false.</returns>
		public bool canCreateChildReferenceCollection(string shapeType, ReferenceCollection tmplate)
		{
			return false;
		}

		/// <summary>
		/// Always null.
		/// </summary>
		/// <returns>Always null.</returns>
		public ReferenceCollection createChildReferenceCollection(string shapeType, ReferenceCollection tmplate)
		{
			return null;
		}

		/// <summary>
		/// Always null.
		/// </summary>
		/// <returns>Always null.</returns>
		public ReferenceCollectionEnumeration childReferenceCollections()
		{
			return null;
		}

		/// <summary>
		/// Always false.
		/// </summary>
		/// <returns>Always false.</returns>
		public bool canCreateChildEntity(string shapeType, Entity template)
		{
			return false;
		}

		public override MetaInfo getMetaInfo()
		{
			return null;
		}

		public override string ToString()
		{
			return "Entity template";
		}
	}
}
