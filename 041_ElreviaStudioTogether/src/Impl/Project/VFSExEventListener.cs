using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Studio.ToolsAPI;
using static Elrevia.Together.InternalAPI.License.LicenseManagerAccess;

namespace Elrevia.Studio.Together.Impl.Project
{
	
	/// <summary>
	/// Calls to Trace are compiled only when MYDEBUG is defined.
	/// </summary>
	class IntegrationLog
	{
		[Conditional("MYDEBUG")]
		internal static void Trace( string message )
		{
		}
	}

	/// <summary>
	/// A lazily created singleton that follows IDE file events and project storage, and keeps model
	/// support and the licence in step with the open projects.
	/// </summary>
	internal class QUAVABEXEventListener : IIdeSolutionSpecific , IOTAProjectFileStorageNotifier
	{
		static private QUAVABEXEventListener _instance = null;
		private bool mbSupportRegistered = false;
		public static QUAVABEXEventListener Instance
		{				
			get
			{				
				// The lazy creation has no lock, so Instance is expected to be read from one
				// thread.
				if( _instance == null) _instance = new QUAVABEXEventListener();				
				return _instance;
			}
		}

		/// <summary>
		/// ht holds full project names that are being saved; htRequired holds those that need
		/// support recorded as required on their next save.
		/// </summary>
		System.Collections.Hashtable ht = new System.Collections.Hashtable();
		System.Collections.Hashtable htRequired = new System.Collections.Hashtable();
		
		private QUAVABEXEventListener()
		{
		}

		public void Init()
		{			
			ElreviaIDE.OTAService.FileNotification += new FileNotificationHandler(this.OnFileNotification);

			IOTAProjectFileStorage storageServ = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
			storageServ.AddNotifier(this);
		}

		private void OnFileNotification( Object Sender, FileNotificationEventArgs Args)
		{
			if( Args.NotifyCode != OTAFileNotification.ofnFileOpening && Args.NotifyCode != OTAFileNotification.ofnFileOpened && Args.NotifyCode != OTAFileNotification.ofnFileClosing)
				return;

			IOTAModuleServices ms = ElreviaIDE.ModuleServices;
			IOTAModule module = ms.FindModule(Args.FileName);
						
			// FindModule is called before FileName is null-checked, so that call must accept a
			// null name.
			if(module == null || Args.FileName == null)
				return;

			try
			{
				if( module is IOTAProjectGroup )
				{
					if ( Args.NotifyCode == OTAFileNotification.ofnFileOpened)
						SolutionOpened( (IOTAProjectGroup)module );
					else if( Args.NotifyCode == OTAFileNotification.ofnFileClosing)
						SolutionClosed( (IOTAProjectGroup)module );
				}
				else if( module is IOTAProject )
				{
					if ( Args.NotifyCode == OTAFileNotification.ofnFileOpened)
						ProjectAdded( module as IOTAProject );
					else if( Args.NotifyCode == OTAFileNotification.ofnFileClosing)
						ProjectRemoved( module as IOTAProject );
				}
				else
				{
					if ( Args.NotifyCode == OTAFileNotification.ofnFileOpening )
						AddFile( module );
					else if( Args.NotifyCode == OTAFileNotification.ofnFileOpened )
						OpenFile( module );
					else if( Args.NotifyCode == OTAFileNotification.ofnFileClosing )
						CloseFile( Args.FileName );
				}

			}catch{}
		}

		private void SolutionOpened( IOTAProjectGroup entity )
		{
			IdeClientService.Instance.SolutionOpened();

		}

		private void SolutionClosed( IOTAProjectGroup entity )
		{
			try
			{
				Cashe.Clear();

				IdeClientService.Instance.SolutionClosed();
								

			}catch(Exception ex)
			{
				GlobalLog.Instance.TraceException( "OnSolutionClosing", this, ex );
			}
		}

		private void ProjectAdded( IOTAProject item )
		{
			try
			{
				PlatformProjectImpl project = null;
				if( IsAddedAndSupported( item ) )
				{
					project = Cashe.GetPlatformProject( item );
					// should be called here since this calls back to the integration and the project won't be there yet
					project.attachEvents();
					IdeClientService.Instance.ProjectAdded( project );
				}

				if( project != null && ModelSupportHelper.Instance.IsSupportRequired( project ) )
				{
					ProjectManagerAccess.Instance.AddProjectSupport( project );					
				}
			}
			catch ( Exception ex)
			{
				GlobalLog.Instance.TraceException( "QUAVABEXEventListener", this, ex );
			}
		}

		#region ElreviaStudioPlatformServices implementation

		#region event IdeProjectEventHandler ProjectAddSupport;
		public void OnAddSupport()
		{
			if( !mbSupportRegistered )
			{
				mbSupportRegistered = true;
				Register.RegisterSupport();
			}
		}

		public bool CanBeSupportAdded( IIdeProject project)
		{
			// Captures the designer licence for "design" projects and the developer licence for
			// all others, before the save check, so it is captured even when this returns false.
			if (project.Language.Equals("design"))
				LicenseManager.CaptureLicense("designer");
			else
				LicenseManager.CaptureLicense("developer");
			//first the project must be saved to the disk, after this there are two scenario:
			//1. the project is not under version control so the project will be add to the version control and saved to the disk
			//2. in the case with version control it is not problem if the project would be saved. the version control checks the projct for changes and based on that it will choice what to do.
			if( !project.IsSaved && !ht.ContainsKey(project.FullName) )
			{
				ModelSupportHelper.Instance.SetSupport( project );
				htRequired[ project.FullName ] = null;
				ElreviaIDE.ModuleServices.SaveAll();
				if( !project.IsSaved )
					return false;
			}
			return true;
		}

		public void OnAddProjectSupport(IIdeProject project)
		{
			PlatformProjectImpl tProject = project as PlatformProjectImpl;
			SciGate.instance.AddProject( tProject );
			tProject.navigateInit();

			ModelSupportHelper.Instance.RemoveSupportRequire(tProject);
		}

		private void ProjectRemoved( IOTAProject item )
		{
			if( Cashe.Contains( item ) )
			{
				PlatformProjectImpl project = Cashe.GetPlatformProject( item );
				try
				{
					ProjectManagerAccess.Instance.RemoveProjectSupport( project, false );
					IdeClientService.Instance.ProjectRemoved( project );

				}
				finally
				{
					Cashe.Remove( item );
					project.detachEvents();
				}
				//if there are no supported projects the license should be released
				if (ProjectManagerAccess.Instance.SupportedGroup.ProjectCount == 0)
					LicenseManager.ReleaseLicense();
			}
		}

		public void OnRemoveProjectSupport(IIdeProject project, bool markAsRemoved)
		{
			PlatformProjectImpl tProject = project as PlatformProjectImpl;
			tProject.navigateCleanup();
			SciGate.instance.RemoveProject( tProject );

			//some kind of hack - the support is removed when user closed the main project window without removing project support
			//something goes wrong so this marks the project as removed so when the solution reopens the user has to manually add support
			if( markAsRemoved )
				ModelSupportHelper.Instance.SetSupport( tProject );
		}

		public void OnRemoveSupport()
		{
		}

		#endregion

		private void AddFile( IOTAModule module )
		{
		}

		private void OpenFile( IOTAModule module )
		{
			IOTAProject project = Util.GetOwnerProject( module );
			if( project!= null )
			{
				PlatformProjectImpl prj = Cashe.GetPlatformProject( project );
				// Throws if the owner project is not in Cashe; the caller swallows the exception.
				if ( ProjectManagerAccess.Instance.IsSupported( prj.Name ) )
				{
					//if file has not got any side open don't create side of it, this is fix for refactoring browser since the file could be opened but not added to the project
					PlatformFileImpl file = prj.FindInnerFile( module.FileName );
					if( file == null )
						file = prj.FindExternaFile ( module.FileName );
					// Throws when the file is neither opened nor in the project; the exception is
					// swallowed upstream.
					file.SetOpen( module );
				}
				else
				{
					CreateAndOpenNoTogetherFile( module );
				}
			}
			else
			{
				CreateAndOpenNoTogetherFile( module );
			}
		}

		private void CloseFile( string fileName )
		{
				try
				{
					Elrevia.Together.InternalAPI.Diagram.IDiagramDocument doc = null;
					doc = Studio.Together.Document.QUAVABEXDiagramDocument.GetDiagramDocument( fileName , false );
					if( doc != null )
						doc.Close( false );
				}
				catch(Exception ex )
				{
					GlobalLog.Instance.TraceException( "QUAVABEXEventListener", this,ex ); 
				}

			IOTAProject project = Util.GetOwnerProject( fileName );
			if( project != null )
			{
				if ( Cashe.Contains(project) )
				{
					PlatformProjectImpl prj = Cashe.GetPlatformProject( project );
					// Only in the supported case, when no opened file matches, does this method
					// end without clearing anything.
					if ( ProjectManagerAccess.Instance.IsSupported( prj.Name ) )
					{
						PlatformFileImpl file = prj.FindInnerFile( fileName );
						if( file!= null )
						{
							file.DeleteSide();
							return;
						}
					}
					else
					{
						//if project is not supported mark the file as not opened
						CloseNoTogetherFile( fileName );
					}
				}
				else
				{
					//if project is not supported mark the file as not opened
					CloseNoTogetherFile( fileName );
				}
			}
			else
			{
				//if the file has no owner project mark file as not opened
				CloseNoTogetherFile( fileName );
			}
		}
		
		private void CreateAndOpenNoTogetherFile( IOTAModule module )
		{
			PlatformFileImpl file = Cashe.GetPlatformFile( module.FileName );
			file.SetOpen(module);
		}

		private void CloseNoTogetherFile( string fileName )
		{
			//clear here since binding is different when several files with same name where opened in IDE (binds get replaced)
			//to clear NoTogetherFileCashe was bad because object of the not together files lives along all opened files in one same time
			//so clear only when no togheter file is closed
			PlatformFileImpl file = Cashe.FindPlatformFile( fileName );
			if( file != null )
			{
				file.DeleteSide();
				Cashe.RemovePlatformFile( fileName );
			}
		}

		#endregion

		private bool IsAddedAndSupported( IOTAProject project )
		{			
			bool result = false;

			try{

				if( project != null )
					result = Util.GetLanguage( project ) != null;
			
			}catch( Exception ex )
			{
				GlobalLog.Instance.TraceException( "QUAVABEXEventListener", this, ex );
			}

			return result;
		}

		#region IIdeSolutionSpecific Members

		public string GetName()
		{
			return "ModelSupport";			
		}

		public void CreatingProject(IOTAModule ProjectOrGroup)
		{
		}

		public void ProjectClosing(IOTAModule ProjectOrGroup)
		{
		}

		public void ProjectLoaded(IOTAModule ProjectOrGroup, string Data)
		{
		}

		public void ProjectSaving(IOTAModule project, ref string data )
		{
			string key = null;
			try
			{
				if( !(project is IOTAProject ) )
					return;

				if( !Cashe.Contains( (IOTAProject)project ) )
					return;

				PlatformProjectImpl item = Cashe.GetPlatformProject( (IOTAProject)project );

				key = item.FullName;
				// Marks the save as in progress so CanBeSupportAdded does not start a second save;
				// Add throws if the key is already present.
				ht.Add( key, null );

				// A stored REQUIRED value turns into real support when the project is saved.
				if( data == ModelSupportHelper.SUPPORT_VALUES.REQUIRED )
				{
					if( !ProjectManagerAccess.Instance.IsSupported( item.Name ) )
						ProjectManagerAccess.Instance.AddProjectSupport( item );

					data = 	ModelSupportHelper.SUPPORT_VALUES.SUPPORTED;
				}
				else
				{
					if( ProjectManagerAccess.Instance.IsSupported( item.Name ) )
						data = ModelSupportHelper.SUPPORT_VALUES.SUPPORTED;
					else
						data = ModelSupportHelper.SUPPORT_VALUES.NOT_SUPPORTED;
				}

				// A project that CanBeSupportAdded is still saving is stored as REQUIRED, so
				// support is added on a later save.
				if( htRequired.ContainsKey(key) )
					data = ModelSupportHelper.SUPPORT_VALUES.REQUIRED;
				
			}
			finally
			{
				// Both marks are cleared even when the save fails, which lets the next attempt run
				// again.
				if( key != null)
				{
					ht.Remove(key);
					htRequired.Remove(key);
				}
			}
			
		}

		#endregion
	}
}
