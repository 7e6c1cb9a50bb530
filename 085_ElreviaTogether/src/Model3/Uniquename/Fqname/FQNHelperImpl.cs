using System;
using System.CodeDom.Compiler;
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.Elements;
using Elrevia.Together.Model3.Uniquename.Registry;
using Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;

namespace Elrevia.Together.Model3.Uniquename.Fqname
{
	/// <summary>
	/// Implementation of algoritmh for creation/assigning and parsing
	/// of 'full qualified names'
	/// </summary>
	internal class FQNHelperImpl: IFQNHelper
	{
		public FQNHelperImpl( IModelEx objModel )
		{
			m_objModel = objModel;
		}

		#region interface IFQNHelper members

		/// <summary>
		/// Creates new FQN object for given string
		/// </summary>
		/// <param name="sSource"></param>
		/// <returns>IFQN</returns>
		public IFQName FQNParse( string sSource )
		{
			// Parsing is done by the FQName constructor; this helper adds no validation.
			return new Elrevia.Together.Model3.Uniquename.Fqname.FQName( sSource );
		}

		/// <summary>
		/// Creates FQN for a given child, using the unique name of the descriptor.
		/// </summary>
		/// <param name="objParent"></param>
		/// <param name="nElementType"></param>
		/// <param name="objDescriptor"></param> 
		/// <returns>IFQN</returns>
		public IFQName CreateForChild( Element objParent , int nElementType , UniqueNameDescriptor  objDescriptor )
		{
			// The child's name is the descriptor's unique name; the parent and element type are
			// not used in building it.
			string sUin = objDescriptor.getUin();
			return new Elrevia.Together.Model3.Uniquename.Fqname.FQName( sUin );
		}

		/// <summary>
		/// Gets an existing FQN object from the given model element.
		/// This methods does not create new FQN. 
		/// </summary>
		/// <param name="objElement"></param>
		/// <returns>IFQN</returns>
		public IFQName Get( Element objElement )
		{
			FQName objFQN = null;
			// The cast throws if the element is not an ElementImpl; a null element returns null.
			ElementImpl obj = (ElementImpl)objElement;
			if( null != obj )
			{
				// A new FQName is built on each call from the registry item's unique name, so two
				// calls give distinct objects.
				string sUIN = ((UINRegistryItem)obj.RegistryItem).getUin();
				objFQN = new FQName( sUIN );
			}
			return objFQN;
		}

		/// <summary>
		/// Creates a navigator object for a given FQN object.
		/// </summary>
		/// <param name="objFQN"></param>
		/// <returns>Navigator object</returns>
		public IFQNNavigator CreateNavigator( IFQName objFQN )
		{
			return new FQNNavigatorImpl( objFQN );
		}

		/// <summary>
		/// Find the TG element in model, using the implementation specified search criterias.
		/// </summary>
		/// <param name="objBranch"></param>
		public Element FindElementByDescriptor( DescriptorBranch objBranch )
		{
		    // This always throws, so callers must find elements by other means.
		    throw new System.Exception("Do not use FindElementByDescriptor");
		}
		#endregion

		#region diagram object

		/// <summary>
		/// Families 1 and 2 share "tg"; any other value gives an empty string.
		/// </summary>
		private string TranslateDiagramFamily( int nFamily )
		{
			string sMetaclass = "";
			switch( nFamily )
			{
				case 1:
				case 2:
					sMetaclass = "tg";
					break;

				case 3:
					sMetaclass = "tgrefcol";
					break;
					
				case 4:
					sMetaclass = "tgref";
					break;
			}
			return sMetaclass;
		}
		#endregion
		
		#region private methods

		/// <summary>
		/// Creates personal data for a given element.
		/// </summary>
		/// <param name="objDescriptor"></param>
		/// <returns></returns>
		private FQNTerm CreatePersonalData( UniqueNameDescriptor objDescriptor )
		{
			FQNTerm objPersonalData = null;
			// The "as" cast passes null when the descriptor is not an adapter.
			objPersonalData = UINHelper.CreatePersonalData( objDescriptor as UniqueNameDescriptorAdapter );
			return objPersonalData;
		}

		#endregion

		#region private variables
		IModelEx m_objModel;
		#endregion
	}
}
