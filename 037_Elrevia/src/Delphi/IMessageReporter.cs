/*
 * Receives error messages paired with the scanner state where each arose.
 */
namespace Elrevia.Delphi
{
	internal interface IMessageReporter
	{
		void Error( string errorMessage, Scanner.ScannerState state );
	}
}
