using System;
using Elrevia.Together.OpenAPI3.IDECore.Progress;

namespace Elrevia.Studio.Together.Impl.Progress
{
	/// <summary>
	/// This class implements the IIdeProgressIndicator interface
	/// </summary>
	internal class QUAVABEXIdeProgressIndicatorImpl : IIdeProgressIndicator
	{

		public QUAVABEXIdeProgressIndicatorImpl ()
		{

		}
		#region IIdeProgressIndicator Members

		/// <summary>
		/// Builds a new progress for each call; a cancelable one may show its dialog right away.
		/// </summary>
		public IIdeProgress Start(bool cancelable, int total, string messageFormat, int delay, bool animated)
		{

			QUAVABEXIdeProgressImpl quavabexIdeProgress = new QUAVABEXIdeProgressImpl(cancelable, total,  messageFormat, delay, animated);
			return quavabexIdeProgress;

		}

		/// <summary>
		/// Creates the dialog for the progress without the animated bar.
		/// </summary>
		/// <param name="cancelable">
		/// boolean value indicating if the dialog is to contain a cancel button.
		/// </param>
		/// <param name="total">
		/// int value which represents the maximum value of the progress bar.
		/// </param>
		/// <param name="messageFormat">
		/// string value indicating how to format the label text.
		/// </param>
		/// <param name="delay">
		/// int value indicating the delay of the progress.
		/// </param>
		/// <returns>
		/// A new instance of IdeProgress interface.
		/// </returns>
		public IIdeProgress Start(bool cancelable, int total, string messageFormat, int delay)
		{
			// Same as the full overload with animation off.
			return Start(cancelable, total, messageFormat, delay, false);
		}

		/// <summary>
		/// Method for creating a progress with no delay and no animated bar before starting.
		/// </summary>
		/// <param name="cancelable">
		/// boolean value indicating if the dialog is to contain a cancel button.
		/// </param>
		/// <param name="total">
		/// int value which represents the maximum value of the progress bar.
		/// </param>
		/// <param name="messageFormat">
		/// string value indicating how to format the label text.
		/// </param>
		/// <returns>
		/// A new instance of IdeProgress interface.
		/// </returns>
		public IIdeProgress Start(bool cancelable, int total, string messageFormat)
		{
			// A delay of 0 shows a cancelable dialog at once.
			return Start(cancelable, total, messageFormat, 0, false);
		}
		#endregion
	}
}
