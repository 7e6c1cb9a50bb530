/*
 * Declares the contracts that designer parts and COM clients use: change-service and transaction
 * notifiers, a designer host that loads documents through ITEBaseResourceLoader, IDE helper calls,
 * a COM-visible designer window with a property editor and a change notifier, and a resource
 * stream describing a form. The COM-visible interfaces carry fixed Guid attributes, so their
 * identity toward COM callers does not change between builds. The window's GenerateForm takes an
 * IITEResourceStream, whose GetEnumerator returns the IDictionaryEnumerator type that the loader's
 * enumerator constructor and Load accept.
 */
#region IElreviaComponentChangeService
namespace Elrevia.ITE 
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Resources;
    using System.Security.Cryptography;

    /// <summary>
    /// IElreviaComponentChangeService is an IComponentChangeService that
    /// provides the interface for the Fire... functions used
    /// to notify about changes the ComponentChangeService
    /// </summary>
    public interface IElreviaComponentChangeService : 
        IComponentChangeService
    {
        /// <summary>
        /// Each Fire method lets the code that adds or removes a component raise the matching
        /// IComponentChangeService event before or after the change. Only the signatures are fixed
        /// here.
        /// </summary>
        void FireComponentAdded(IComponent component);
        void FireComponentAdding(IComponent component);
        void FireComponentRemoved(IComponent component);
        void FireComponentRemoving(IComponent component);
        /// <summary>
        /// Rename takes the component as object, together with its old and new names.
        /// </summary>
        void FireComponentRename(object component, string oldName, string newName);
    }

    /// <summary>
    /// IElreviaTransactions declares the designer transaction APIs required
    /// by our team but not provided by the framework.
    /// </summary>
    public interface IElreviaTransactions
    {
        /// <summary>
        /// The Opening/Opened and Closing/Closed pairs match the before and after points of a
        /// designer transaction. Only the closing pair carries DesignerTransactionCloseEventArgs.
        /// </summary>
        void FireTransactionOpened();
        void FireTransactionOpening();
        void FireTransactionClosed(DesignerTransactionCloseEventArgs dtc);
        void FireTransactionClosing(DesignerTransactionCloseEventArgs dtc);

        /// <summary>
        /// TransactionCount has a setter as well as a getter, so callers can change the count
        /// directly.
        /// </summary>
        int TransactionCount  { get; set; }
        /// <summary>
        /// Descriptions go in through Push and come out through Pop as strings.
        /// </summary>
        void PushTransactionDescription(string description);
        string PopTransactionDescription();
    }
}
#endregion

#region IITEDesignerHost
namespace Elrevia.ITE 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Elrevia.ITE;
	using Microsoft.CSharp;
	using Microsoft.VisualBasic;

	/// <summary>
	/// A derived interface which is being used to extend the DesignerHost's functionality.
	/// </summary>
	public interface IITEDesignerHost : IDesignerHost
	{
		/// <summary>
		/// Loads a new document and closes the old one if loaded.
		/// </summary>
		/// <param name="loader">Document to instance.</param>
		/// <returns>True if the loading was succseeded.</returns>
		bool LoadDocument(ITEBaseResourceLoader loader);
	};
}
#endregion IITEDesignerHost

#region IITEDotNetIDEUtils
namespace Elrevia.ITE
{
	using System;
	using Microsoft.Win32;
    using System.Collections;
	using Microsoft.CSharp;
	using Microsoft.VisualBasic;
    using System.Runtime.InteropServices;
	using System.ComponentModel;

	[Guid("DE0EA2F2-29CC-49C6-8C81-F66729358490")]
	[ComVisible(true)]
	public interface IITEDotNetIDEUtils
	{
		/// <summary>
		/// GetForms takes an assembly file name and returns an untyped IList.
		/// </summary>
		IList GetForms(string assemblyFileName);
		/// <summary>
		/// The language is a plain int in both directions.
		/// </summary>
		int GetLanguage(System.ComponentModel.Design.IDesignerHost host);
		void SetLanguage(System.ComponentModel.Design.IDesignerHost host, int language);
		bool GetLocalizable(System.ComponentModel.Design.IDesignerHost host);
		/// <summary>
		/// SetLocalizable returns a bool, while SetLanguage returns nothing.
		/// </summary>
		bool SetLocalizable(System.ComponentModel.Design.IDesignerHost host, bool localizable);
	};
}
#endregion

#region IITEInteropWinFormDesignerWindow
namespace Elrevia.ITE
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using Elrevia.ITE;
	using System.Runtime.InteropServices;

	[Guid("24893A58-6D7E-48B8-AF48-9F6B5FA277D9")]
	[ComVisible(true)]
	public interface IITEInteropWinFormDesignerWindow
	{
		void Dispose();
		/// <summary>
		/// The window exposes native handles as IntPtr, so COM clients can embed and position it.
		/// </summary>
		IntPtr RootControlHandle { get; }
		IntPtr Handle { get; }
		bool Visible { get; set; }

		bool TopMost { get; set; }
		bool ShowPropertyGrid { get; set; }

		/// <summary>
		/// The component, the property and the new value are all passed as strings, and the result
		/// is a bool.
		/// </summary>
		bool ChangeProperty(string compName, string propName, string newValue);
		/// <summary>
		/// Location and size are read through out parameters with a bool result and are written
		/// through void setters.
		/// </summary>
		bool GetLocation(out int left, out int top);
		bool GetSize(out int width, out int height);
		void SetLocation(int left, int top);
		void SetSize(int width, int height);

		/// <summary>
		/// Takes the IITEWinFormDesignerNotifier declared below as the receiver of selection and
		/// property callbacks.
		/// </summary>
		void SetNotifier(IITEWinFormDesignerNotifier notifier);
		bool GenerateForm(IITEResourceStream resourceStream);
	}
}
#endregion

#region IITEPropertyEditor
namespace Elrevia.ITE 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Runtime.InteropServices;
	using Elrevia.ITE;
	using System.CodeDom.Compiler;
	using System.CodeDom;


	#region Interfaces

	[Guid("7C3ADA20-B8D7-4640-B572-E9AB86D30F35")]
	[ComVisible(true)]
	public interface IITEPropertyEditor
	{
		/// <summary>
		/// The component and the property are identified by name, and the edit style comes back as
		/// an int.
		/// </summary>
		int	GetEditStyle( string component, string prop );
		/// <summary>
		/// The current value goes in as a string and the edited value comes back as a string, with
		/// a Point giving where the editor is shown.
		/// </summary>
		string ShowEditor( string component, string prop, string value, System.Drawing.Point location );
		bool ValidateValue( string component, string prop, string value );
	}
	#endregion
}
#endregion IITEPropertyEditor

#region IITEResourceStream
namespace Elrevia.ITE
{
	using System;
	using System.Collections;
	using System.Resources;
	using System.Drawing;
	using System.Drawing.Design;
    using System.Runtime.InteropServices;

	/// <summary>
	/// IITEResourceData provides the list of items in a resource files.
	/// </summary>
	[Guid("20259785-C9BA-4628-B0E0-00391E79793F")]
	[ComVisible(true)]
	public interface IITEResourceData
	{
		/// <summary>
		/// Add creates an entry for an ID and returns it; Current, MoveNext and Reset follow the
		/// enumerator pattern over the entries.
		/// </summary>
		IITEResourceDataString Add(string ID);
		IITEResourceDataString Current { get; }
		bool MoveNext();
		void Reset();
		int Count { get; }
	}

	[Guid("51213D14-7015-4B6C-B120-C8E4CFF99CB4")]
	[ComVisible(true)]
	public interface IITEResourceDataString
	{
		string ID { get; }
		bool Localize { get; set; }
		string ObjClass { get; set; }
		string OrigText { get; set; }

		/// <summary>
		/// ObjType uses System.TypeCode to describe the value's type.
		/// </summary>
		TypeCode ObjType { get; set; }
	}

	[Guid("DE7D1FB9-688F-4B77-B3B7-8F35FF1772DD")]
	[ComVisible(true)]
	public interface IITEResourceStream
	{
		void LoadFromFile(string FileName);
		void SaveToFile(string FileName);
		/// <summary>
		/// Returns the same IDictionaryEnumerator type that ITEBaseResourceLoader's constructor and
		/// Load take.
		/// </summary>
		IDictionaryEnumerator GetEnumerator();
		/// <summary>
		/// Takes its own file name, separate from LoadFromFile.
		/// </summary>
		string GetRootClassName(string FileName);
		IITEResourceData Data { get; }
	};
}
#endregion

#region IITEWinFormDesignerNotifier
namespace Elrevia.ITE
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using Elrevia.ITE;

	[Guid("0AAB812B-6971-4B7D-8872-14DA71909183")]
	[ComVisible(true)]
	public interface IITEWinFormDesignerNotifier 
	{
		/// <summary>
		/// The callbacks pass component names, property names and values as strings.
		/// </summary>
		void ComponentSelected(string compName);
		void VisibleChanged();
		void PropertyChanged(string compName, string propName, string newValue);
	};
}
#endregion
