/*
 * Shares host-level objects between IDE parts: event-argument classes for view activation, module
 * changes, toolbox items, file notifications and compiles, a small handle wrapper, and a static
 * service locator. ElreviaIDE holds one IServiceContainer for the whole process; its typed getters
 * look services up lazily and cache them until a new container is assigned. Subscribers to
 * ServicesCreated added before OnServicesCreated are queued and called once; later ones are called
 * at once. Event args that hold COM objects free them in an explicit Dispose.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Elrevia.Studio;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Elrevia.Studio.ToolsAPI
{
	public class ViewActivatedEventArgs : System.EventArgs, IDisposable {
		// The passed in view
		protected IOTAEditView editView;
		/// <summary>
		/// Event fields used to pass information to listeners.
		/// </summary>
		public ViewActivatedEventArgs( IOTAEditView editView ) {
			this.editView = editView;
		}

		// Release this instance
		void IDisposable.Dispose() {
			// After disposal the field is null, so a second Dispose does nothing and View returns
			// null.
			if ( editView != null ) {
				Marshal.ReleaseComObject( editView );
				editView = null;
			}
		}

		// Retrieve the passed in view
		public IOTAEditView View {
			get { return editView; }
		}
	}

	public class ModuleAddedRemovedEventArgs : System.EventArgs, IDisposable {

		protected IOTAProject fProject;
		protected string fFilename;

		public ModuleAddedRemovedEventArgs(IOTAProject aProject, string filename) {
			fProject = aProject;
			fFilename = filename;
		}
		// Release this instance
		void IDisposable.Dispose() {
			// Releases the project's COM reference; the file name stays readable after disposal.
			if ( fProject != null ) {
				Marshal.ReleaseComObject( fProject );
				fProject = null;
			}
		}

		public IOTAProject Project { get {return fProject;} }

		public string FileName { get {return fFilename;} }
	}

	public class ModuleRenamedEventArgs : ModuleAddedRemovedEventArgs {

		protected string fOldfilename;

		/// <summary>
		/// The new name goes to the base, so FileName gives the name after the rename and
		/// OldFileName the name before it.
		/// </summary>
		public ModuleRenamedEventArgs(IOTAProject project, string oldfilename, string newfilename) : base(project, newfilename) {
			fOldfilename = oldfilename;
		}

		/// <summary>
		/// The name of the module before being renamed
		/// </summary>
		public string OldFileName { get { return fOldfilename;} }

	}

	public class ToolboxItemEventArgs : System.EventArgs 
	{
		private System.Drawing.Design.ToolboxItem item;
		
		public ToolboxItemEventArgs(ToolboxItem item)
		{
			this.item = item;
		}
		
		public ToolboxItem ToolboxItem { get { return item; } }
	}

    public class TOTAHandle
    {
        private MarshalByRefObject obj;
        public TOTAHandle(MarshalByRefObject obj)
        {
            this.obj = obj;
        }

        /// <summary>
        /// Explicit only, so the wrapped object is handed out only where a caller asks for the
        /// cast.
        /// </summary>
        public static explicit operator MarshalByRefObject(TOTAHandle otaHandle)
        {
            return otaHandle.obj;
        }
    }


	[ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("FDAED0FF-DD92-42C8-BB2C-F1759632FDB8")]
	public class ElreviaIDE
	{
		private static IServiceContainer services;
		private static EventHandler servicesCreated;
		/// <summary>
		/// Set once by OnServicesCreated and never cleared, even when a new container is assigned.
		/// </summary>
		private static bool servicesWhereCreated;

		// The Services property must be assigned before the services below can be used.
		static IOTAModuleServices ms;
		static IOTAVirtualFileService vfs;
		static IOTAService service;
		static IUIService uiService;

		public static IServiceContainer Services {
			set {
				// Clearing the cached services makes each typed getter below query the new
				// container on its next use.
				services = value;
				ms = null;
				vfs = null;
				uiService = null;
				service = null;
			}
			get {
				return services;
			}
		}

		public static event EventHandler ServicesCreated {
			add {
				// A handler added after creation is invoked at once and not stored, so it runs
				// only once.
				if	(servicesWhereCreated)
					value(Services, EventArgs.Empty);
				else
					servicesCreated += value;
			}
			remove {
				servicesCreated -= value;
			}
		}

		public static object GetService(Type serviceType) {
			// Returns null when no container has been assigned instead of throwing.
			if (Services != null)
				return Services.GetService(serviceType);
			return null;
		}

		public static void AddService(Type serviceType, object serviceInstance) {
			if (Services != null)
				Services.AddService(serviceType, serviceInstance);
			else throw new NotSupportedException();
		}


		public static void OnServicesCreated()
		{
			// The flag check makes repeated calls invoke the queued handlers only the first time.
			if (servicesCreated != null && !servicesWhereCreated)
				servicesCreated(Services, EventArgs.Empty);

			servicesWhereCreated = true;
		}

		public static IOTASplashScreenService SplashScreenService 
		{
			// Not cached, unlike the getters below, so each read asks the container again.
			get { return (IOTASplashScreenService) GetService(typeof(IOTASplashScreenService)); }
		}

		public static IOTAModuleServices ModuleServices {
			get {
				// A null lookup result is not cached as missing, so the next read queries the
				// container again.
				if (ms == null)
					ms = (IOTAModuleServices) GetService(typeof(IOTAModuleServices));
				return ms;
			}
		}

		public static IOTAVirtualFileService VirtualFileService {
			get {
				if (vfs == null)
					vfs = (IOTAVirtualFileService) GetService(typeof(IOTAVirtualFileService));
				return vfs;
			}
		}

		public static IOTAService OTAService {
			get {
				if (service == null)
					service = (IOTAService) GetService(typeof(IOTAService));
				return service;
			}
		}

		public static IUIService UIService {
			get {
				if (uiService == null)
					uiService = (IUIService) GetService(typeof(IUIService));
				return uiService;
			}
		}
    }
    [Guid("928BA3B6-7F29-41de-B8F4-068D6462126B"), ComVisible(true)]
    public class FileNotificationEventArgs : System.EventArgs, IFileNotificationEventArgs
    {
        OTAFileNotification code;
        string file;
		
		/// <summary>
		/// Listeners set Cancel to true to stop the file operation; it starts false.
		/// </summary>
		bool cancel = false;

		public FileNotificationEventArgs(string fileName, OTAFileNotification notificationCode)
		{
			file = fileName;
			code = notificationCode;
		}

		public OTAFileNotification NotifyCode{
			get{return code;}
		}
		
		public string FileName{
			get{return file;}
		}
		
		public bool Cancel
		{
			get{return cancel;}
			set{cancel=value;}
		}
	}

	[Guid("90BB46FC-446C-4cfa-B6B3-237964C9E2CE"), ComVisible(true)]
	public class BeforeCompileArgs : System.EventArgs, IBeforeCompileEventArgs
	{
		IOTAProject proj;
		bool isInsight;
		/// <summary>
		/// Starts false; a listener sets it to cancel the compile.
		/// </summary>
		bool cancel;

		public BeforeCompileArgs(IOTAProject project, bool isCodeInsight)
		{
			proj = project;
			isInsight = isCodeInsight;
		}

		public IOTAProject Project {
			get {return proj;}
		}

		public bool IsCodeInsight{
			get {return isInsight;}
		}

		public bool Cancel{
			get {return cancel;}
			set {cancel=value;}
		}
	}

    public class AfterCompileArgs : System.EventArgs, IAfterCompileEventArgs
	{
		bool isInsight;
		bool succ;
		IOTAProject proj;

		public AfterCompileArgs(IOTAProject project, bool succeeded, bool isCodeInsight)
		{
			proj = project;
			succ = succeeded;
			isInsight = isCodeInsight;
		}

		public IOTAProject Project {
			get {return proj;}
		}

		public bool IsCodeInsight{
			get {return isInsight;}
		}
		
		public bool Succeeded{
			get {return succ;}
		}
	}


}
