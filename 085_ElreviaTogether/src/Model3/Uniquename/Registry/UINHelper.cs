using System.CodeDom.Compiler;
using Elrevia.Together.Model3.Utils;
using Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Model3.Uniquename.Fqname;

namespace Elrevia.Together.Model3.Uniquename.Registry
{
	/// <summary>
	/// Auxilary functionality for management of UIN registry.
	/// </summary>
	internal class UINHelper
	{		
		/// <summary>
		/// Sets the instance of UIN registry.
		/// </summary>
		/// <param name="objRegistry"></param>
		public static void SetRegistry( UINRegistry objRegistry )
		{
			ms_objRegistry = objRegistry;
		}

		/// <summary>
		/// Creates personal data for the given descriptor.
		/// </summary>
		/// <param name="objDescriptor"></param>
		public static FQNTerm CreatePersonalData( UniqueNameDescriptor objDescriptor )
		{
			FQNTerm objPersonalData = null;
			// Needs SetRegistry to have been called first; otherwise the registry field is null.
			NameProcessor objProcessor = ms_objRegistry.getNameProcessor( objDescriptor );
			if( null != objProcessor )
			{
				string sText = objProcessor.CreatePersonalData( objDescriptor , (Elrevia.Together.OpenAPI3.Model.Elements.Model)ms_objRegistry.Model );
				// Returns null when the registry has no name processor for the descriptor.
				objPersonalData = new FQNTerm( sText );
			}
			return objPersonalData;
		}

		
		/// <summary>
		/// UIN registry instance.
		/// </summary>
		static UINRegistry ms_objRegistry = null;
	}
}
