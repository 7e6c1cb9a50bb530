namespace Elrevia.Studio.Host {
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Microsoft.Win32;
using System.Collections;
using System.Resources;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.CodeDom.Compiler;
using System.CodeDom;
using Elrevia.Studio.ToolsAPI;
using System.Collections.Generic;

/*
 * CodeDom implementation of ICodeDomIdentifiers which implements
 * the CodeDom hosting API; it also performs root serialization and
 * source refactoring using the IOTACodeDomFile interface.
 **/

public class CodeDomManager : ICodeDomIdentifiers, IDisposable {
	/// <summary>
	/// Resolved once for the type; ValidateIdentifier formats it with the rejected name as argument
	/// zero.
	/// </summary>
	private static string InvalidIdentifier = GlobalResources.GetString("strInvalidIdentifier");

	private CodeCompileUnit sourceCodeDom;
	private bool designerDirty;
	
	// this is only here for control access in WriteDom when a designer flush
	// is taking place. It should never be accessed externally
	//
	protected bool flushingDesigner;

	private ITypeResolutionService typeResolutionService;
	private string rootDesignerCreationError;

	protected CodeNamespace rootNamespace;
	protected CodeTypeDeclaration rootTypeDeclaration;
	protected string orignalRootTypeName;

	private CodeDomProvider codeDomProvider;
	private Type rootSerializerType;
	
	/// <summary>
	/// Stays at -99 until the first parse; after that it holds the compile unit's "domVersion" user
	/// data, or -1 when that key is absent.
	/// </summary>
	private int sourceCodeDomVersion = -99;
	/// <summary>
	/// Starts true so the first UpdateRootInfo reads the compile unit from the code dom file.
	/// </summary>
	protected bool sourceCodeDomDirty = true;
	
	private IOTACodeDomFile codeDomFile;
	protected IOTACodeDomGeneratorOptions generatorOptions;

	protected CodeDomManager(IServiceProvider serviceProvider, IOTACodeDomFile codeDomFile, IOTACodeDomGeneratorOptions generatorOptions) {
		this.codeDomFile = codeDomFile;
		this.generatorOptions = generatorOptions;
		
		// Both services may come back null; the identifier checks allow a null provider, but
		// CreateValidIdentifier uses it without a check.
		this.typeResolutionService = (ITypeResolutionService)serviceProvider.GetService(typeof(ITypeResolutionService));
		this.codeDomProvider = (CodeDomProvider)serviceProvider.GetService(typeof(CodeDomProvider));
	}
		
	protected IOTACodeDomFile CodeDomFile {
		get {
			return codeDomFile;
		}
	}

	public virtual void Dispose() {
		if (codeDomFile != null) {
			codeDomFile = null;
		}

		this.sourceCodeDom = null;
		this.typeResolutionService = null;
		this.rootTypeDeclaration = null;
		this.orignalRootTypeName = null;
		this.codeDomProvider = null;
		this.rootSerializerType = null;
		this.rootNamespace = null;
		generatorOptions = null;
	}

	public virtual void SetSourceCodeDomDirty() {
		sourceCodeDomDirty = true;
	}
	
	public bool IsSourceCodeDomDirty {
		get {
			return sourceCodeDomDirty;
		}
	}

	/// <summary>
	///     Returns true if we are flushing our designer.  We flush when
	///     the user modifies the designer in some way.
	/// </summary>
	/// 
	public virtual bool FlushingDesigner() {
		return flushingDesigner;	
	}

	/// <summary>
	///     The code dom provider we should use to generate our
	///     code.  We should use the same provider to generate code
	///     as we use to generate it from a dom, because of naming
	///     differences.
	/// </summary>
	/// 
	public CodeDomProvider CodeDomProvider {
		get {
			return codeDomProvider;
		}
	}

	/// <summary>
	///     Sets the name of the root component and updates the root context.
	/// </summary>
	/// <param name="newName">The new root component name</param>
	public void RootRefactorRename(string newName) {
		this.orignalRootTypeName = newName;
	}

	/// <summary>
	///     A service that can be used to convert type names to 
	///     type objects.
	/// </summary>
	public ITypeResolutionService TypeResolutionService {
		get {
			return typeResolutionService;
		}
	}
	
	/// <summary>
	///     The source code dom we'll use to figure out out quickly.
	/// </summary>
	/// 
	protected CodeCompileUnit SourceCodeDom {
		get {
			return sourceCodeDom;
		}
	}

    /// <summary>
    /// Goes straight to the file with the stored generator options; callers set flushingDesigner
    /// around it so the write can be told apart from an outside edit.
    /// </summary>
    protected void WriteDom(CodeCompileUnit unit) {
   		codeDomFile.WriteDom(unit, generatorOptions );
    }

	protected CodeCompileUnit GetDom() {
		return (CodeCompileUnit)codeDomFile.GetDom();
	}

	#region Root Access
	    
	internal string RootDesignerCreationError {
		get {
			return rootDesignerCreationError;
		}
	}
	
	/// <summary>
	///     Determins if we contain a class with modifiers.  This is the case
	///     for Win and Web Forms.
	/// </summary>
	/// 
	public bool HasDesignableType() {
		try {
			this.UpdateRootInfo();
			return (rootTypeDeclaration != null && rootSerializerType != null);
		}
		catch (Exception) {}
		return false;
	}

	/// <summary>
	///     Retrieves the class name of the component provided by this document.
	/// </summary>
	/// <returns>The full classname of the component, or null if no component could be found.</returns>
	/// 
	public string GetRootComponentClassName() {
		UpdateRootInfo();
		if (rootTypeDeclaration != null) {
			if (this.rootNamespace != null) {
				return this.rootNamespace.Name + "." + rootTypeDeclaration.Name;
			} 
			else {
				return rootTypeDeclaration.Name;
			}
		}		
		return null;
	}

	/// <summary>
	///     Retrieves the class name of the base type provided by this document.
	/// </summary>
	public string GetRootTypeDeclarationType() {
		UpdateRootInfo();
		if (rootTypeDeclaration != null) {
			// Assumes the root declaration has at least one base type; the search only accepts a
			// declaration through one of its base types, so a found root always has one.
			return rootTypeDeclaration.BaseTypes[0].BaseType;
		}		
		return null;
	}

	/// <summary>
	///     Retrieves the root namespace and root type declaration of this document.
	/// </summary>
	/// <returns>True if a root type with a serializer and a namespace was found.</returns>
	/// 
	public bool GetRootInfo(out CodeNamespace rootNamespace, out CodeTypeDeclaration rootTypeDeclaration) {
		UpdateRootInfo();
		rootNamespace = this.rootNamespace;
		rootTypeDeclaration = this.rootTypeDeclaration;
		// Unlike HasDesignableType, this also needs a namespace, because the flush code looks the
		// type up by namespace name.
		return (rootTypeDeclaration != null && rootSerializerType != null && rootNamespace != null);
	}
		
	#endregion
	#region Dirty State
	
	public event EventHandler DirtyStateChange;

	public bool DesignerDirty {
		get {
			return designerDirty;
		}
		set {
			// Raises DirtyStateChange only on a real change, so setting the same value twice fires
			// once.
			if (designerDirty != value) {
				designerDirty = value;
				if (DirtyStateChange != null) {
					DirtyStateChange(this, EventArgs.Empty);
				}
			}
		}
	}

	#endregion // Dirty State
	#region Root type declaration & serializer
		/// <summary>
		///     Tells the code dom manager the given component has been removed.
		/// </summary>
		/// <param name="componentName">
		///		the name of the component that was removed
		/// </param>
		public virtual void ComponentRemoved(string componentName) {
			this.DesignerDirty = true;				
		}
	
		internal CodeTypeDeclaration RootTypeDeclaration {
			get {
				UpdateRootInfo();
				return rootTypeDeclaration;
			}
		}

		/// <summary>
		///     Returns the CodeDomSerializer associated with the root component.
		/// </summary>
		/// <returns>A CodeDomSerializer of the given type.</returns>
		/// 
		public CodeDomSerializer GetRootSerializer() {
			UpdateRootInfo();
			if (rootSerializerType != null) {
                try {
                    // Creation failure is swallowed and reported as null, the same as having no
                    // serializer type.
                    return (CodeDomSerializer)CreationManager.CreateObject(rootSerializerType, null, null, true);
                } catch (Exception) {}
			}
			return null;
		}

	public bool HasSerializer {
		get {
			UpdateRootInfo();
			return (rootSerializerType != null);
		}
	}

		/// <summary>
		///     Wipes our state back to a state where we have no parsed type.  
		/// </summary>
		/// 
		protected virtual void InitializeRootInfo() {
			sourceCodeDom = null;
			rootTypeDeclaration = null;
			orignalRootTypeName = null;
			rootNamespace = null;
			rootSerializerType = null;
			rootDesignerCreationError = null;
		}

	        /// <summary>
		///     Updates our root type declaration and serializer info by reflecting through the
		///     code dom tree and looking for the component that is marked with
		///     the designer attributes we need.  This function must be called before
		///     any access to root type declaration or root serializer information.
		/// </summary>
		public void UpdateRootInfo() {
			// A reparse resets all root info first, so a root found in an older compile unit is
			// never kept against a new one.
			if (sourceCodeDomDirty) {
				InitializeRootInfo();

				// Cleared before GetDom so that a null compile unit is not fetched again on every
				// call until someone marks the source dirty.
				this.sourceCodeDomDirty = false;
				
				this.sourceCodeDom = GetDom();
				if (this.sourceCodeDom == null) {
					return;
				}

				if (sourceCodeDom.UserData["domVersion"] != null) {
					// The cast throws if "domVersion" holds anything but a boxed int.
					sourceCodeDomVersion = (int)sourceCodeDom.UserData["domVersion"];
				} else {
					sourceCodeDomVersion = -1;
				}
			}

			// Root is already found.
			//
			if (rootTypeDeclaration != null) {
				return;
			}
			
			// If we haven't got a source code dom, we can't reflect anything about
			// our source code.
			//
			if (sourceCodeDom == null) {
				return;
			}
				
			// walk all of the namespaces looking for our type declaration. The root 
			// type declaration is the one which has a [Designer] attribute
			//
			foreach (CodeNamespace codeNameSpace in sourceCodeDom.Namespaces) {
				if (UpdateRootInfoFromNamespace(codeNameSpace)) {
					break;
				}
			}
		}

		/// <summary>
		///     Called when we find a parsed WebForm or MasterPageWebForm.  At design time,
		///     ASP.NET has a designer which thunks into VS, known as the RootCodeDomSerializer.
		///     It will take to design surface which then thunks into the IDE.  This signature
		///     is not a bug.  The MasterPageRootCodeDomSerializer is a subclast of RootCodeDomSerializer.
		/// </summary>
		private Type GetWebFormRootSerializer(AttributeCollection attributeCollection) {
			// Walk the attributes looking for our class family name.  This can be
			// either the WebFormDesigner or MasterPageWebFormDesigner.  There is no
			// way to differentiate between these without checking on the name.
			//
			for (int i = attributeCollection.Count - 1; i >= 0; i--) {
				Attribute attr = attributeCollection[i];
				DesignerAttribute designerAttr = attr as DesignerAttribute;

				if (designerAttr != null) {
					string designerTypeName = designerAttr.DesignerTypeName;

					if (designerTypeName == "Microsoft.VisualStudio.Web.WebForms.MasterPageWebFormDesigner, Microsoft.VisualStudio.Web, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" ||
						designerTypeName == "Microsoft.VisualStudio.Web.WebForms.WebFormDesigner, Microsoft.VisualStudio.Web, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a") {
						// Returns whatever the resolver gives, which may be null; the caller then
						// goes on to the serializer attributes.
						Type rootSerializerType = typeResolutionService.GetType("Microsoft.VisualStudio.Web.WebForms.RootCodeDomSerializer, Microsoft.VisualStudio.Web, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
							return rootSerializerType;
					}
				}
			}
			return null;
		}
		
        /// <summary>
        ///     Attempts to identify if this type declaration is the root
        ///     component and if so remembers it.
        /// </summary>
        /// <param name="typeDeclaration">The code type declaration.</param>
        private bool UpdateRootInfoFromTypeDeclaration(CodeTypeDeclaration typeDeclaration) {
			if (!typeDeclaration.IsClass)
				return false;

			// class must be primary in the .NET language presently being used 
			//  (e.g. not interface or structure in VB)
			foreach (CodeAttributeDeclaration attr in typeDeclaration.CustomAttributes) {

				// A DesignerCategory of Code, Form or UserControl written on the class itself
				// rules it out as root, compared without regard to case.
				if (attr.Name != null && (attr.Name.EndsWith("DesignerCategoryAttribute") || attr.Name.EndsWith("DesignerCategory"))) {

					// Get attribute arguments
					if (attr.Arguments.Count > 0) {
						object obj = attr.Arguments[0].Value;
						CodePrimitiveExpression primitive = obj as CodePrimitiveExpression;
						if (primitive != null) {
							// Look for specific DesignerCategory arguments that indicate
							// that this is one of the designable types
							if (String.Compare((primitive.Value as string), "Code", true, CultureInfo.InvariantCulture) == 0 || 
								String.Compare((primitive.Value as string), "Form", true, CultureInfo.InvariantCulture) == 0 || 
								String.Compare((primitive.Value as string), "UserControl", true, CultureInfo.InvariantCulture) == 0 )  {
								return false;
							}
						}
					}
				}
			}


			// iterate through each base type in the base class list for the class decl
			foreach (CodeTypeReference baseType in typeDeclaration.BaseTypes) {

				Type type = null;

				// Get a reflection type for this .NET type, so that we can use Reflection to
				// look at any custom attributes
				type = typeResolutionService.GetType(baseType.BaseType, /*throwOnError*/false, GetIgnoreCase());

				if (type != null && !type.IsInterface /*can't add designer attribute to an interface*/) {
					AttributeCollection typeAttributes =  TypeDescriptor.GetAttributes(type);

					// performTypeCheck is true only until the first DesignerCategoryAttribute is
					// seen; sameTypeCheck records a "Code" category.
					bool performTypeCheck = true;
					
					// if this base type had no attribute, then there might be attributes on parents 
					//  so we check those
					//
					bool sameTypeCheck = false;

					foreach (Attribute attribute in typeAttributes) {
						DesignerCategoryAttribute dc = attribute as DesignerCategoryAttribute;
						if (dc != null) {
							// A Form or UserControl category on the base type rejects the whole
							// declaration, not just this base type.
							if (String.Compare(dc.Category, "Form", true, CultureInfo.InvariantCulture) == 0 || 
								String.Compare(dc.Category, "UserControl", true, CultureInfo.InvariantCulture) == 0 )  {
								return false;
							}
						
							// Set a flag if this base type (or any of it's derived types) have the right DesignerCategoryAttribute
							// to make sure we find the serializer information
							if (String.Compare(dc.Category, "Code", true, CultureInfo.InvariantCulture) == 0)
								sameTypeCheck = true;
							else if (performTypeCheck || sameTypeCheck) {
								sameTypeCheck = false;
								break;
							}
							performTypeCheck = false;
						}
					}
					
					// A base type whose categories end on "Code" is skipped; the next base type in
					// the list is tried.
					if (!sameTypeCheck) {
						Type rootSerializerType  = GetWebFormRootSerializer(typeAttributes);
						if (rootSerializerType != null) {
							this.rootSerializerType = rootSerializerType;
							this.rootTypeDeclaration = typeDeclaration;
							this.orignalRootTypeName = rootTypeDeclaration.Name;
							return true;
						}

						// now check for a designer serializer attribute on this type	
						//
						for (int i = typeAttributes.Count - 1; i >= 0; i--) {
							Attribute attribute = typeAttributes[i];
							DesignerSerializerAttribute ds = attribute as DesignerSerializerAttribute;
						
							if (ds != null) {

								// serializer base type must be CodeDomSerializer
								//
								string serializerBaseName = ds.SerializerBaseTypeName;
								// A serializer attribute with no base type name rejects the
								// declaration at once instead of trying other attributes.
								if (serializerBaseName == null || serializerBaseName.Length == 0) {
									return false;
								}
								// Only CodeDom serializers qualify; attributes naming another
								// serializer base type are passed over.
								if (typeResolutionService.GetType(serializerBaseName) == typeof(CodeDomSerializer)) {	
									Type serializerType = typeResolutionService.GetType(ds.SerializerTypeName);
									if (serializerType != null) {
										this.rootSerializerType = serializerType;
										this.rootTypeDeclaration = typeDeclaration;
										this.orignalRootTypeName = rootTypeDeclaration.Name;
										return true;
									}
								}
							}
						}
						
						// Next check for Root Serializer
						//
						for (int i = typeAttributes.Count - 1; i >= 0; i--) {
							Attribute attribute = typeAttributes[i];
							RootDesignerSerializerAttribute ds = attribute as RootDesignerSerializerAttribute;
						
							if (ds != null) {

								// serializer base type must be CodeDomSerializer
								//
								string serializerBaseName = ds.SerializerBaseTypeName;
								if (serializerBaseName == null || serializerBaseName.Length == 0) {
									return false;
								}
								if (typeResolutionService.GetType(serializerBaseName) == typeof(CodeDomSerializer)) {	
									Type serializerType = typeResolutionService.GetType(ds.SerializerTypeName);
									if (serializerType != null) {
										this.rootSerializerType = serializerType;
										this.rootTypeDeclaration = typeDeclaration;
										this.orignalRootTypeName = rootTypeDeclaration.Name;
										return true;
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

        /// <summary>
        ///     Atempts to identify if this name space has
        ///     the root component
        /// </summary>
        /// <param name="codeNameSpace">The code name space.</param>
        private bool UpdateRootInfoFromNamespace(CodeNamespace codeNameSpace) {
			foreach (CodeTypeDeclaration typeDeclaration in codeNameSpace.Types) {
				if (this.UpdateRootInfoFromTypeDeclaration(typeDeclaration)) {
					this.rootNamespace = codeNameSpace;
					return true;
				}
			}

			return false;
		}

	#endregion //Root type declaration & serializer

	#region Identifiers

		protected CodeTypeMember FindTypeMember(CodeTypeDeclaration typeDeclaration, CodeTypeMember typeMember) {
			CodeMemberMethod mm = typeMember as CodeMemberMethod;
			bool ignoreCase = GetIgnoreCase();

			foreach (CodeTypeMember member in typeDeclaration.Members) {
				// Members match by exact CodeDom class and name; the case rule follows the
				// language.
				if ((member.GetType() == typeMember.GetType()) &&
					String.Compare(member.Name, typeMember.Name, ignoreCase, CultureInfo.InvariantCulture) == 0) {

					CodeMemberMethod mm1;

					mm1 = member as CodeMemberMethod;

					// Methods must also agree on return type and on each parameter type by name,
					// so overloads stay distinct.
					if (mm1 != null && mm != null) {

						if (String.Compare(mm1.ReturnType.BaseType, mm.ReturnType.BaseType, ignoreCase) != 0 ||
							mm1.Parameters.Count != mm.Parameters.Count) {
							continue;
						}

						bool same = true;
						for (int i = 0; i < mm1.Parameters.Count; i++) {
							if (String.Compare(mm1.Parameters[i].Type.BaseType, mm.Parameters[i].Type.BaseType, ignoreCase) != 0) {
								same = false;
								break;
							}
						}
						if (!same) {
							continue;
						}

						return member;
					}
					// Non-method members match on kind and name alone.
					return member;
				}
			}
			return null;
		}

		/// <summary>
		///     Determines if the given name is made redundant by the
		///     ambient properties (e.g. namespaces) of the code dom file,
		///     or if the identifier is used by a member of the type.
		/// </summary>
		bool ICodeDomIdentifiers.IsIdentifierUsed(string name) {
			UpdateRootInfo();
			if (rootTypeDeclaration != null) {
				
				bool caseInsensitive = GetIgnoreCase();
				
				// Check for a conflict as we see it in the root decl
				//
				foreach (CodeTypeMember member in this.rootTypeDeclaration.Members) {
					// A language that ignores case treats "button1" and "Button1" as the same
					// identifier.
					if (string.Compare(member.Name, name, caseInsensitive) == 0)
						return true;
				}
				
				// Check for any redundant elements if this is a case insensitive language.  This makes
				// VB passe, as it was passing conflicting usages back to the caller that would
				// otherwise result in a circular reference.
				//
				if (caseInsensitive && sourceCodeDom != null && sourceCodeDom.Namespaces.Count > 0) {
					// We *should* be checking all of the namespaces; however, we only check the first
					// namespace because that is what this was doing in V1
					//
					string nameSpace = sourceCodeDom.Namespaces[0].Name;
					if (string.Compare(nameSpace, name, caseInsensitive) == 0)
						return true;
				}
				
			}
			return false;
		}

		/// <summary>
		///     checks whether given name is a valid .NET identifier.
		/// </summary>
		bool ICodeDomIdentifiers.IsValidIdentifier(string name) {
			// CodeDomProvider might be null, if we are invoked from the SD-TE, hence the 
			//  check here.
			return (codeDomProvider == null) || (codeDomProvider.IsValidIdentifier(name));
		}

		/// <summary>
		///     Throws an exception if <paramref name="name"/> is not a valid identifier
		///     in our language.
		/// </summary>
        void ICodeDomIdentifiers.ValidateIdentifier(string name) {
			if (codeDomProvider != null && !codeDomProvider.IsValidIdentifier(name)) {
                throw new ArgumentException(String.Format(InvalidIdentifier, name));
			}
		}

		/// <summary>
		///     Converts the given name to a legal .NET name.  Legal tokens become
		///     underscores instead.
		/// </summary>
		string ICodeDomIdentifiers.CreateValidIdentifier(string name) {
            return codeDomProvider.CreateValidIdentifier(name);
		}


	/// <summary>
	///     Determines if this language is case insensitive.
	/// </summary>
	protected bool GetIgnoreCase() {
		// True for providers that set the CaseInsensitive bit, such as Visual Basic;
		// with no provider the language is treated as case sensitive.
		return codeDomProvider != null && ((int)codeDomProvider.LanguageOptions & (int)LanguageOptions.CaseInsensitive) == (int)LanguageOptions.CaseInsensitive;
	}
	#endregion // Identifiers
	
	#region Merge
		/// <summary>
		///     A type member has been removed, e.g. a method or
		///     property, so we need to make sure that we can flush
		///     the removal.
		///     This also marks the document as dirty.
		/// </summary>
		/// <param name="typeMember">The type member.</param>
		public virtual void CodeTypeMemberRemoved(CodeTypeMember typeMember) 	{
			UpdateRootInfo();
									
			if (rootTypeDeclaration != null) {				
				// Changes the parsed source dom in memory only; nothing reaches the file until a
				// flush writes it.
				rootTypeDeclaration.Members.Remove(typeMember);
			}
			
			DesignerDirty = true;
		}

        /// <summary>
        ///     Takes the given CodeDom element and adds it to our source
        ///     tree.  This method should only be called on components added
        ///     that weren't in the initial code.  If the component was already
        ///     in the code tree, simply change the name.
        /// </summary>
        /// <param name="typeMember">The type member that is being added</param>
		public virtual void AddCodeTypeMember(CodeTypeMember typeMember) {
			UpdateRootInfo();
		
			if (rootTypeDeclaration != null) {
				rootTypeDeclaration.Members.Add(typeMember);
			}
			
			DesignerDirty = true;
		}

		#endregion
	}
	
	/// <summary>
	/// New implementation of the CodeDomManager
	/// </summary>
	/// 
	public class NewCodeDomManager : CodeDomManager
	{
		// to be set on every save and on every load
		private bool isReloadNeeded = true;
		
		public NewCodeDomManager(IServiceProvider serviceProvider, IOTACodeDomFile codeDomFile, IOTACodeDomGeneratorOptions generatorOptions) : base(serviceProvider, codeDomFile, generatorOptions) {
		}
		
		public override void SetSourceCodeDomDirty() {
            base.SetSourceCodeDomDirty();
			isReloadNeeded = true;
		}
		
		public bool IsReloadNeeded() {
			return isReloadNeeded;
		}
		
		/// <summary>
		///     Reads the given code dom off of disk, replacing the types that the serializer
		///     currently knows about it.
		/// </summary>
		private CodeCompileUnit MergeIntoFreshDom(CodeCompileUnit unit) {
			// A fresh read from the file, so user code outside the serialized type survives the
			// merge.
			CodeCompileUnit diskDom = GetDom();
			if (diskDom == null) {
				throw new Exception(GlobalResources.GetString("strFlushingNoCodeDom"));
			}
			if (rootNamespace == null) {
				throw new Exception(GlobalResources.GetString("strFlushingNoRoot"));
			}
			// The serializer's type is found under its current name; the file's type under the
			// name it had when parsed or last renamed, as those can differ after a rename.
			CodeTypeDeclaration serializerRoot = CodeDomUtils.FindType(unit, this.rootTypeDeclaration.Name, rootNamespace.Name);						
			CodeTypeDeclaration diskRoot = CodeDomUtils.FindType(diskDom, this.orignalRootTypeName, rootNamespace.Name);

            CodeTypeMerger.MergeType(diskRoot, serializerRoot, GetIgnoreCase());
			
			return diskDom;
		}

		/// <summary>
		///     Called when the serializer has serialized a change to the
		///     code dom.  We need to recieve these changes and send them
		///     to our code dom file as a whole.
		/// </summary>
		internal void DesignerLoaderWrite(CodeCompileUnit unit) {
			// Cleared before the write, so a failed write still leaves the designer shown as
			// clean.
			DesignerDirty = false;

			flushingDesigner = true;
			try {
				// When someone uses the designer, we need to merge back
				// into the full DOM.  The serializer only knows about
				// the root type and not the root file, and it also
				// has no knowledge of user cruft that was in the file
				// before we serialized it.  Therefore, we read
				// the DOM fresh off of disk, update it, and then
				// update the file.
				//
				unit = MergeIntoFreshDom(unit);
				// now write the merged dom
                WriteDom(unit);
            }
			finally {
				// Always runs, even when the merge or write throws, so the next access reparses
				// the file instead of trusting a stale dom.
				SetSourceCodeDomDirty();
				flushingDesigner = false;
			}
			
			// Reparse the entire file.  This will force another read through
			// all of the types since editors like to move user declarations around
			// and we need to find out where we really are.
			//
			UpdateRootInfo();
		}

		/// <summary>
		///     Called when the serializer has serialized data and
		///     needs to actually load the type.
		/// </summary>
		internal CodeCompileUnit DesignerLoaderParse() {
			// Update our dom tree
			UpdateRootInfo();
			// after reparse the need in reloation is satisfied
			isReloadNeeded = false;
			return SourceCodeDom;
		}

	}

	/// <summary>
	///     Old IDE CodeDomManager implementation
	/// </summary>
	public class OldCodeDomManager : CodeDomManager {
		
		#region Accumulated changes cache for flushing the DOM
		protected ArrayList addedCodeTypeMembers;
		protected ArrayList renamedCodeTypeMembers;
		protected ArrayList removedCodeTypeMembers;
		#endregion		

		private const string OriginalNameKey = "OriginalName";
							
		bool flushingResources;
		
		public OldCodeDomManager(IServiceProvider serviceProvider, IOTACodeDomFile codeDomFile, IOTACodeDomGeneratorOptions generatorOptions) : base(serviceProvider, codeDomFile, generatorOptions) {

		}

		public override void Dispose() {
			this.addedCodeTypeMembers = null;
			this.renamedCodeTypeMembers = null;
			this.removedCodeTypeMembers = null;

			base.Dispose();
		}
		
		/// <summary>
		/// True if resources are being flushed. The controlled set is used
		/// in WriteDom which queries the current flag
		/// </summary>
		public bool FlushingResources {
			get {
				return flushingResources;
			}
			set {
				flushingResources = value;
			}
		}
		
		/// <summary>
		///     Returns true if we are flushing our designer.  We flush when
		///     the user modifies the designer in some way.
		/// </summary>
		/// 
		public override bool FlushingDesigner() {
			// Resource flushes count as designer flushes for anyone checking whether a write came
			// from the designer.
			return (flushingDesigner || flushingResources);	
		}
		
		protected override void InitializeRootInfo() {
			// Pending adds, renames and removes refer to the old dom, so they are dropped whenever
			// the source is reparsed.
			base.InitializeRootInfo();
			if (addedCodeTypeMembers != null) {
				addedCodeTypeMembers.Clear();
			}
			
			if (renamedCodeTypeMembers != null) {
				renamedCodeTypeMembers.Clear();
			}
			
			if (removedCodeTypeMembers != null) {
				removedCodeTypeMembers.Clear();
			}
		}

		/// <summary>
		///     Called by the component code dom serializer when it has
		///     serialized changes to a type declaration.  This declaration
		///     is the one that corresponds exactly to the serialized type,
		///     and does NOT exactly correspond to our source file.  This
		///     method needs to merge this type declaration into our the
		///     type declaration we know about, and then update the code document
		///     dom.
		/// </summary>
		/// 
		public void MergeAndFlushCodeDom(CodeTypeDeclaration serializedTypeDelcaration) {
			DesignerDirty = false;

			// With no serialized type or no known root the call only clears the dirty flag and
			// writes nothing.
			if (serializedTypeDelcaration != null && rootTypeDeclaration != null) {
				flushingDesigner = true;
				try {
					CodeCompileUnit dom = GetDom();
					if (dom == null) {
						// Flush failed.
						//
						// It is hard to imagine how this could happen, but it appears to be for some reason
						// on some machines.  Long term, we'll want to churn out live code dom and disk code
						// dom, but that's a lot bigger change.  Alternatively, we could associate fake grid docs
						// with the dom docs.  Either way, there might be more work that we can do right now
						// to avoid this situation.
						throw new Exception(GlobalResources.GetString("strFlushingNoCodeDom"));
					}
					if (rootNamespace == null) {
						// This should have been initialized by now.
						//
						throw new Exception(GlobalResources.GetString("strFlushingNoRoot"));
					}
					
					// Find the root type declaration in our source dom.
					//
					CodeTypeDeclaration sourceTypeDecl = null;
					// After a root rename, the file still holds the old class name, stored by
					// ComponentRenamed.
					string name = (string)rootTypeDeclaration.UserData[OriginalNameKey];
					if (name == null) {
						name = rootTypeDeclaration.Name;
					}	
					
					foreach (CodeNamespace currentNamespace in dom.Namespaces) {
						if (rootNamespace.Name == currentNamespace.Name) {
							foreach (CodeTypeDeclaration currentCodeType in currentNamespace.Types) {
								if (currentCodeType.Name == name) {
									sourceTypeDecl = currentCodeType;
									break;
								}
							}
							if (sourceTypeDecl != null) {
								break;
							}
						}
					}					
					
					if (sourceTypeDecl != null) {
						int count;
						int i;
						
						// First remove all removed components.
						//
						if (removedCodeTypeMembers != null) {
							for (i = 0; i < removedCodeTypeMembers.Count; i++) {
								CodeTypeMember otherMember = (CodeTypeMember)removedCodeTypeMembers[i];
								
								// Search for the member to remove.
								//
								CodeTypeMember member = FindTypeMember(sourceTypeDecl, otherMember);
								
								if (member != null) {
									sourceTypeDecl.Members.Remove(member);
								}
							}
						}
						
						// Next find all the current fields so we can decide where new ones
						// should go.
						//
						count = sourceTypeDecl.Members.Count;
						
						// Points just past the first unbroken run of fields; e.g. members [method,
						// field, field, method] give 3. With no fields it stays 0.
						int fieldInsertIndex = 0;
						for (i = 0; i < count; i++) {
							if (sourceTypeDecl.Members[i] is CodeMemberField) {
								fieldInsertIndex = i + 1;
								for (; fieldInsertIndex < count; fieldInsertIndex++) {
									if (!(sourceTypeDecl.Members[fieldInsertIndex] is CodeMemberField)) {
										break;
									}
								}
								break;
							}
						}
						
						// Handle any renames.
						//
						if (renamedCodeTypeMembers != null) {
							for (i = 0; i < renamedCodeTypeMembers.Count; i++) {
								CodeTypeMember otherMember = (CodeTypeMember)renamedCodeTypeMembers[i];
								
								// Change other member back to its old name so we can find it.
								//
								string newName = otherMember.Name;
								// The tracked member already carries the new name, so the original
								// name is put back to find its counterpart in the file.
								otherMember.Name = (string)otherMember.UserData[OriginalNameKey];
								
								CodeTypeMember sourceMember = FindTypeMember(sourceTypeDecl, otherMember);
								if (sourceMember != null) {
									sourceMember.Name = newName;
								}
							}
						}
						
						// Now walk all of the 
						// added members and put them in their appropriate location (add after last field, fields at end of file)
						//
						if (addedCodeTypeMembers != null) {
							// Trailing members marked "HasError" are stepped over so new methods
							// land before them; e.g. 5 members with the last two marked give 3.
							int endOfErrors = count;
							int c = endOfErrors - 1;
							
							for (; c >= 0; c--) {
								// fields with errors are added at the end
								//
								if (sourceTypeDecl.Members[c].UserData["HasError"] == null) {
									break;
								}
								endOfErrors--;
							}
							foreach (CodeTypeMember typeMember in addedCodeTypeMembers) {
								CodeMemberMethod mm = typeMember as CodeMemberMethod;
								// A method with no statements gets an empty snippet, so generators
								// write a body for it.
								if (mm != null && mm.Statements.Count == 0) {
									mm.Statements.Add(new CodeSnippetStatement(""));
								}
								if (mm == null) {
									sourceTypeDecl.Members.Insert(fieldInsertIndex, typeMember);
									fieldInsertIndex++;
								}
								else {
									// Methods all go to the same index, so several added in one
									// flush end up in reverse order.
									sourceTypeDecl.Members.Insert(endOfErrors, typeMember);
								}
							}
						}
						
						// Now make sure that the source type declaration has the right name
						//
						sourceTypeDecl.Name = serializedTypeDelcaration.Name;
						
						// Finally walk all of the members of the serialized type decl and flush their types into the 
						// source type decl.
						//
						foreach (CodeTypeMember serializedMember in serializedTypeDelcaration.Members) {
							CodeTypeMember sourceMember = FindTypeMember(sourceTypeDecl, serializedMember);
							
							if (sourceMember == null) {
								if (serializedMember is CodeMemberMethod) {
									sourceTypeDecl.Members.Add(serializedMember);
								}
								else {
									sourceTypeDecl.Members.Insert(fieldInsertIndex, serializedMember);
									fieldInsertIndex++;
								}
							}
							else {
								// The serialized member replaces the file's copy in place, keeping
								// its position; the old copy's comments are moved across.
								int sourceMemberIndex = sourceTypeDecl.Members.IndexOf(sourceMember);
								sourceTypeDecl.Members[sourceMemberIndex] = serializedMember;

								// Optional members are removed from the dom when we're a control, and serialized
								// back in again, which means that the comments are lost, so this is a small
								// hack to get them back to where they're meant to be. 								
								serializedMember.Comments.AddRange(sourceMember.Comments);
							}
						}
					}
					
					// Now flush that puppy back out.
					// Not happy about this approach as much as I'd like, but we can't merge
					// stuff into other portions of the code dom.  We need to find some sort of
					// event out of it.
					//
					WriteDom(dom);
				}
				finally {
					SetSourceCodeDomDirty();
					// Reset in the finally so that a failed flush still forces a reparse and
					// clears the flushing state.
					flushingDesigner = false;
				}
			}
		}
		
		/// <summary>
		///     Tells the code dom manager the given component's name has changed.
		/// </summary>
		public void ComponentRenamed(object component, string oldName, string newName) {
			UpdateRootInfo();
			
			// component might actually be the root component, which we track
			// internally so deal with that case first.
			//
			if (rootTypeDeclaration != null) {
				bool ignoreCase = GetIgnoreCase();
				if (String.Compare(rootTypeDeclaration.Name, oldName, ignoreCase) == 0)	{
					rootTypeDeclaration.Name = newName;
	
					// Records the name only on the first rename, so a chain A to B to C still maps
					// back to A in the file.
					if (rootTypeDeclaration.UserData[OriginalNameKey] == null) {
						rootTypeDeclaration.UserData[OriginalNameKey] = oldName;
						this.DesignerDirty = true;
					}
				}
				
                // The root is matched against oldName first; a field with the same old name is
                // renamed too.
                CodeTypeMemberCollection fields = RootTypeDeclaration.Members;	
                foreach (CodeTypeMember codeMember in fields) {
                    CodeMemberField field = codeMember as CodeMemberField;
                    // comparing against the old name
                    if (field != null && String.Compare(field.Name, oldName, ignoreCase) == 0) {
                        field.Name = newName;
                        this.CodeTypeMemberRenamed(field, oldName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        ///     Tells the code dom manager the given component has been removed.
        /// </summary>
        public override void ComponentRemoved(string componentName) {
            UpdateRootInfo();

            if (rootTypeDeclaration != null) {
                CodeTypeMemberCollection members = rootTypeDeclaration.Members;
                for (int i = 0; i < members.Count; i++) {
                    CodeMemberField field = members[i] as CodeMemberField;
                    // Exact, case-sensitive match here, unlike the rename path, which follows the
                    // language's case rule.
                    if (field != null && field.Name == componentName) {
                        this.CodeTypeMemberRemoved(field);
                        break;
                    }
                }
            }
        }

		/// <summary>
		///     A component has been renamed, so we need to remember this
		///     for when we need to flush the code dom tree.
		/// </summary>
		/// <param name="typeMember">The typeMember that was renamed</param>
		/// <param name="originalName">The name the member had before the rename</param>
		private void CodeTypeMemberRenamed(CodeTypeMember typeMember, string originalName) {
			if (this.renamedCodeTypeMembers == null) {
				this.renamedCodeTypeMembers = new ArrayList();
			}
			// The same member may be added more than once by repeated renames; the flush handles
			// each entry.
			this.renamedCodeTypeMembers.Add(typeMember);
		
			if (typeMember.UserData[OriginalNameKey] == null) {
				typeMember.UserData[OriginalNameKey] = originalName;
			}
			this.DesignerDirty = true;
		}

		/// <summary>
		///     A type member has been removed, e.g. a method or
		///     property, so we need to make sure that we can flush
		///     the removal.
		///     This also marks the document as dirty.
		/// </summary>
		/// <param name="typeMember">The type member.</param>
		public override void CodeTypeMemberRemoved(CodeTypeMember typeMember) 	{
			base.CodeTypeMemberRemoved(typeMember);

			if (this.removedCodeTypeMembers == null) {
				this.removedCodeTypeMembers = new ArrayList();
			}
			// A member added and removed before a flush cancels out, so the file never sees it.
			if (this.addedCodeTypeMembers != null && this.addedCodeTypeMembers.Contains(typeMember) ) {
				this.addedCodeTypeMembers.Remove(typeMember);
			}
			else {
				this.removedCodeTypeMembers.Add(typeMember);
			}
		}

        /// <summary>
        ///     Takes the given CodeDom element and adds it to our source
        ///     tree.  This method should only be called on components added
        ///     that weren't in the initial code.  If the component was already
        ///     in the code tree, simply change the name.
        /// </summary>
        /// <param name="typeMember">The type member that is being added</param>
		public override void AddCodeTypeMember(CodeTypeMember typeMember) {
			base.AddCodeTypeMember(typeMember);
			
			if (this.addedCodeTypeMembers == null) {
				this.addedCodeTypeMembers = new ArrayList();
			}
			this.addedCodeTypeMembers.Add(typeMember);
		}
	}
}
