/*
 * Sealed dialog that only forwards construction to GenerateDatasetDialog; the adapter designer's
 * generate-dataset verb builds it from the component's site and shows it modally.
 */
namespace Microsoft.VSDesigner.Data.VS
{
	using System;
	using System.Data;
	using System.Resources;
	using System.Windows.Forms;
	using Elrevia.Studio.TypeMappings;
	using System.ComponentModel;

	/**
	 * SchemaGeneratorDialog class
	 */
	[System.ComponentModel.DesignerCategory("")]
	internal sealed class SchemaGeneratorDialog : GenerateDatasetDialog
	{
		public SchemaGeneratorDialog()
			: base()
		{
		}

		/// <summary>
		/// Used by the designer verb, which passes the component's site as provider.
		/// </summary>
		public SchemaGeneratorDialog(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Also hands the base an adapter to preselect.
		/// </summary>
		public SchemaGeneratorDialog(IServiceProvider serviceProvider, IDataAdapter selectedAdapter)
			: base(serviceProvider, selectedAdapter)
		{
		}
	}
}
