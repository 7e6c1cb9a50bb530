/*
 * Stereotype description built in two stages. The first stage holds only the name and display
 * name; the second copies them from that prototype and adds the base metaclass, properties and
 * associations. The getters return the stored arrays themselves.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
    public class StereotypeData
	{
		/// <summary>
		/// Metaclass, properties and associations stay null until the second constructor builds a
		/// new object from this one.
		/// </summary>
		public StereotypeData(string name, string displayName)
		{
			this.name = name;
			this.displayName = displayName;
			this.myMetaclass = null;
			this.myProperties = null;
			this.myAssociations = null;
		}

		public StereotypeData(StereotypeData prototype, Metaclass metaclass, PropertyData[] properties, BinaryAssociationData[] associations)
		{
			this.name = prototype.name;
			this.displayName = prototype.displayName;
			this.myProperties = properties;
			this.myMetaclass = metaclass;
			this.myAssociations = associations;
		}

		public string getName()
		{
			return name;
		}

		public string getDisplayName()
		{
			return displayName;
		}

		/// <summary>
		/// Returns base metaclass for the stereotype.
		/// </summary>
		public Metaclass getMetaclass()
		{
			return myMetaclass;
		}

		public PropertyData[] getProperties()
		{
			return myProperties;
		}

		/// <summary>
		/// With a null metaclass the text ends right after "metaclass=".
		/// </summary>
		public override string ToString()
		{
			return "Stereotype=" + name + " applicable to metaclass=" + myMetaclass;
		}

		public BinaryAssociationData[] getAssociations()
		{
			return myAssociations;
		}


		private readonly string name;
		private readonly string displayName;
		private readonly Metaclass myMetaclass;
		private readonly PropertyData[] myProperties;
		private readonly BinaryAssociationData[] myAssociations;

	}
}
