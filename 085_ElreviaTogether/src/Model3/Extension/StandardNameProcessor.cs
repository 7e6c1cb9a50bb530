/*
 * Builds a text key for a unique name: name, namespace and signature are added as parameters in
 * that order, the reference flag is set, and each participant id that the model resolves adds that
 * element's uin as an FQName; the result is the term's text.
 */
namespace Elrevia.Together.Model3.Extension
{
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Model.Extension.Nameprocess;
	using Elrevia.Together.Model3.Uniquename.Fqname;

	internal class StandardNameProcessor : NameProcessor
	{
		public StandardNameProcessor()
		{
		}

		public string CreatePersonalData( UniqueNameDescriptor descriptor, Elrevia.Together.OpenAPI3.Model.Elements.Model model )
		{
			FQNTerm personalData = new FQNTerm();
			//1. add name
			personalData.AddParameter( descriptor.getName() );
			//2. add namespace
			personalData.AddParameter( descriptor.getNamespace() );
			//3. add signature
			personalData.AddParameter( descriptor.getSignature() );
			//4. add isReference
			personalData.IsReference = descriptor.IsReference();

			//5. Get an enumeration of symbolic references ids
			IdEnumeration enumParticipants = descriptor.getParticipants().getParticipants();
			while( enumParticipants.hasMoreElements() )
			{
				int id = enumParticipants.next();
				Element el = model.findElement( id );
				// Ids the model cannot resolve are skipped, so the text depends on which
				// participants exist.
				if ( el != null )
				{
					UniqueName participantUName = el.getUniqueName();
					string  sPartUin = participantUName.getUin();
					FQName objFQName = new FQName( sPartUin );
					personalData.AddFQName( objFQName );
				}
			}
		    return personalData.AsText;
		}
	}
}
