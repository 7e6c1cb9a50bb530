namespace Elrevia.SCI.VS{
	/// <summary>
	/// The project's root namespace. Its qualified name is the empty string, its members come
	/// straight from the project, and it has no code model element of its own.
	/// </summary>
	public class ClsProjectRootNamespace : ClsNamespace, SciNamespace, SciElement, SciObject, SciContainer
	{
		public const string QUALIFIED_NAME  = "";



		internal ClsProjectRootNamespace(IDependencyProject clsElementSite)
		{
			this.SetElementSite(clsElementSite);
			UpdateQualifiedName();
		}
		//  This namespace can't be deleted, and it doesn't need a EnvDTE.CodeModel
		
		override protected System.Collections.IEnumerable CodeMembers{
			get { return ((ClsObject)this).GetElementSite().CodeMembers;}
		}
		/// <summary>
		/// Whatever name is passed in, the qualified name stays empty.
		/// </summary>
		override protected internal string makeQualifiedName( string name){
			return QUALIFIED_NAME;
		}
		override protected string GetName(){
			return QUALIFIED_NAME;
		}

		/// <summary>
		/// Renaming is ignored on purpose, so the name is always empty.
		/// </summary>
		override protected void SetName(string value){
		}

		override protected void RemoveClass(ClsClass cls) {
			//  For VB the class text is removed from its file, and the file is
			//  deleted if nothing else remains in it.
			if(((ClsObject)this).AsObject().Language.Equals("vbnet")) {
				EnvDTE.CodeElement codeElement = ((ClsObject)cls).GetCodeElement();
				EnvDTE.ProjectItem projectItem = codeElement.ProjectItem;
				// Change notifications are suppressed while the doc comment is rewritten. Resume
				// runs in finally, so suppression ends even when SetDocComment throws.
				EditSuppression.BeginEdit(projectItem);
				try {
					ClsUtil.SetDocComment(codeElement, "<doc/>", "vbnet");
				}
				catch{}  //  this might fail if the comment format isn't appropriate
				finally {
					EditSuppression.Resume();
				}
				// The class text is removed first, so the emptiness check that follows sees the
				// file without it.
				CodeEditHelper.DeleteElementText(codeElement);
				if(ClsUtil.ProjectItemIsEmpty(projectItem)) {
					// The file is deleted only when nothing else remains in it.
					SciFile sciFile = ((ClsProject) this.GetElementSite()).GetSciFile(projectItem);
					((SciObject) sciFile).Delete();
				}
			}
			else
				base.RemoveClass(cls);
		}

		SciNamespace SciNamespace.ParentNamespace() {
			return null;
		}
		protected internal override string getQualifiedName() {
			return QUALIFIED_NAME;
		}

		/// <summary>
		/// Each new type is written into a new project item of its own. The default name, for
		/// example "Class1", is passed through GetSafeTypeName, and the file base name is derived
		/// from the result.
		/// </summary>
		override protected ClsElement add(ClsClass clsClass) {
			EnvDTE.Project project =  this.Project;
			if(null == project )
				return null;
			SciElementKind kind = clsClass.ArrivalKind;
			EnvDTE.CodeElement codeElement; 
			
			// SCHEMA throws, but kinds not listed return null. In both cases nothing has been
			// created yet.
			switch(kind){
				case (SciElementKind.Class):{
					string className = ClsUtil.GetSafeTypeName("Class1", this , this.Project);
					EnvDTE.CodeClass codeClass = LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddClass(ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(className, this.Project)).GetFileCodeModel(), className);
					codeElement = (EnvDTE.CodeElement) codeClass;
				}
					break;
#if SCI_OTHER_VERSION_NAMES
				// that version's SCHEMA: the same value as Module below in 076, which makes a module
				case (SciElementKind.SCHEMA):{
					//  Not supported
					throw new System.NotSupportedException();
				}
#endif
				case (SciElementKind.Enum):{
					string enumName = ClsUtil.GetSafeTypeName("Enum1", this , this.Project);
					EnvDTE.CodeEnum codeEnum = LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddEnum(ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(enumName, this.Project)).GetFileCodeModel(), enumName);
					codeElement = (EnvDTE.CodeElement) codeEnum;
				}
					break;
				case(SciElementKind.Interface):{
					string interfaceName = ClsUtil.GetSafeTypeName("Interface1", this , this.Project);
					EnvDTE.CodeInterface codeInterface = LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddInterface(ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(interfaceName, this.Project)).GetFileCodeModel(), interfaceName); 
					codeElement = (EnvDTE.CodeElement) codeInterface;
				}
					break;
				case (SciElementKind.Struct):{
					string structName = ClsUtil.GetSafeTypeName("Struct1", this , this.Project);
					EnvDTE.CodeStruct codeStruct = LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddStructure(ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(structName, this.Project)).GetFileCodeModel(), structName);
					codeElement = (EnvDTE.CodeElement) codeStruct;
				}
					break;
				case (SciElementKind.Module):{
					string moduleName = ClsUtil.GetSafeTypeName("Module1", this , this.Project);
					EnvDTE.CodeClass codeClass = LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddModule(ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(moduleName, this.Project)).GetFileCodeModel(), moduleName); 
					codeElement = (EnvDTE.CodeElement) codeClass;
				}
					break;
				default:{
						return null;
					}
			}
			// The element is bound to its code element before FixElementAdd, so the site receives
			// an element that is already associated.
			clsClass.AssociateWith(((ClsObject)this).GetElementSite(), codeElement);

			((ClsObject)this).GetElementSite().FixElementAdd(clsClass);
			return clsClass;
		}
		override protected ClsElement add(ClsDelegate clsDelegate) {
			EnvDTE.Project project =  this.Project;
			if(null == project )
				return null;
			
			string delegateName = ClsUtil.GetSafeTypeName("Delegate1", this , this.Project);
			ClsFile sciFile = ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(delegateName, this.Project));
			EnvDTE.FileCodeModel fileCodeModel = sciFile.GetFileCodeModel();
			// A null file code model returns null, but the project item created above stays in the
			// project.
			if(null == fileCodeModel)
				return null;
			EnvDTE.CodeDelegate  codeDelegate = LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddDelegate(fileCodeModel, delegateName, clsDelegate.GetPreviousQualifiedName());  
			
			clsDelegate.AssociateWith(((ClsObject)this).GetElementSite(), (EnvDTE.CodeElement) codeDelegate);
			((ClsObject)this).GetElementSite().FixElementAdd(clsDelegate);
			return clsDelegate;
		}
			
		internal override ClsElement add(VsClassAdapter class_){
			EnvDTE.Project project =  this.Project;
			if(null == project )
				return null;

			string className = ((SciElement)class_).Name;
			
			// A null name skips keyword escaping and the uniqueness check and goes straight to
			// CreateProjectItem.
			if(null != className) {
				// Keywords are escaped before the uniqueness check, so the check runs on the name
				// as it will appear in code.
				className = ClsUtil.EscapeKeyword(className, ((SciObject) this.SavePreviousQualifiedName()).Language);
				className = ClsUtil.GetSafeTypeName(className, this , this.Project);
			}

			ClsFile sciFile = ClsUtil.CreateProjectItem(project , this.GetSafeFileBaseName(className, this.Project));
			
			EnvDTE.CodeElement theCodeElement = class_.CreateClassElement(sciFile, this, className); 
			if(null != theCodeElement ){
				// The file must be reparsed, or FindElement cannot see the element that was just
				// created.
				sciFile.SyncCodeModel( true); //  reparse to pick up new class
				ClsElement retElement = sciFile.FindElement(ClsProject.GetQualifiedName(theCodeElement));
				((ClsObject)this).GetElementSite().FixElementAdd(retElement);
				// Nested types created with the class are also registered with the site.
				foreach (ClsElement nestedElement in retElement.GetCodeElement()) {
					((ClsObject)this).GetElementSite().FixElementAdd(nestedElement);
				}
				return retElement;
			}

			return null;
		}

		/// <summary>
		/// The root namespace can never be deleted; Delete always throws.
		/// </summary>
		internal override bool CanDelete() {
			return false;
		}
		internal override void TryToSwitchInArivalState() {}
		internal override void Delete() {
			throw new System.Exception("The root namespace can't be deleted!"); 
		}
		/// <summary>
		/// It is never in the arrival state, so the switch is a no-op.
		/// </summary>
		internal override bool IsArrival {
			get { return false;}
		}

		 
	}
}
