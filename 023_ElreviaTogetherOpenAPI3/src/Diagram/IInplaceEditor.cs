/*
 * Text editor hosted on the diagram: InplaceType holds its two kind strings, setBounds and setFont
 * place and style its Control, and three events report finishing, losing focus or cancelling, each
 * passing the editor itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public struct InplaceType
	{
		public const String TEXT_FIELD = "TextField";
		public const String TEXT_AREA = "TextArea";
	}

	public delegate void InplaceEventHandler(IInplaceEditor editor);

	/// <summary>
	/// inplace editor, provides all necessary methods for editing single/multiline texts
	/// </summary>
	public interface IInplaceEditor
	{
		String Type
		{
			get;
		}

		String Value
		{
			get;
			set;
		}

		Control getControl();

		void setBounds(Rectangle bounds);

		void setFont(Font font);

		event InplaceEventHandler InplaceFinished;

		event InplaceEventHandler InplaceFocusLost;

		event InplaceEventHandler InplaceCanceled;
	}
}
