/*
 * Declares a database connection's settings as read/write strings, covering server, database,
 * credentials, driver, port, protocol and URL path, alongside a read-only generic property bag.
 */
namespace Elrevia.Studio.AdoDesign
{

public interface IAdoDbxConnectionControlProperties
{
	string ServerName { get; set; }
	string DatabaseName { get; set; }
	string UserName { get; set; }
	string Password { get; set; }
	string DriverName { get; set; }
	string ServerConnection { get; set; }
	string Port { get; set; }
	string CommunicationProtocol { get; set; }
	string URLPath { get; set; }
	string DSAuthenticationUser { get; set; }
	string DSAuthenticationPassword { get; set; }
	/// <summary>
	/// Only member without a setter; it hands back the generic bag rather than a string setting.
	/// </summary>
	IDataConnectionProperties Properties { get; }
} // interface IAdoDbxConnectionControlProperties

}
