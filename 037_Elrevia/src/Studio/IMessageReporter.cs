/*
 * Reports errors and warnings against a file marker and start–end range.
 */
namespace Elrevia.Studio
{
	internal interface IMessageReporter
	{
		void Error(string errorMessage, int fileMarker, int start, int end);

		void Warning(string warningMessage, int fileMarker, int start, int end);
	}
}
