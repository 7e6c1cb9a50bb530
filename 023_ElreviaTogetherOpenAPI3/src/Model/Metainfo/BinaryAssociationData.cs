/*
 * Describes a two-ended association by its source end, destination end and name, and can tie it to
 * another association that it subsets. createSubsetAssociation builds the subset variant by
 * copying the ends and name into a new object, and the original object is left untouched.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
    public class BinaryAssociationData
	{
		public BinaryAssociationData(AssociationMemberEnd sourceMember, AssociationMemberEnd destinationMember, string name)
		{
			mySourceMember = sourceMember;
			myDestinationMember = destinationMember;
			myName = name;
		}

		/// <summary>
		/// Because it is private, outside code reaches it only through createSubsetAssociation.
		/// </summary>
		private BinaryAssociationData(BinaryAssociationData derivedAssociation, BinaryAssociationData subsettingAssociation)
		{
			mySourceMember = derivedAssociation.mySourceMember;
			myDestinationMember = derivedAssociation.myDestinationMember;
			myName = derivedAssociation.myName;
			mySubsettingAssociation = subsettingAssociation;
		}

		public AssociationMemberEnd getDestinationMember()
		{
			return myDestinationMember;
		}

		public string getName()
		{
			return myName;
		}

		/// <summary>
		/// For example, source metaclass A with end a, and destination end b on metaclass B, gives
		/// "Binary association A[a]----[b]B"; a null end throws NullReferenceException.
		/// </summary>
		public string toString()
		{
			return "Binary association " + mySourceMember.getMetaclass().getName() + "[" + mySourceMember.getName() + "]----[" + myDestinationMember.getName() + "]" + myDestinationMember.getMetaclass().getName(); 
		}

		/// <summary>
		/// True only for objects built by the private copy constructor with a non-null subsetting
		/// association.
		/// </summary>
		public bool isSubset()
		{
			return mySubsettingAssociation != null;
		}

		public BinaryAssociationData getSubsettingAssociation()
		{
			return mySubsettingAssociation;
		}

		public BinaryAssociationData createSubsetAssociation(BinaryAssociationData subsetting)
		{
			return new BinaryAssociationData(this, subsetting);
		}

		private readonly AssociationMemberEnd mySourceMember;

		private readonly AssociationMemberEnd myDestinationMember;
		private readonly string myName;

		private BinaryAssociationData mySubsettingAssociation;
	}
}
