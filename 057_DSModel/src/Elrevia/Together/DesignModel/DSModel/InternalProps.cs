
namespace Elrevia.Together.DesignModel.DSModel {	
	/// <summary> Intenral properties' interface </summary>
	public struct InternalProps {
		
		/// <summary>
		/// The key is a fixed string, so readers and writers must use this same constant.
		/// </summary>
		public const string ELEMENT_FQN = "ElementFQN";
	
	}// end of InternalProps

}// end of Elrevia.Together.DesignModel.DSModel
