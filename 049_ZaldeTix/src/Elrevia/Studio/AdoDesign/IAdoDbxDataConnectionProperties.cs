/*
 * A factory contract that creates connection settings objects on request.
 */
namespace Elrevia.Studio.AdoDesign
{

public interface IAdoDbxDataConnectionProperties
{
	IAdoDbxConnectionControlProperties CreateAdoDbxConnectionProperties();
} // interface IAdoDbxDataConnectionProperties

}
