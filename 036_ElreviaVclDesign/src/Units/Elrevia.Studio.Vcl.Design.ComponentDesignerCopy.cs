/*
 * Keeps the designer's shared design-time state in static fields and provides the helpers that use
 * it. The static constructor sets the fixed geometry values, queues Finalization with the runtime
 * and then calls InitializeState. InitializeState builds the tables, creates the events and
 * installs this class's methods as callbacks in Classes, DesignIntf and DesignEditors, so later
 * registrations come back here. The helpers cover no-icon class lookup, the rule against nesting a
 * component inside itself, saving a design file through a temp file and optional backup, reading
 * and writing properties by type kind, and finding the active designer and root. Finalization
 * undoes the hooks and frees the events and the group list.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Units
{
	public sealed class ComponentDesigner
	{
		public const byte CompIconSize = 24;
		/// <summary>
		/// Each key is passed to LoadResourceString(typeof(ComponentDesigner), key) to get the
		/// text. In this class sNestedInsertedInSelf is used as a plain message, and sCantRename
		/// and sReadOnlyError are used as format strings filled in with file names.
		/// </summary>
		[TResourceKeyStringAttribute()] public const string sAncestorClassName = @"Elrevia.Vcl.Design.ComponentDesigner:sAncestorClassName";
		[TResourceKeyStringAttribute()] public const string sBlankName = @"Elrevia.Vcl.Design.ComponentDesigner:sBlankName";
		[TResourceKeyStringAttribute()] public const string sCannotInherit = @"Elrevia.Vcl.Design.ComponentDesigner:sCannotInherit";
		[TResourceKeyStringAttribute()] public const string sCannotInheritFrom = @"Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFrom";
		[TResourceKeyStringAttribute()] public const string sCannotInheritFroms = @"Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFroms";
		[TResourceKeyStringAttribute()] public const string sCantDeleteAncestor = @"Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteAncestor";
		[TResourceKeyStringAttribute()] public const string sCantDeleteComponent = @"Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteComponent";
		[TResourceKeyStringAttribute()] public const string sCantRename = @"Elrevia.Vcl.Design.ComponentDesigner:sCantRename";
		[TResourceKeyStringAttribute()] public const string sRootMustHaveName = @"Elrevia.Vcl.Design.ComponentDesigner:sRootMustHaveName";
		[TResourceKeyStringAttribute()] public const string sComponentAlreadyExists = @"Elrevia.Vcl.Design.ComponentDesigner:sComponentAlreadyExists";
		[TResourceKeyStringAttribute()] public const string sReadOnlyError = @"Elrevia.Vcl.Design.ComponentDesigner:sReadOnlyError";
		[TResourceKeyStringAttribute()] public const string sReadOnlySource = @"Elrevia.Vcl.Design.ComponentDesigner:sReadOnlySource";
		[TResourceKeyStringAttribute()] public const string sRenamingAncestor = @"Elrevia.Vcl.Design.ComponentDesigner:sRenamingAncestor";
		[TResourceKeyStringAttribute()] public const string sCannotPasteForm = @"Elrevia.Vcl.Design.ComponentDesigner:sCannotPasteForm";
		[TResourceKeyStringAttribute()] public const string sRootClassNotFound = @"Elrevia.Vcl.Design.ComponentDesigner:sRootClassNotFound";
		[TResourceKeyStringAttribute()] public const string sNestedInsertedInSelf = @"Elrevia.Vcl.Design.ComponentDesigner:sNestedInsertedInSelf";
		[TResourceKeyStringAttribute()] public const string sAncestorDeleteWarning = @"Elrevia.Vcl.Design.ComponentDesigner:sAncestorDeleteWarning";
		[TResourceKeyStringAttribute()] public const string sCannotInheritControl = @"Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritControl";
		[TResourceKeyStringAttribute()] public const string sCantSaveModuleWithAFixup = @"Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithAFixup";
		[TResourceKeyStringAttribute()] public const string sCantSaveModuleWithFixups = @"Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithFixups";
		[TResourceKeyStringAttribute()] public const string sRedirectLinks = @"Elrevia.Vcl.Design.ComponentDesigner:sRedirectLinks";
		[TResourceKeyStringAttribute()] public const string sPasteError = @"Elrevia.Vcl.Design.ComponentDesigner:sPasteError";
		[TResourceKeyStringAttribute()] public const string sMenuAlignToGrid = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuAlignToGrid";
		[TResourceKeyStringAttribute()] public const string sMenuBringToFront = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuBringToFront";
		[TResourceKeyStringAttribute()] public const string sMenuSendToBack = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuSendToBack";
		[TResourceKeyStringAttribute()] public const string sMenuRevert = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuRevert";
		[TResourceKeyStringAttribute()] public const string sMenuAlign = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuAlign";
		[TResourceKeyStringAttribute()] public const string sMenuSize = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuSize";
		[TResourceKeyStringAttribute()] public const string sMenuScale = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuScale";
		[TResourceKeyStringAttribute()] public const string sMenuTabOrder = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuTabOrder";
		[TResourceKeyStringAttribute()] public const string sMenuCreatOrder = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuCreatOrder";
		[TResourceKeyStringAttribute()] public const string sMenuFlipChildren = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuFlipChildren";
		[TResourceKeyStringAttribute()] public const string sSubMenuFlipChildrenAll = @"Elrevia.Vcl.Design.ComponentDesigner:sSubMenuFlipChildrenAll";
		[TResourceKeyStringAttribute()] public const string sSubMenuFlipChidrenSelected = @"Elrevia.Vcl.Design.ComponentDesigner:sSubMenuFlipChidrenSelected";
		[TResourceKeyStringAttribute()] public const string sMenuSaveAsTemplate = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuSaveAsTemplate";
		[TResourceKeyStringAttribute()] public const string sMenuViewAsText = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuViewAsText";
		[TResourceKeyStringAttribute()] public const string sMenuTextDFM = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuTextDFM";
		[TResourceKeyStringAttribute()] public const string sMenuTextXFM = @"Elrevia.Vcl.Design.ComponentDesigner:sMenuTextXFM";
		[TResourceKeyStringAttribute()] public const string sCannotDeleteNonComponent = @"Elrevia.Vcl.Design.ComponentDesigner:sCannotDeleteNonComponent";
		/// <summary>
		/// Set by the static constructor. EmptyRect and EmptyPoint are all zero. OffScreenRect has
		/// every edge at -100, so it has zero width and height, and OffScreenPoint is (-100, -100).
		/// </summary>
		public static TRect EmptyRect;
		public static TPoint EmptyPoint;
		public static TRect OffScreenRect;
		public static TPoint OffScreenPoint;
		/// <summary>
		/// Created in InitializeState and freed by Finalization, which leaves each of these four
		/// fields null.
		/// </summary>
		public static TEvRootActivatedEvent EvRootActivatedEvent;
		public static TEvent EvActiveRootModifiedEvent;
		public static TEvComponentRenamedEvent EvComponentRenamedEvent;
		public static TEvent EvDesignerDeactivated;
		/// <summary>
		/// Null until SetInternalComponentDesigners is called. Designers() returns this value
		/// unchecked, and ActiveDesigner calls a method on it, so it must be set first.
		/// </summary>
		internal static IInternalComponentDesigners InternalDesigners;
		/// <summary>
		/// Keys are full type names, compared ignoring case. Hashtable returns null for a missing
		/// key, so a non-null lookup means the class was registered.
		/// </summary>
		internal static System.Collections.Hashtable NoIconClasses;
		internal static object NoIconMarker;
		/// <summary>
		/// Each entry is an IDesignNotification. The same notification may appear more than once,
		/// and RemoveDesignNotification removes every copy.
		/// </summary>
		internal static IInterfaceList DesignNotifications;
		/// <summary>
		/// Holds CustomModuleGroup entries and owns them: RemoveComponentGroup frees each entry it
		/// deletes, and Finalization frees the list.
		/// </summary>
		internal static TList ComponentGroups;
		internal static int SpareCounter;
		internal static readonly TStreamOwnership[] StreamOwnershipValues = new TStreamOwnership[]{TStreamOwnership.soReference, TStreamOwnership.soOwned};
		internal static readonly int[] StateValues = new int[]{0, 1, 2};
		static ComponentDesigner()
		{
			TRect emptyRect = new TRect();
			emptyRect.Left = 0;
			emptyRect.Top = 0;
			emptyRect.Right = 0;
			emptyRect.Bottom = 0;
			EmptyRect = emptyRect;
			TPoint emptyPoint = new TPoint();
			emptyPoint.X = 0;
			emptyPoint.Y = 0;
			EmptyPoint = emptyPoint;
			TRect offScreenRect = new TRect();
			offScreenRect.Left = -100;
			offScreenRect.Top = -100;
			offScreenRect.Right = -100;
			offScreenRect.Bottom = -100;
			OffScreenRect = offScreenRect;
			TPoint offScreenPoint = new TPoint();
			offScreenPoint.X = -100;
			offScreenPoint.Y = -100;
			OffScreenPoint = offScreenPoint;
			// Finalization is queued before any state exists, so the runtime will call it even if
			// a later step of InitializeState throws.
			global::Elrevia.Delphi.Units.System.AddFinalization(new global::Elrevia.Delphi._FinalizeHandler(Finalization));
			InitializeState();
		}
		/// <summary>
		/// Installed as Classes.RegisterNoIconProc. A null or empty array makes last -1, so the
		/// loop is skipped. Registering the same class twice overwrites the same key with the same
		/// marker.
		/// </summary>
		internal static void RegisterNoIconClasses([global::System.Runtime.InteropServices.In] params global::Elrevia.Delphi.ClassReference[] classes)
		{
			int first = (int)0;
			int last = (int)((classes != null ? classes.Length : (int)0) - 1);
			int index = (int)(first);
			if (last >= index)
			{
				// Turns last into an exclusive bound so the do-while stops after the final
				// element. For 3 classes, last becomes 3 and indexes 0, 1 and 2 are stored.
				last ++;
				do
				{
					NoIconClasses[(object)(global::Elrevia.Delphi.TObjectHelper.ClassInfo(classes[index]).FullName)] = (object)(NoIconMarker);
					index ++;
				}
				while (!(index == last));
			}
		}
		/// <summary>
		/// Checks the component's exact class first, then walks its base types. The walk stops at
		/// System.ComponentModel.Component, which is never looked up in the walk, or at a null base
		/// type. Example: for C : B : Component with only B registered, the C lookup misses, the
		/// walk finds B and the result is true. A null component gives false.
		/// </summary>
		public static bool IsNoIconComponent(global::System.ComponentModel.Component Component)
		{
			bool _result_ = default(bool);
			int hasEntry;
			global::System.Type baseType;
			bool found;
			if ((Component != null && NoIconClasses[(object)(global::Elrevia.Delphi.TObjectHelper.ClassInfo(global::Elrevia.Delphi.Units.System.ClassOfObject((object)(Component))).FullName)] != null))
			{
				hasEntry = (int)(1);
			}
			else
			{
				hasEntry = (int)(0);
			}
			found = (bool)(hasEntry != 0);
			if (!(found) && (Component != null))
			{
				baseType = (global::System.Type)(global::Elrevia.Delphi.TObjectHelper.ClassInfo(global::Elrevia.Delphi.Units.System.ClassOfObject((object)(Component))).BaseType);
				if ((object)(baseType) != null)
				{
					do
					{
						// Because the walk stops here, registering Component itself only affects
						// components whose exact class is Component.
						if (baseType.Equals(typeof(global::System.ComponentModel.Component)))
						{
							break;
						}
						if (NoIconClasses[(object)(baseType.FullName)] != null)
						{
							found = (bool)(true);
							break;
						}
						baseType = (global::System.Type)(baseType.BaseType);
					}
					while ((object)(baseType) != null);
				}
			}
			_result_ = (bool)(found);
			return _result_;
		}
		/// <summary>
		/// Returns its argument unchanged, with no wrapping.
		/// </summary>
		public static IDesignEnvironment ProtectEnvironment([global::System.Runtime.InteropServices.In] IDesignEnvironment ADesignEnvironment)
		{
			IDesignEnvironment _result_ = null;
			IDesignEnvironment environment;
			environment = (IDesignEnvironment)(ADesignEnvironment);
			_result_ = environment;
			return _result_;
		}
		/// <summary>
		/// Installed as DesignIntf.RegisterDesignNotificationProc. It creates the list if the field
		/// is null and then appends without checking for duplicates.
		/// </summary>
		internal static void AddDesignNotification([global::System.Runtime.InteropServices.In] IDesignNotification notification)
		{
			if ((object)(DesignNotifications) == null)
			{
				DesignNotifications = (IInterfaceList)(new TInterfaceList());
			}
			DesignNotifications.Add((object)(notification));
		}
		/// <summary>
		/// Installed as DesignIntf.UnregisterDesignNotificationProc. It walks from the last index
		/// down to 0, so deleting an entry never shifts one that has not been visited yet, and
		/// every entry with the same reference is removed. It expects DesignNotifications to be
		/// non-null.
		/// </summary>
		internal static void RemoveDesignNotification([global::System.Runtime.InteropServices.In] IDesignNotification notification)
		{
			int index;
			index = (int)(DesignNotifications.GetCount() - 1);
			if (index >= 0)
			{
				do
				{
					if ((object)(DesignNotifications.Get(index)) == (object)(notification))
					{
						DesignNotifications.Delete(index);
					}
					index --;
				}
				while (!(index == -1));
			}
		}
		/// <summary>
		/// Installed as DesignIntf.RegisterCustomModuleProc. It stores the group number, module
		/// factory and class as a new entry, then registers the class with the streaming system
		/// through RegisterClass.
		/// </summary>
		internal static void RegisterComponentGroup(int group, [global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.ClassReference))] global::Elrevia.Delphi.ClassReference componentClass, TBaseCustomModule.CustomModuleFactory moduleClass)
		{
			CustomModuleGroup entry;
			entry = (CustomModuleGroup)(new CustomModuleGroup((int)(group), (TBaseCustomModule.CustomModuleFactory)(moduleClass), componentClass));
			ComponentGroups.Add((object)(entry));
			global::Elrevia.Vcl.Units.Classes.RegisterClass(componentClass);
		}
		/// <summary>
		/// Called through DesignEditors.NotifyGroupChange. It removes and frees every entry with a
		/// matching group number. The walk is backward so deletions don't skip entries.
		/// </summary>
		internal static void RemoveComponentGroup(int group)
		{
			CustomModuleGroup entry;
			int index;
			index = (int)(ComponentGroups.Count - 1);
			if (index >= 0)
			{
				do
				{
					entry = (CustomModuleGroup)(ComponentGroups.get_Items(index) as CustomModuleGroup);
					if (entry.Group == group)
					{
						ComponentGroups.Delete(index);
						entry.Free();
					}
					index --;
				}
				while (!(index == -1));
			}
		}
		/// <summary>
		/// Returns true if the component, or any component it owns at any depth
		/// (ComponentCount/Components, recursively), has exactly componentClass. Descendant classes
		/// don't count, because the test is equality of class references.
		/// </summary>
		internal static bool ContainsComponentOfType(global::System.ComponentModel.Component component, [global::System.Runtime.InteropServices.In] [global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.ClassReference))] global::Elrevia.Delphi.ClassReference componentClass)
		{
			bool _result_ = default(bool);
			int last;
			global::System.ComponentModel.Component child;
			int index;
			// The result starts as true, so both an exact match and the early return from a
			// matching child give true. It is set to false only after every child has been
			// searched without a match.
			_result_ = (bool)(true);
			if (!(object.Equals((object)(global::Elrevia.Delphi.TObjectHelper.ClassType((object)(component))), (object)(componentClass))))
			{
				last = (int)(TComponentHelper.get_ComponentCount(component) - 1);
				index = (int)(0);
				if (last >= index)
				{
					last ++;
					do
					{
						child = (global::System.ComponentModel.Component)(TComponentHelper.get_Components(component, index));
						if (ContainsComponentOfType(child, componentClass))
						{
							return _result_;
						}
						index ++;
					}
					while (!(index == last));
				}
				_result_ = (bool)(false);
			}
			return _result_;
		}
		/// <summary>
		/// Throws the sNestedInsertedInSelf message if the container, or anything it owns at any
		/// depth, has the same exact class as the component being inserted. Example: inserting a
		/// TFrame1 into a container whose tree already holds a TFrame1 throws. A TFrame1 descendant
		/// in that tree would not.
		/// </summary>
		internal static void ValidateNestedInsertion(global::System.ComponentModel.Component container, global::System.ComponentModel.Component component)
		{
			if (ContainsComponentOfType(container, global::Elrevia.Delphi.TObjectHelper.ClassType((object)(component))))
			{
				throw new global::System.Exception(global::Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sNestedInsertedInSelf));
			}
		}
		/// <summary>
		/// A missing source file is not an error. It throws only when the file exists and the
		/// rename returns false, and the message is formatted with oldName and newName in that
		/// order.
		/// </summary>
		internal static void RenameDesignFile([global::System.Runtime.InteropServices.In] ref DesignerFileHolder holder, [global::System.Runtime.InteropServices.In] string oldName, [global::System.Runtime.InteropServices.In] string newName)
		{
			global::Elrevia.Delphi.ClassReference exceptionClass;
			string message;
			if (holder.Designer.FileSystemFileExists(holder.AFileSystem, oldName) && !(holder.Designer.FileSystemRenameFile(holder.AFileSystem, oldName, newName)))
			{
				exceptionClass = (global::Elrevia.Delphi.ClassReference)(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.Exception).TypeHandle));
				message = (string)(global::Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sCantRename));
				throw ExceptionHelper.CreateFmt(exceptionClass, message, new global::System.Object[]{oldName, newName});
			}
		}
		/// <summary>
		/// Saves the stream to fileName in steps: write a temp file, optionally turn the current
		/// file into the backup, then rename the temp file to fileName. It returns the file age of
		/// fileName that the designer's file system reports afterwards. Every file operation goes
		/// through the designer and the fileSystem string held in one DesignerFileHolder.
		/// </summary>
		internal static int WriteDesignFile(TStream stream, [global::System.Runtime.InteropServices.In] string fileSystem, [global::System.Runtime.InteropServices.In] IInternalComponentDesigner designer, [global::System.Runtime.InteropServices.In] string fileName, int fileDate, int oldFileDate)
		{
			DesignerFileHolder holder;
			TStream fileStream;
			int age;
			string tempName;
			string backupName;
			global::Elrevia.Delphi.ClassReference backupExceptionClass;
			string backupMessage;
			global::Elrevia.Delphi.ClassReference exceptionClass;
			string message;
			holder.Designer = (IInternalComponentDesigner)(designer);
			holder.AFileSystem = (string)(fileSystem);
			tempName = (string)(holder.Designer.FileSystemGetTempFileName(holder.AFileSystem, fileName));
			// A backup name is taken only when a real date is given and it differs from the old
			// one. Example: fileDate 5 and oldFileDate 5 gives no backup. fileDate -1 gives no
			// backup and also skips setting the date below.
			if ((fileDate != -1 && fileDate != oldFileDate))
			{
				backupName = (string)(holder.Designer.FileSystemGetBackupName(holder.AFileSystem, fileName));
			}
			else
			{
				backupName = "";
			}
			// Both read-only checks run before anything is written, so a failure here leaves no
			// temp file behind. Each throws sReadOnlyError formatted with the path concerned.
			if (holder.Designer.FileSystemIsReadOnly(holder.AFileSystem, fileName))
			{
				exceptionClass = (global::Elrevia.Delphi.ClassReference)(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.Exception).TypeHandle));
				message = (string)(global::Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sReadOnlyError));
				throw ExceptionHelper.CreateFmt(exceptionClass, message, new global::System.Object[]{fileName});
			}
			if ((!string.IsNullOrEmpty(backupName) && holder.Designer.FileSystemIsReadOnly(holder.AFileSystem, backupName)))
			{
				backupExceptionClass = (global::Elrevia.Delphi.ClassReference)(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.Exception).TypeHandle));
				backupMessage = (string)(global::Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sReadOnlyError));
				throw ExceptionHelper.CreateFmt(backupExceptionClass, backupMessage, new global::System.Object[]{backupName});
			}
			// If opening, copying or setting the date fails, the temp file is deleted and the
			// original exception is rethrown. The existing fileName has not been touched at this
			// point.
			try
			{
				fileStream = (TStream)(holder.Designer.FileSystemFileOpen(holder.AFileSystem, tempName, 65535));
				try
				{
					// A count of 0 is passed to CopyFrom, and the temp stream is freed in the
					// inner finally before the outer catch can delete the file.
					fileStream.CopyFrom(stream, 0L);
					if (fileDate != -1)
					{
						holder.Designer.FileSystemSetDate(holder.AFileSystem, fileStream, fileDate);
					}
				}
				finally
				{
					fileStream.Free();
				}
			}
			catch
			{
				holder.Designer.FileSystemDeleteFile(holder.AFileSystem, tempName);
				throw;
			}
			// When a backup name exists and the environment's CreateBackupFile() returns true, the
			// old backup is deleted and the current file is renamed to the backup name. Otherwise
			// the current file is deleted. Either way, the temp file is then renamed to fileName.
			try
			{
				if ((!string.IsNullOrEmpty(backupName) && holder.Designer.Environment.CreateBackupFile()))
				{
					holder.Designer.FileSystemDeleteFile(holder.AFileSystem, backupName);
					RenameDesignFile(ref holder, fileName, backupName);
				}
				else
				{
					holder.Designer.FileSystemDeleteFile(holder.AFileSystem, fileName);
				}
				RenameDesignFile(ref holder, tempName, fileName);
			}
			finally
			{
				// Reads the age even when a rename throws. In that case the exception still leaves
				// the method and the age is not returned.
				age = (int)(holder.Designer.FileSystemFileAge(holder.AFileSystem, fileName));
			}
			return age;
		}
		/// <summary>
		/// Builds a ComponentNameList for the component and returns its NameList() text. The list
		/// is freed in the finally block whether or not NameList throws.
		/// </summary>
		internal static string GetComponentNames([global::System.Runtime.InteropServices.In] global::System.ComponentModel.Component component)
		{
			ComponentNameList nameList;
			nameList = (ComponentNameList)(new ComponentNameList((global::System.ComponentModel.Component)(component)));
			try
			{
				return nameList.NameList();
			}
			finally
			{
				nameList.Free();
			}
		}
		/// <summary>
		/// Both objects must support IImplementation. If either doesn't, the result is false, and
		/// second is only queried after first succeeds. Otherwise it compares the two GetInstance()
		/// results with object.Equals, so two different interface references to one underlying
		/// instance give true.
		/// </summary>
		internal static bool ImplementsSameInstance([global::System.Runtime.InteropServices.In] [global::Elrevia.Delphi.IInterface] object first, [global::System.Runtime.InteropServices.In] [global::Elrevia.Delphi.IInterface] object second)
		{
			bool _result_ = default(bool);
			object firstObject;
			IImplementation firstImplementation;
			object secondObject;
			IImplementation secondImplementation;
			bool firstSupported;
			bool secondSupported;
			firstSupported = (bool)(global::Elrevia.Vcl.Units.SysUtils.Supports((object)(first), typeof(IImplementation).TypeHandle, out firstObject));
			firstImplementation = (IImplementation)(firstObject as IImplementation);
			_result_ = (bool)(false);
			if (firstSupported)
			{
				secondSupported = (bool)(global::Elrevia.Vcl.Units.SysUtils.Supports((object)(second), typeof(IImplementation).TypeHandle, out secondObject));
				secondImplementation = (IImplementation)(secondObject as IImplementation);
				if ((secondSupported && object.Equals((object)(firstImplementation.GetInstance()), (object)(secondImplementation.GetInstance()))))
				{
					_result_ = (bool)(true);
				}
			}
			return _result_;
		}
		/// <summary>
		/// Returns the object set through SetInternalComponentDesigners, viewed as
		/// IComponentDesigners.
		/// </summary>
		public static IComponentDesigners Designers()
		{
			IComponentDesigners _result_ = null;
			IComponentDesigners designers;
			designers = (IComponentDesigners)(InternalDesigners);
			_result_ = designers;
			return _result_;
		}
		public static IComponentDesigner ActiveDesigner()
		{
			IComponentDesigner _result_ = null;
			IComponentDesigner designer;
			designer = (IComponentDesigner)(Designers().GetActiveDesigner());
			_result_ = designer;
			return _result_;
		}
		/// <summary>
		/// Returns null when there is no active designer. Otherwise it calls ActiveDesigner() a
		/// second time and returns that designer's active root.
		/// </summary>
		public static IRoot ActiveRoot()
		{
			IRoot _result_ = null;
			IRoot root;
			if ((ActiveDesigner() != null))
			{
				root = (IRoot)(ActiveDesigner().GetActiveRoot());
			}
			else
			{
				root = (IRoot)(null);
			}
			_result_ = root;
			return _result_;
		}
		public static void SetInternalComponentDesigners([global::System.Runtime.InteropServices.In] IInternalComponentDesigners AInternalDesigners)
		{
			InternalDesigners = (IInternalComponentDesigners)(AInternalDesigners);
		}
		/// <summary>
		/// Writes value to the published property by its type kind and returns whether the kind was
		/// handled. root.Modified() is called only on success. Unhandled kinds such as tkClass
		/// return false and leave the root unmarked.
		/// </summary>
		internal static bool SetPropertyValue(object instance, TComponentRoot root, global::System.Reflection.MemberInfo propInfo, [global::System.Runtime.InteropServices.In] object value)
		{
			bool _result_ = default(bool);
			bool handled;
			int ordValue;
			double floatValue;
			object variantValue;
			string text;
			handled = (bool)(true);
			switch (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)))
			{
			case TTypeKind.tkInteger:
			case TTypeKind.tkChar:
			case TTypeKind.tkEnumeration:
			case TTypeKind.tkSet:
			case TTypeKind.tkWChar:
				// Ordinal values are converted to the property's stored width, then widened to int
				// for SetOrdProp. Example: otUByte with 200 gives 200, while 300 makes
				// Convert.ToByte throw. otULong also uses ToInt32, so its input must fit a signed
				// 32-bit range. An unknown OrdType stores 0.
				switch (global::Elrevia.Vcl.Units.TypInfo.GetTypeData(TPropInfoHelper.PropType(propInfo)).OrdType())
				{
				case TOrdType.otSByte:
					ordValue = (int)(global::System.Convert.ToSByte(value));
					break;
				case TOrdType.otUByte:
					ordValue = (int)(global::System.Convert.ToByte(value));
					break;
				case TOrdType.otSWord:
					ordValue = (int)(global::System.Convert.ToInt16(value));
					break;
				case TOrdType.otUWord:
					ordValue = (int)(global::System.Convert.ToUInt16(value));
					break;
				case TOrdType.otSLong:
					ordValue = (int)(global::System.Convert.ToInt32(value));
					break;
				case TOrdType.otULong:
					ordValue = (int)(global::System.Convert.ToInt32(value));
					break;
				default:
					ordValue = (int)(0);
					break;
				}
				global::Elrevia.Vcl.Units.TypInfo.SetOrdProp(instance, propInfo, ordValue);
				break;
			case TTypeKind.tkString:
			case TTypeKind.tkLString:
			case TTypeKind.tkWString:
				// The 'as' cast turns a value that is not a string into null, which is then stored
				// as the property's value.
				text = (string)(value as string);
				global::Elrevia.Vcl.Units.TypInfo.SetStrProp(instance, propInfo, text);
				break;
			case TTypeKind.tkFloat:
				// This is an unboxing cast, so value must be a boxed double. A boxed int or a
				// string throws InvalidCastException.
				floatValue = (double)(value);
				global::Elrevia.Vcl.Units.TypInfo.SetFloatProp(instance, propInfo, floatValue);
				break;
			case TTypeKind.tkMethod:
				// The string is a method name. root.CreateMethod turns it into a method for the
				// property's event type, and that method is assigned to the property.
				text = (string)(value as string);
				global::Elrevia.Delphi.TMethod method;
				method = (global::Elrevia.Delphi.TMethod)(root.CreateMethod(text, TPropInfoHelper.TypeData(propInfo)));
				global::Elrevia.Vcl.Units.TypInfo.SetMethodProp(instance, propInfo, method);
				break;
			case TTypeKind.tkVariant:
				variantValue = (object)(value);
				global::Elrevia.Vcl.Units.TypInfo.SetVariantProp(instance, propInfo, variantValue);
				break;
			default:
				handled = (bool)(false);
				break;
			}
			if (handled)
			{
				root.Modified();
			}
			_result_ = (bool)(handled);
			return _result_;
		}
		/// <summary>
		/// Reads the property into value by type kind and returns whether the kind was handled. An
		/// unhandled kind leaves value as it was. Unlike SetPropertyValue it never calls
		/// root.Modified().
		/// </summary>
		internal static bool GetPropertyValue(object instance, TComponentRoot root, global::System.Reflection.MemberInfo propInfo, ref object value)
		{
			bool _result_ = default(bool);
			bool handled;
			object propertyObject;
			TOTAComponent component;
			global::Elrevia.Delphi.TMethod method;
			handled = (bool)(true);
			switch (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)))
			{
			case TTypeKind.tkInteger:
			case TTypeKind.tkChar:
			case TTypeKind.tkEnumeration:
			case TTypeKind.tkSet:
			case TTypeKind.tkWChar:
				value = (object)(global::Elrevia.Vcl.Units.TypInfo.GetOrdProp(instance, propInfo));
				break;
			case TTypeKind.tkClass:
				propertyObject = (object)(global::Elrevia.Vcl.Units.TypInfo.GetObjectProp(instance, propInfo, (global::Elrevia.Delphi.ClassReference)(null)));
				// Only an object that is a MarshalByRefObject but not a Component is wrapped in a
				// TOTAComponent bound to root. A Component-valued property, or a null one, yields
				// null.
				if ((propertyObject != null && propertyObject is global::System.MarshalByRefObject && !(propertyObject is global::System.ComponentModel.Component)))
				{
					component = (TOTAComponent)(new TOTAComponent(propertyObject as global::System.MarshalByRefObject, (TComponentRoot)(root)));
					value = (object)(component);
				}
				else
				{
					value = (object)(null);
				}
				break;
			case TTypeKind.tkString:
			case TTypeKind.tkLString:
			case TTypeKind.tkWString:
				value = (object)(global::Elrevia.Vcl.Units.TypInfo.GetStrProp(instance, propInfo));
				break;
			case TTypeKind.tkFloat:
				value = (object)(global::Elrevia.Vcl.Units.TypInfo.GetFloatProp(instance, propInfo));
				break;
			case TTypeKind.tkMethod:
				// Event properties are reported by name, resolved from the method through
				// root.GetMethodName. This is the reverse of CreateMethod in SetPropertyValue.
				method = (global::Elrevia.Delphi.TMethod)(global::Elrevia.Vcl.Units.TypInfo.GetMethodProp(instance, propInfo));
				value = (object)(root.GetMethodName(method));
				break;
			case TTypeKind.tkVariant:
				value = (object)(global::Elrevia.Vcl.Units.TypInfo.GetVariantProp(instance, propInfo));
				break;
			default:
				handled = (bool)(false);
				break;
			}
			_result_ = (bool)(handled);
			return _result_;
		}
		/// <summary>
		/// Called once, at the end of InitializeState. It registers the property editors for
		/// component references, the Name property and TDateTime, a selection editor for
		/// MarshalByRefObject, and the tree node (sprig) factories for persistent objects,
		/// collections, collection items, components and roots.
		/// </summary>
		internal static void RegisterEditors()
		{
			DesignIntf.RegisterPropertyEditor(typeof(global::System.ComponentModel.Component), null, "", TComponentProperty.ComponentPropertyFactory.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(TComponentName), global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.ComponentModel.Component).TypeHandle), "Name", TComponentNameProperty.ComponentNamePropertyFactory.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(global::Elrevia.Delphi.TDateTime), null, "", TDateTimeProperty.DateTimePropertyFactory.Instance);
			DesignIntf.RegisterSelectionEditor(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.MarshalByRefObject).TypeHandle), TEditActionSelectionEditor.EditActionSelectionEditorFactory.Instance);
			TreeIntf.RegisterSprigType(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.MarshalByRefObject).TypeHandle), (TSprig.SprigClass)(TPersistentSprig.PersistentSprigFactory.Instance));
			TreeIntf.RegisterSprigType(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(TCollection).TypeHandle), (TSprig.SprigClass)(TCollectionSprig.CollectionSprigFactory.Instance));
			TreeIntf.RegisterSprigType(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(TCollectionItem).TypeHandle), (TSprig.SprigClass)(TCollectionItemSprig.CollectionItemSprigFactory.Instance));
			TreeIntf.RegisterSprigType(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.ComponentModel.Component).TypeHandle), (TSprig.SprigClass)(TComponentSprig.ComponentSprigFactory.Instance));
			TreeIntf.RegisterRootSprigType(global::Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(global::System.MarshalByRefObject).TypeHandle), TRootSprig.RootSprigFactory.Instance);
		}
		/// <summary>
		/// A null project does nothing. The project is cast straight to IOTAServiceProvider, so a
		/// project that doesn't implement it throws InvalidCastException. If no
		/// ITypeResolutionService is offered, no reference is added.
		/// </summary>
		public static void AddReferencesToProject([global::System.Runtime.InteropServices.In] global::Elrevia.Studio.ToolsAPI.IOTAProject Project, [global::System.Runtime.InteropServices.In] global::System.Reflection.AssemblyName Assembly)
		{
			global::Elrevia.Studio.ToolsAPI.IOTAServiceProvider serviceProvider;
			global::System.ComponentModel.Design.ITypeResolutionService resolutionService;
			if ((object)(Project) != null)
			{
				serviceProvider = (global::Elrevia.Studio.ToolsAPI.IOTAServiceProvider)(Project);
				resolutionService = (global::System.ComponentModel.Design.ITypeResolutionService)(serviceProvider.GetService(typeof(global::System.ComponentModel.Design.ITypeResolutionService)) as global::System.ComponentModel.Design.ITypeResolutionService);
				if ((resolutionService != null))
				{
					resolutionService.ReferenceAssembly((global::System.Reflection.AssemblyName)(Assembly));
				}
			}
		}
		/// <summary>
		/// Queued by the static constructor. It unregisters the file system, clears
		/// DesignEditors.GetTopLevelComponentFunc, detaches RemoveComponentGroup from group-change
		/// notices, frees the four events and then frees ComponentGroups.
		/// </summary>
		public static void Finalization()
		{
			StFilSys.Unregister();
			DesignEditors.GetTopLevelComponentFunc = null;
			DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(RemoveComponentGroup));
			object rootActivated;
			rootActivated = (object)(EvRootActivatedEvent);
			// FreeAndNil needs an object variable, so each event goes through a local. Assigning
			// that local back stores null, because 'as' on null gives null.
			global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref rootActivated);
			EvRootActivatedEvent = (TEvRootActivatedEvent)(rootActivated as TEvRootActivatedEvent);
			object activeRootModified;
			activeRootModified = (object)(EvActiveRootModifiedEvent);
			global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref activeRootModified);
			EvActiveRootModifiedEvent = (TEvent)(activeRootModified as TEvent);
			object componentRenamed;
			componentRenamed = (object)(EvComponentRenamedEvent);
			global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref componentRenamed);
			EvComponentRenamedEvent = (TEvComponentRenamedEvent)(componentRenamed as TEvComponentRenamedEvent);
			object designerDeactivated;
			designerDeactivated = (object)(EvDesignerDeactivated);
			global::Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref designerDeactivated);
			EvDesignerDeactivated = (TEvent)(designerDeactivated as TEvent);
			ComponentGroups.Free();
		}
		#region Initialization
		/// <summary>
		/// Order matters here. Each table is created before the callback that fills it is
		/// installed: NoIconClasses before RegisterNoIconProc, and ComponentGroups before
		/// RegisterCustomModuleProc. Registrations arriving through those hooks therefore always
		/// find a table.
		/// </summary>
		public static void InitializeState()
		{
			NoIconClasses = (global::System.Collections.Hashtable)(new global::System.Collections.Hashtable((global::System.Collections.IHashCodeProvider)global::System.Collections.CaseInsensitiveHashCodeProvider.Default, (global::System.Collections.IComparer)global::System.Collections.CaseInsensitiveComparer.Default));
			// Only the marker's being non-null matters. IsNoIconComponent tests lookups against
			// null and never compares them with the marker.
			NoIconMarker = (object)(new object());
			DesignNotifications = (IInterfaceList)(new TInterfaceList());
			global::Elrevia.Vcl.Units.Classes.RegisterNoIconProc = new global::Elrevia.Vcl.NoIconProcHandler(RegisterNoIconClasses);
			ComponentGroups = (TList)(new TList());
			DesignIntf.RegisterCustomModuleProc = new TRegisterCustomModuleProc(RegisterComponentGroup);
			DesignEditors.NotifyGroupChange(new TGroupChangeProc(RemoveComponentGroup));
			DesignIntf.RegisterDesignNotificationProc = new TRegisterDesignNotification(AddDesignNotification);
			DesignIntf.UnregisterDesignNotificationProc = new TRegisterDesignNotification(RemoveDesignNotification);
			EvRootActivatedEvent = (TEvRootActivatedEvent)(new TEvRootActivatedEvent());
			EvActiveRootModifiedEvent = (TEvent)(new TEvent());
			EvComponentRenamedEvent = (TEvComponentRenamedEvent)(new TEvComponentRenamedEvent());
			EvDesignerDeactivated = (TEvent)(new TEvent());
			RegisterEditors();
		}
		#endregion
	}
}
