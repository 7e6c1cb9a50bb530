/*
 * Presents a design-model package as a diagram document that supports opening, closing, saving,
 * reloading and dirty checks, while its editing, clipboard, undo, print and export members report
 * nothing available. Open and Close raise internal events that owners attach through the Attach
 * and Detach methods. Close drops the package but keeps its data-file name, so FileName still
 * answers afterwards, and GetControl shows only a localized label.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.Diagram;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Diagram.Core
{
	internal class PackageDocument : IDiagramDocument
	{
		public event DiagramDocumentEventHandler SelectionChanged;
		public event DiagramDocumentEventHandler DocumentClosed;
		
		private event InternalPackageDocumentEventHandler DocumentOpened;
		private event InternalPackageDocumentEventHandler DocumentClosing;
		
		private IDSPackage _dsPackage;
		
		private bool _opened;
		
		private Label _label;
		private string _fileName;
		
		internal PackageDocument(IDSPackage dsPackage) 
		{
			_dsPackage = dsPackage;
		}

        internal void AttachOpenEvent(InternalPackageDocumentEventHandler e) 
		{
			DocumentOpened += e;
		}
		
		internal void DetachOpenEvent(InternalPackageDocumentEventHandler e) 
		{
			DocumentOpened -= e;
		}
		
        internal void AttachClosingEvent(InternalPackageDocumentEventHandler e) 
		{
			DocumentClosing += e;
		}
		
        internal void DetachClosingEvent(InternalPackageDocumentEventHandler e) 
		{
			DocumentClosing -= e;
		}
		
        #region IDiagramDocument Implementierung
        
        public string FileName 
		{
			get 
			{
				if (_dsPackage != null) 
				{
					// The data-file name is cached whenever the package is present, so the last
					// known name survives Close.
					_fileName = _dsPackage.GetDataFile();
					return _dsPackage.GetDataFile();
				}
				return _fileName;
			}
		}

		public string Name 
		{
			get 
			{
                // Name, Uin, Save, Reload and IsDirty read _dsPackage directly, so they rely on
                // Close not having run yet.
                return _dsPackage.getProperty("$name");
            }
		}

		public string Uin 
		{
			get 
			{
				return _dsPackage.Uid;
			}
		}

		public bool Activated 
		{
			get 
			{
				return true;
			}
			set 
			{
			}
		}
		
		public void Open() 
		{
			// DocumentOpened fires only on the change from closed to opened; calling Open again
			// does nothing until Close runs.
			if (!IsOpened) 
			{
				_opened = true;
				if (DocumentOpened != null) 
				{
					DocumentOpened(this);
				}
			}
		}

		public bool IsOpened 
		{
			get 
			{
				return _opened;
			}
		}
		
		public void Close(bool unloadModel) 
		{
			// DocumentClosing is raised even if the document was never opened. It is raised before
			// the package is dropped, so handlers can still read Name and FileName from it.
			_opened = false;
			if (DocumentClosing != null) 
			{
				DocumentClosing(this);
			}
			if (_dsPackage != null) 
			{
				_fileName = _dsPackage.GetDataFile();
				_dsPackage = null;
			}
			_label = null;
		}

		public void Save() {
			DesignModelAccess.Model.SaveStorageFile(_dsPackage);				        	
		}

		public void Reload() {
			DesignModelAccess.Model.RevertPackage(_dsPackage);
			// The model's notification listener is off only while external changes are
			// synchronized; finally turns it back on even if synchronization throws.
			try
			{
			    DesignModelAccess.Model.disableNotificationListener();
				ModelAccess.getInstance().synchronizeExternalChanges();
			}
			finally
			{
				DesignModelAccess.Model.enableNotificationListener();
			}                  			
		}

		public bool IsSaveAsAllowed() {
			return false;
		}

		public void SaveAs(string NewFileName) {
		}

		public bool CanPrint() {
			return false;
		}

		public void Print() {
		}

		public bool OnTranslateAccelerator(Keys Key) {
			return false;
		}

		public bool CanCut() {
			return false;
		}

		public void Cut() {
		}

		public bool CanCopy() {
			return false;
		}

		public void Copy() {
		}

		public bool CanPaste() {
			return false;
		}

		public void Paste() {
		}

		public bool CanDelete() {
			return false;
		}

		public void Delete() {
		}

		public bool CanUndo() {
			return false;
		}

		public void Undo(int UndoCount) {
		}

		public bool CanRedo() {
			return false;
		}

		public void Redo(int RedoCount) {
		}

		public string[] GetUndoUnitsDescriptions() {
			return new string[0];
		}

		public string[] GetRedoUnitsDescriptions() {
			return new string[0];
		}

		public void SelectAll() {
		}

		public int Find(string textToFind, int options) {
			return -1;
		}

		public bool CanExportToImage() {
			return false;
		}

		public void ExportToImage() {
		}

		public bool IsReadOnly() {
			return true;
		}

		public bool IsDirty() {
			bool dirty = DesignModelAccess.Model.IsDirty(_dsPackage);
			return dirty;

		}
		
		#endregion IDiagramDocument Implementierung
		
		public Control GetControl()
		{
			// The label is created on first use with the "PackageDocumentText" resource string;
			// Close clears it, so the next call builds a new one.
			if (_label == null)
			{
				_label = new Label();
				_label.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("PackageDocumentText");
				_label.Visible = true;
			}
			return _label;
		}
	}
}
