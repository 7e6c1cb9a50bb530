/*
 * Wraps one in-memory MSBuild project from the legacy Microsoft.Build.BuildEngine object model
 * behind IProjectFileUtils, so callers can create, load, edit, read back and save a project file.
 * Three constructors build the Engine and Project: from scratch with a new ProjectGuid, from an
 * XML string, or from disk, where an import that fails to load is removed and the load retried.
 * Writes use Begin/Write/End sequences that park the item, property group, target or task being
 * edited in fields. Edits the object model cannot express are made on an XmlDocument copy and
 * reloaded through SetProjectDocument, which snapshots the project and restores it if the reload
 * fails.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Utilities;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Holds exactly one Engine/Project pair at a time; RestoreDocument and ClearProject replace
	/// the Project object, so nothing outside should keep a reference to a BuildItemGroup or Target
	/// taken from an earlier one.
	/// </summary>
	public class ProjectFileUtilsInterop : IProjectFileUtils
	{
		/// <summary>
		/// Path given to the project as FullFileName; relative Import paths are resolved against
		/// its directory in RemoveImport and DoRemoveImport.
		/// </summary>
		private string fileName;
		/// <summary>
		/// Cache for the personality extension, filled on first read of Personality and not
		/// refreshed after that.
		/// </summary>
		private string personality;
		private string personalityVersion;
		private string projectType;

		private Engine engine;
		private Microsoft.Build.BuildEngine.Project project;

		/// <summary>
		/// The item group that BeginWrite fills with "Reference" items; null until found by
		/// findItemGroups, created by a constructor or created lazily by BeginWrite.
		/// </summary>
		private BuildItemGroup referenceGroup;
		/// <summary>
		/// The item group that receives every non-Reference item written through BeginWrite; same
		/// lifecycle as referenceGroup.
		/// </summary>
		private BuildItemGroup fileGroup;
		/// <summary>
		/// Item opened by BeginWrite, which WriteMetadata needs and EndWrite clears.
		/// </summary>
		private BuildItem currentItem;

		/// <summary>
		/// Group chosen by BeginWriteProperty and used by SetProperty until EndWriteProperty sets
		/// it back to null; a leftover value would be reused by the next BeginWriteProperty if no
		/// group matches.
		/// </summary>
		private BuildPropertyGroup propertyGroup;

		/// <summary>
		/// Target opened by BeginWriteTarget and needed by BeginWriteTask; BeginReadTarget also
		/// moves it through each target it reports.
		/// </summary>
		private Target currentTarget;
		private BuildTask currentTask;

		/// <summary>
		/// Serialized snapshot taken by PreserveDocument and reloaded by RestoreDocument; null when
		/// no snapshot is held.
		/// </summary>
		private ProjectStream PreservedDocument;
		/// <summary>
		/// Dirty flag at the time of the snapshot, so a restore marks the project dirty again only
		/// if it was dirty before.
		/// </summary>
		private bool PreservedDirty;

		/// <summary>
		/// Creates an empty project for a new file and returns through node the custom-data markup
		/// it stores. The personality is used as an element name, so a personality "P1" yields "
		/// &lt;ElreviaProject&gt; &lt;P1&gt; &lt;/P1&gt; &lt;/ElreviaProject&gt;". A null file name
		/// becomes "".
		/// </summary>
		public ProjectFileUtilsInterop(string FileName, string personality, string projectType,
			string personalityVersion, out string node)
		{
			if (FileName == null)
				FileName = "";
			this.fileName = FileName;
			this.engine = new Microsoft.Build.BuildEngine.Engine();
			// Every Engine in this class points its BinPath at the .NET Framework 4.5 directory
			// that ToolLocationHelper finds, so tasks and targets resolve from there.
			this.engine.BinPath = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version45);
			this.project = new Microsoft.Build.BuildEngine.Project(this.engine);
			this.project.FullFileName = this.fileName;

			this.project.SetProjectExtensions("Elrevia.Personality", personality);
			this.project.SetProjectExtensions("Elrevia.ProjectType", projectType);
			this.project.SetProjectExtensions("Elrevia.PersonalityVersion", personalityVersion);
			node = "  <ElreviaProject> <" + personality + "> </" + personality + "> </ElreviaProject>";
			this.project.SetProjectExtensions("ElreviaProject", node);

			// The reference group is added before the file group, so a new project lists
			// references first.
			this.referenceGroup = this.project.AddNewItemGroup();
			this.fileGroup = this.project.AddNewItemGroup();

			((IProjectFileUtils)this).SetGlobalProperty("ProjectGuid", System.Guid.NewGuid().ToString("B"), "", false /* writeEvenIfNull */);
		}
		/// <summary>
		/// Builds a project from XML text held in memory; null or empty contents leave an empty
		/// project. Unlike the file constructor it does not call findItemGroups, so both item
		/// groups stay null until BeginWrite creates new ones.
		/// </summary>
		public ProjectFileUtilsInterop(string filename, string personality,
			string personalityVersion, string contents)
		{
			if (filename == null)
				filename = "";
			this.fileName = filename;
			this.engine = new Microsoft.Build.BuildEngine.Engine();
			this.engine.BinPath = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version45);
			this.project = new Microsoft.Build.BuildEngine.Project(this.engine);
			this.project.FullFileName = this.fileName;
			try
			{
				if (contents != null && contents.Length > 0)
					this.project.LoadXml(contents);

			}
			catch (InvalidProjectFileException ipfex)
			{
				// The MSBuild exception is rewrapped as a plain Exception whose text is formatted
				// from a resource with the error code, message and offending file.
				throw new Exception(string.Format(GlobalResources.GetString("strErrorCodeMsgFile"),
					ipfex.ErrorCode, ipfex.BaseMessage, ipfex.ProjectFile));
			}

			// Extensions are only overwritten when a personality is supplied; otherwise whatever
			// the loaded XML contains is kept and the lazy getters read it.
			if (personality != null)
			{
				this.project.SetProjectExtensions("Elrevia.Personality", personality);
				if (personalityVersion != null)
					this.project.SetProjectExtensions("Elrevia.PersonalityVersion", personalityVersion);
				string node;
				node = "  <ElreviaProject> <" + personality + "> </" + personality + "> </ElreviaProject>";
				this.project.SetProjectExtensions("ElreviaProject", node);
			}
		}
		/// <summary>
		/// Loads an existing project from disk and then locates its reference and file groups.
		/// Unlike the other constructors, a null file name is passed on unchanged.
		/// </summary>
		public ProjectFileUtilsInterop(string filename)
		{
			this.fileName = filename;
			this.engine = new Microsoft.Build.BuildEngine.Engine();
			this.engine.BinPath = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version45);
			this.project = new Microsoft.Build.BuildEngine.Project(this.engine);
			ProjectLoad(this.fileName);
			findItemGroups();
		}
		/// <summary>
		/// Picks the first non-imported, non-empty item group whose first item is a Reference, and
		/// the first whose first item is Compile or EmbeddedResource. Only the first item is
		/// checked, so a group that starts with a Compile item counts as the file group even if it
		/// also holds references.
		/// </summary>
		private void findItemGroups()
		{
			foreach (BuildItemGroup buildItemGroup in this.project.ItemGroups)
			{
				if (!buildItemGroup.IsImported)
				{
					if (buildItemGroup.Count > 0)
					{
						if (this.referenceGroup == null && string.Compare(buildItemGroup[0].Name, "Reference", true) == 0)
							this.referenceGroup = buildItemGroup;
						if (this.fileGroup == null)
						{
							if ((string.Compare(buildItemGroup[0].Name, "Compile", true) == 0) ||
								(string.Compare(buildItemGroup[0].Name, "EmbeddedResource", true) == 0))
								this.fileGroup = buildItemGroup;
						}
					}
				}
			}
		}
		/// <summary>
		/// Loads from a path; if MSBuild rejects the project, the file is opened again as a stream
		/// so HandleBadImport can read and edit the raw XML. The stream is closed in all cases,
		/// including when HandleBadImport throws.
		/// </summary>
		private void ProjectLoad(String projectFilename)
		{
			if (this.project == null)
				return;
			try
			{
				this.project.Load(projectFilename);
			}
			catch (InvalidProjectFileException ipfex)
			{
				FileStream stream = new FileStream(projectFilename, FileMode.Open);
				try
				{
					this.HandleBadImport(ipfex, stream);
				}
				finally
				{
					stream.Close();
				}
			}
		}
		/// <summary>
		/// Stream overload used by HandleBadImport, SetProjectDocument and RestoreDocument; the
		/// StreamReader is not disposed, so the caller's stream stays open.
		/// </summary>
		private void ProjectLoad(Stream stream)
		{
			if (this.project == null)
				return;
			try
			{
				StreamReader streamReader = new StreamReader(stream);
				this.project.Load(streamReader);
			}
			catch (InvalidProjectFileException ipfex)
			{
				this.HandleBadImport(ipfex, stream);
			}
		}
		/// <summary>
		/// Recovers only when the error lies in a file other than the project itself: it removes
		/// the first Import whose resolved path equals that file, whatever its condition, tells the
		/// user, reloads and marks the project dirty so the removal gets saved. The reload can
		/// recurse here, so a second bad import is removed one level deeper; a nested failure that
		/// cannot be handled comes back as InvalidProjectFileException and is rewrapped below.
		/// Every other case rethrows the original exception.
		/// </summary>
		private bool HandleBadImport(InvalidProjectFileException ipfex, Stream stream)
		{
			XmlDocument tmpdoc = new XmlDocument();
			try
			{
				if (ipfex.ProjectFile != null &&
						string.Compare(ipfex.ProjectFile, this.project.FullFileName, true) != 0) // The error is in an imported file, not the project we're trying to load
				{
					// The stream may already have been read by MSBuild, so it is rewound before
					// XmlDocument parses it.
					stream.Seek(0, SeekOrigin.Begin);
					tmpdoc.Load(stream);
					int foundImport = this.DoRemoveImport(tmpdoc, ipfex.ProjectFile, null);

					if (foundImport > -1)
					{
						MessageBox.Show(string.Format(
							GlobalResources.GetString("strRemovedImport"),
							this.project.FullFileName, ipfex.ProjectFile),
							GlobalResources.GetString("strInformation"),
							MessageBoxButtons.OK, MessageBoxIcon.Information);

						MemoryStream tmpStream = new MemoryStream();
						tmpdoc.Save(tmpStream);
						tmpStream.Seek(0, SeekOrigin.Begin);
						this.ProjectLoad(tmpStream);
						this.project.MarkProjectAsDirty();
						return true;
					}
				}
			}
			catch (InvalidProjectFileException tmpipfex)
			{
				throw new Exception(string.Format(GlobalResources.GetString("strErrorCodeMsgFile"),
					tmpipfex.ErrorCode, tmpipfex.BaseMessage, tmpipfex.ProjectFile));
			}
			throw ipfex;
		}
		/// <summary>
		/// Read-only and cached: the extension is read once, and a later ClearProject or
		/// RestoreDocument does not change the returned value.
		/// </summary>
		string IProjectFileUtils.Personality
		{
			get
			{
				if ((this.personality == null) && (this.project != null))
					this.personality = this.project.GetProjectExtensions("Elrevia.Personality");
				return this.personality;
			}
		}
		string IProjectFileUtils.PersonalityVersion
		{
			get
			{
				if ((this.personalityVersion == null) && (this.project != null))
					this.personalityVersion = this.project.GetProjectExtensions("Elrevia.PersonalityVersion");
				return this.personalityVersion;
			}
			// Updates both the cache and the project extension, so the getter and the saved file
			// stay in step.
			set
			{
				this.personalityVersion = value;
				if (this.project != null)
					this.project.SetProjectExtensions("Elrevia.PersonalityVersion", this.personalityVersion);
			}
		}
		string IProjectFileUtils.ProjectType
		{
			get
			{
				if ((this.projectType == null) && (this.project != null))
					this.projectType = this.project.GetProjectExtensions("Elrevia.ProjectType");
				return this.projectType;
			}
			set
			{
				this.projectType = value;
				if (this.project != null)
					this.project.SetProjectExtensions("Elrevia.ProjectType", this.projectType);
			}
		}
		/// <summary>
		/// Always throws; building goes through IMSBuildInterop.
		/// </summary>
		bool IProjectFileUtils.Build(string Targets, string PropertyOverride, int Verbosity)
		{
			throw new Exception("Do not use IProjectFileUtils. Use IMSBuildInterop instead");
		}
		string IProjectFileUtils.ProjectCustomData
		{
			get { return this.project.GetProjectExtensions("ElreviaProject"); }
			set { this.project.SetProjectExtensions("ElreviaProject", value); }
		}
		/// <summary>
		/// Joins the names of all targets, imported ones included, each followed by ";", so targets
		/// Build and Clean give "Build;Clean;" and a project without targets gives "".
		/// </summary>
		string IProjectFileUtils.Targets
		{
			get
			{
				string retval = "";
				foreach (Target target in project.Targets)
				{
					retval += target.Name + ";";
				}
				return retval;
			}
		}
		/// <summary>
		/// Starts a new item: "Reference" (exact case) goes to the reference group and any other
		/// item name to the file group, each created on demand. WriteMetadata may be called until
		/// EndWrite.
		/// </summary>
		void IProjectFileUtils.BeginWrite(string name, string include)
		{
			if (name == "Reference")
			{
				if (this.referenceGroup == null)
					this.referenceGroup = project.AddNewItemGroup();
				this.currentItem = this.referenceGroup.AddNewItem(name, include);
			}
			else
			{
				if (this.fileGroup == null)
					this.fileGroup = project.AddNewItemGroup();
				this.currentItem = this.fileGroup.AddNewItem(name, include);
			}
		}
		void IProjectFileUtils.WriteMetadata(string name, string value)
		{
			this.currentItem.SetMetadata(name, value);
		}
		void IProjectFileUtils.EndWrite()
		{
			this.currentItem = null;
		}
		/// <summary>
		/// Reads raw metadata from the project XML first, because that captures each item's child
		/// elements as written rather than evaluated. Items are keyed by their Include text, and
		/// the first item with a given Include wins, so later items with the same Include are
		/// reported with the first one's metadata. Each non-imported item is then passed to the
		/// reader as NewItem, its Metadata calls, then FinishedItem.
		/// </summary>
		void IProjectFileUtils.ReadItems(IProjectItemReader projectItemReader)
		{
			SortedList<string, SortedList<string, string>> itemsMetadata =
				new SortedList<string, SortedList<string, string>>();

			XmlDocument xmldoc = new XmlDocument();
			xmldoc.LoadXml(project.Xml);
			XmlNode projectElement = null;
			foreach (XmlNode xn in xmldoc.ChildNodes)
			{
				if (string.Compare(xn.Name, "Project", true) == 0)
				{
					projectElement = xn;
					break;
				}
			}
			if (projectElement != null)
			{
				XmlNode childElement;
				foreach (XmlNode xn in projectElement.ChildNodes)
				{
					childElement = xn;
					if (string.Compare(childElement.Name, "ItemGroup", true) == 0)
					{
						foreach (XmlNode xn2 in childElement.ChildNodes)
						{
							XmlNode xnItem = xn2;
							// Comment and text nodes have no attributes, so only elements with an
							// Include attribute are collected.
							if (xnItem.ChildNodes != null &&
									xnItem.Attributes != null &&
									xnItem.Attributes["Include"] != null)
							{
								string includeName = xnItem.Attributes["Include"].Value;
								if (!itemsMetadata.ContainsKey(includeName))
								{
									SortedList<string, string> metadata = new SortedList<string, string>();
									foreach (XmlNode xn3 in xnItem.ChildNodes)
									{
										XmlNode xmlMetadata = xn3;
										// Metadata name is the child element name and the value is
										// its InnerXml; two children with the same name on one
										// item make SortedList.Add throw ArgumentException.
										metadata.Add(xmlMetadata.Name, xmlMetadata.InnerXml);
									}
									itemsMetadata.Add(includeName, metadata);
								}
							}
						}
					}
				}
			}
			xmldoc = null;

			SortedList<string, string> metads;
			foreach (BuildItemGroup itemGroup in this.project.ItemGroups)
			{
				if (!itemGroup.IsImported)
				{
					foreach (BuildItem item in itemGroup)
					{
						projectItemReader.NewItem(item.Name, item.Include);
						if (itemsMetadata.TryGetValue(item.Include, out metads))
						{
							foreach (KeyValuePair<string, string> texts in metads)
							{
								projectItemReader.Metadata(texts.Key, texts.Value);
							}
						}
						projectItemReader.FinishedItem();
					}
				}
			}
			// A COM reader is released here, so callers must not use it after this call; a managed
			// reader, as the host bridge hands in, is left alone. ReadProperties does the same; the
			// other Read* methods below release theirs on all return paths.
			if (System.Runtime.InteropServices.Marshal.IsComObject(projectItemReader)) System.Runtime.InteropServices.Marshal.ReleaseComObject(projectItemReader);
		}
		/// <summary>
		/// Keeps the tracked reference and file groups but empties them, and removes every other
		/// non-imported item group. A tracked group that is no longer in the project is forgotten
		/// so BeginWrite creates a new one. Removal waits until after the loop because ItemGroups
		/// cannot change while it is enumerated.
		/// </summary>
		void IProjectFileUtils.ClearFileList()
		{
			bool foundRef = false;
			bool foundFile = false;
			List<BuildItemGroup> toRemove = new List<BuildItemGroup>();

			foreach (BuildItemGroup buildItemGroup in this.project.ItemGroups)
			{
				if (!buildItemGroup.IsImported)
				{
					if (buildItemGroup == this.referenceGroup)
					{
						foundRef = true;
						this.referenceGroup.Clear();
					}
					else if (buildItemGroup == this.fileGroup)
					{
						foundFile = true;
						this.fileGroup.Clear();
					}
					else
					{
						toRemove.Add(buildItemGroup);
					}
				}
			}
			if (foundRef == false)
				this.referenceGroup = null;
			if (foundFile == false)
				this.fileGroup = null;

			foreach (BuildItemGroup proc in toRemove)
			{
				this.project.RemoveItemGroup(proc);
			}
		}
		void IProjectFileUtils.Save(string FileName)
		{
			this.project.Save(FileName);
		}
		/// <summary>
		/// Makes sure some property group has an empty condition, adding one if none has; imported
		/// groups count as well.
		/// </summary>
		private void EnsureGlobalProperty()
		{
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (buildPropertyGroup.Condition == "")
					return;
			}
			this.project.AddNewPropertyGroup(false);
		}
		/// <summary>
		/// Selects the first non-imported group whose condition matches case-insensitively, or adds
		/// one. The condition is then rewritten with the caller's casing, so "'$(C)'=='debug'" can
		/// turn an existing "'$(C)'=='Debug'" group into the lower-case form.
		/// </summary>
		void IProjectFileUtils.BeginWriteProperty(string condition)
		{
			EnsureGlobalProperty();

			if (condition == null)
				condition = "";

			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (!buildPropertyGroup.IsImported && string.Compare(condition, buildPropertyGroup.Condition, true) == 0)
				{
					this.propertyGroup = buildPropertyGroup;
					break;
				}
			}
			if (this.propertyGroup == null)
				this.propertyGroup = this.project.AddNewPropertyGroup(false);
			this.propertyGroup.Condition = condition;
		}
		/// <summary>
		/// Needs BeginWriteProperty first. A name already in the group, matched case-insensitively,
		/// has only its value replaced and keeps its own condition; the condition argument applies
		/// only to a newly added property. A null value is written as "".
		/// </summary>
		void IProjectFileUtils.SetProperty(string name, string value, string condition)
		{
			if (value == null)
				value = "";

			foreach (BuildProperty buildProperty in this.propertyGroup)
			{
				if (string.Compare(buildProperty.Name, name, true) == 0)
				{
					buildProperty.Value = value;
					return;
				}
			}
			BuildProperty bp = this.propertyGroup.AddNewProperty(name, value);
			if (condition != null && condition.Length > 0)
				bp.Condition = condition;
		}
		void IProjectFileUtils.EndWriteProperty()
		{
			this.propertyGroup = null;
		}
		/// <summary>
		/// Reports only the first group whose condition matches case-insensitively; with localOnly
		/// false imported groups are searched too. A COM reader is released on both return paths.
		/// </summary>
		void IProjectFileUtils.ReadProperties(string condition, IProjectPropertyReader projectPropertyReader, bool localOnly)
		{
			if (condition == null)
				condition = "";

			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (localOnly == false || !buildPropertyGroup.IsImported)
				{
					if (string.Compare(condition, buildPropertyGroup.Condition, true) == 0)
					{
						foreach (BuildProperty buildProperty in buildPropertyGroup)
						{
							projectPropertyReader.PropertyRead(buildProperty.Name, buildProperty.Value, buildProperty.Condition);
						}
						if (System.Runtime.InteropServices.Marshal.IsComObject(projectPropertyReader)) System.Runtime.InteropServices.Marshal.ReleaseComObject(projectPropertyReader);
						return;
					}
				}
			}
			if (System.Runtime.InteropServices.Marshal.IsComObject(projectPropertyReader)) System.Runtime.InteropServices.Marshal.ReleaseComObject(projectPropertyReader);
		}

		/// <summary>
		/// Reports every property with exactly this name, case-sensitive unlike the group
		/// condition, from every matching group, passing the property's own condition.
		/// </summary>
		void IProjectFileUtils.ReadPropertyFromConditionedPropertyGroup(string propertyName, string groupCondition, IProjectPropertyReader projectPropertyReader, bool localOnly)
		{
			if (propertyName != null && propertyName.Length > 0)
			{
				if (groupCondition == null)
					groupCondition = "";	// Non conditioned property group

				foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
				{
					if (false == localOnly || !buildPropertyGroup.IsImported)
					{
						if (string.Compare(groupCondition, buildPropertyGroup.Condition, true) == 0)
						{
							foreach (BuildProperty buildProperty in buildPropertyGroup)
							{
								if (string.Compare(propertyName, buildProperty.Name) == 0)
								{
									projectPropertyReader.PropertyRead(buildProperty.Name, buildProperty.Value, buildProperty.Condition);
								}
							}
						}
					}
				}
			}
			System.Runtime.InteropServices.Marshal.ReleaseComObject(projectPropertyReader);
		}

		/// <summary>
		/// Searches every group whatever its condition and passes the group's condition, not the
		/// property's, so the caller learns which configuration each value belongs to.
		/// </summary>
		void IProjectFileUtils.ReadPropertyFromConditionedPropertyGroups(string propertyName, IProjectPropertyReader projectPropertyReader, bool localOnly)
		{
			if (propertyName != null && propertyName.Length > 0)
			{
				foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
				{
					if (false == localOnly || !buildPropertyGroup.IsImported)
					{
						foreach (BuildProperty buildProperty in buildPropertyGroup)
						{
							if (string.Compare(propertyName, buildProperty.Name) == 0)
							{
								projectPropertyReader.PropertyRead(buildProperty.Name, buildProperty.Value, buildPropertyGroup.Condition);
							}
						}
					}
				}
			}
			System.Runtime.InteropServices.Marshal.ReleaseComObject(projectPropertyReader);
		}

		/// <summary>
		/// Case-insensitive name match across all unconditioned groups; a null or empty name
		/// returns before the reader is released.
		/// </summary>
		void IProjectFileUtils.ReadGlobalProperties(string name, IProjectPropertyReader reader, bool localOnly)
		{
			if (name == null || name.Equals(""))
				return;

			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (buildPropertyGroup.Condition == null || buildPropertyGroup.Condition.Equals(""))
				{
					if (localOnly == false || !buildPropertyGroup.IsImported)
					{
						foreach (BuildProperty buildProperty in buildPropertyGroup)
						{
							if (string.Compare(buildProperty.Name, name, true) == 0)
							{	// we do not gather the conditions here because a non conditioned property group is assumed to have no conditions
								reader.PropertyRead(buildProperty.Name, buildProperty.Value, buildProperty.Condition);
							}
						}
					}
				}
			}
			System.Runtime.InteropServices.Marshal.ReleaseComObject(reader);
		}

		/// <summary>
		/// Joins the conditions of non-imported conditioned groups with ";" in document order,
		/// keeping duplicates: groups for A, B and A give "A;B;A".
		/// </summary>
		string IProjectFileUtils.GetPropertyGroupConditions()
		{
			string conditions = "";
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (buildPropertyGroup.Condition != "" && !buildPropertyGroup.IsImported)
				{
					if (conditions == "")
						conditions = buildPropertyGroup.Condition;
					else
						conditions = conditions + ";" + buildPropertyGroup.Condition;
				}
			}
			return conditions;
		}

		/// <summary>
		/// Unlike ReadProperties, the condition match here uses Equals on the group condition; the
		/// dictionary's default comparer is case-sensitive, so "Foo" and "FOO" are both listed.
		/// </summary>
		string IProjectFileUtils.GetPropertyNames(string groupCondition, bool localOnly)
		{
			string propertiesList = "";
			if (groupCondition == null)
				groupCondition = "";

			Dictionary<string, string> propNames = new Dictionary<string, string>();

			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (!buildPropertyGroup.IsImported || !localOnly)
				{
					if (buildPropertyGroup.Condition.Equals(groupCondition, StringComparison.OrdinalIgnoreCase))
					{
						foreach (BuildProperty buildProperty in buildPropertyGroup)
						{
							propNames[buildProperty.Name] = null;
						}
					}
				}
			}
			//propNames is used to remove duplicate property names
			foreach (KeyValuePair<string, string> propName in propNames)
			{
				if (propertiesList.Length > 0)
					propertiesList += ";";
				propertiesList += propName.Key;
			}
			return propertiesList;
		}

		void IProjectFileUtils.AddImport(string importFilename, string condition)
		{
			project.AddNewImport(importFilename, condition);
		}
		/// <summary>
		/// Parses a fresh copy of the project XML, so edits to it do not touch the project until
		/// SetProjectDocument.
		/// </summary>
		private XmlDocument XmlDocument()
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.LoadXml(this.project.Xml);
			return xmldoc;
		}
		/// <summary>
		/// Replaces the project with an edited XML document. The current state is snapshotted
		/// first; if loading the new XML throws, the snapshot is restored and the exception
		/// rethrown. The snapshot is dropped afterwards either way.
		/// </summary>
		private void SetProjectDocument(XmlDocument xmldoc)
		{
			MemoryStream tmpStream = new MemoryStream();
			xmldoc.Save(tmpStream);
			tmpStream.Seek(0, SeekOrigin.Begin);
			((IProjectFileUtils)this).PreserveDocument();
			try
			{
				this.ProjectLoad(tmpStream);
				this.project.MarkProjectAsDirty();
			}
			catch (Exception e)
			{
				((IProjectFileUtils)this).RestoreDocument();
				throw e;
			}
			finally
			{
				((IProjectFileUtils)this).ClearPreserved();
			}
		}
		/// <summary>
		/// Inserts the new Import before the existing one at index; an index out of range inserts
		/// before the last one, so with three imports index 5 becomes 2. With no Import at all it
		/// is appended through MSBuild instead.
		/// </summary>
		void IProjectFileUtils.AddImportAt(string importFilename, int index, string condition)
		{
			XmlDocument xmldoc = XmlDocument();
			XmlNodeList importNodes = xmldoc.GetElementsByTagName("Import");
			if (condition == null)
				condition = "";

			if (importNodes == null || importNodes.Count == 0)
			{
				project.AddNewImport(importFilename, condition);
				return;
			}

			if (index < 0 || index >= importNodes.Count)
				index = importNodes.Count - 1;
			XmlNode beforeNode = importNodes.Item(index);

			// The namespace is copied from the first Import so the new element lands in the same
			// XML namespace, not in an empty one.
			XmlElement addElement = xmldoc.CreateElement("Import", importNodes[0].NamespaceURI);
			addElement.SetAttribute("Project", importFilename);
			// Condition is always written, even as an empty attribute.
			addElement.SetAttribute("Condition", condition);
			beforeNode.ParentNode.InsertBefore(addElement, beforeNode);
			this.SetProjectDocument(xmldoc);
		}
		/// <summary>
		/// Removes the first Import whose Project attribute, resolved against the project
		/// directory, equals importFilename case-insensitively and, when condition is not null,
		/// whose Condition equals it case-insensitively. Returns the index of the matching Project
		/// attribute among that element's attributes, or -1 when nothing was removed; callers only
		/// test for greater than -1.
		/// </summary>
		private int DoRemoveImport(XmlDocument xmldoc, string importFilename, string condition)
		{
			XmlNodeList importNodes = xmldoc.GetElementsByTagName("Import");
			int importPos = -1;
			if (importNodes != null)
			{
				XmlNode deleteNode = null;
				foreach (XmlNode importNode in importNodes)
				{
					XmlAttributeCollection atts = importNode.Attributes;
					if (atts != null)
					{
						for (int i = 0; i < atts.Count; i++)
						{
							XmlAttribute att = atts.Item(i) as XmlAttribute;
							// Attributes are scanned in document order. A matching Project does not
							// stop the scan, so a Condition attribute written after Project is still
							// checked.
							if (att.LocalName.Equals("Project"))
							{
								string val = att.InnerXml;
								if (!System.IO.Path.IsPathRooted(val))
									val = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.project.FullFileName), val); // In the IDE, we only support relative paths from the project

								if (string.Compare(val, importFilename, true) == 0)
								{
									deleteNode = importNode;
									importPos = i;
								}
							}
							// Checked whether Condition comes before or after Project. A mismatch
							// here rejects this Import and moves on to the next one.
							if (att.LocalName.Equals("Condition"))
							{
								if (condition != null)
								{
									string val = att.InnerXml;
									if (!condition.Equals(val, StringComparison.OrdinalIgnoreCase))
									{
										deleteNode = null;
										importPos = -1;
										break;
									}
								}
							}
						}
					}
					if (deleteNode != null)
						break;
				}
				if (deleteNode != null)
					deleteNode.ParentNode.RemoveChild(deleteNode);
			}
			return importPos;
		}
		/// <summary>
		/// Resolves a relative name against the project directory so it compares with
		/// DoRemoveImport's resolved paths; the project is reloaded only when something was
		/// removed.
		/// </summary>
		int IProjectFileUtils.RemoveImport(string importFilename, string condition)
		{
			XmlDocument xmldoc = XmlDocument();
			if (!System.IO.Path.IsPathRooted(importFilename))
				importFilename = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.project.FullFileName), importFilename); // In the IDE, we only support relative paths from the project

			int importPos = DoRemoveImport(xmldoc, importFilename, condition);
			if (importPos > -1)
				this.SetProjectDocument(xmldoc);

			return importPos;
		}
		/// <summary>
		/// Looks only at imports written in this project, not nested ones, comparing ProjectPath
		/// case-insensitively; a null condition matches any condition, while "" matches only an
		/// empty one.
		/// </summary>
		bool IProjectFileUtils.HasImport(string importFilename, string condition)
		{
			Microsoft.Build.BuildEngine.ImportCollection importCollection = project.Imports;
			bool found = false;
			foreach (Import import in importCollection)
			{
				found |= !import.IsImported
						&& string.Compare(import.ProjectPath, importFilename, true) == 0
						&& (condition == null || (condition.Equals(import.Condition, StringComparison.OrdinalIgnoreCase)));
				if (found)
					return true;
			}
			return false;
		}
		/// <summary>
		/// A missing import is inserted before the first existing Import, or appended when there is
		/// none.
		/// </summary>
		void IProjectFileUtils.EnsureImport(string importFilename, string condition)
		{
			if (false == ((IProjectFileUtils)this).HasImport(importFilename, condition))
				((IProjectFileUtils)this).AddImportAt(importFilename, 0, condition);
		}
		/// <summary>
		/// Returns the first match in any unconditioned group, imported or not; when none exists
		/// both outputs are "".
		/// </summary>
		void IProjectFileUtils.GetGlobalProperty(string name, out string value, out string condition)
		{
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (buildPropertyGroup.Condition == "")
				{
					foreach (BuildProperty buildProperty in buildPropertyGroup)
					{
						if (string.Compare(buildProperty.Name, name, true) == 0)
						{
							value = buildProperty.Value;
							condition = buildProperty.Condition;
							return;
						}
					}
				}
			}
			value = "";
			condition = "";
		}
		/// <summary>
		/// Writes only into the first non-imported unconditioned group. A matching name must also
		/// have an identical condition. A null value removes the property unless writeEvenIfNull,
		/// in which case it is stored as "". With no such group a new one is added, unless value is
		/// null.
		/// </summary>
		void IProjectFileUtils.SetGlobalProperty(string name, string value, string condition, bool writeEvenIfNull)
		{
			if (condition == null)
				condition = "";

			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (!buildPropertyGroup.IsImported && buildPropertyGroup.Condition == "")
				{
					foreach (BuildProperty buildProperty in buildPropertyGroup)
					{
						if (string.Compare(buildProperty.Name, name, true) == 0 && condition.Equals(buildProperty.Condition))
						{
							if (value == null && writeEvenIfNull == false)
								buildPropertyGroup.RemoveProperty(buildProperty);
							else
								buildProperty.Value = (value == null) ? "" : value;
							return;
						}
					}
					if (value == null && writeEvenIfNull == false)
						return;

					BuildProperty bp = buildPropertyGroup.AddNewProperty(name, (value == null) ? "" : value);
					bp.Condition = condition;
					return;
				}
			}
			if (value == null)
				return;

			BuildPropertyGroup newBPG = this.project.AddNewPropertyGroup(false);
			BuildProperty newBP = newBPG.AddNewProperty(name, value);
			newBP.Condition = condition;
		}
		/// <summary>
		/// Null name or value does nothing; MSBuild updates an existing property or adds it after
		/// the last Import.
		/// </summary>
		void IProjectFileUtils.SetPropertyAfterLastImport(string name, string value, string condition)
		{
			if (name == null || value == null)
				return;

			if (condition == null)
				condition = "";
			project.SetProperty(name, value, condition, PropertyPosition.UseExistingOrCreateAfterLastImport);
		}
		bool IProjectFileUtils.IsDirty()
		{
			return this.project.IsDirty;
		}
		/// <summary>
		/// Saves the current XML into a ProjectStream through a StreamWriter and records the dirty
		/// flag; the writer is left open so the snapshot stays readable.
		/// </summary>
		void IProjectFileUtils.PreserveDocument()
		{
			this.PreservedDocument = new ProjectStream();
			StreamWriter writer = new StreamWriter(this.PreservedDocument);
			this.project.Save(writer);
			this.PreservedDirty = this.project.IsDirty;
		}
		/// <summary>
		/// Rebuilds a fresh Engine and Project, keeps the file name, loads the snapshot, restores
		/// the dirty flag and locates the item groups again. The group fields are cleared first
		/// because they belong to the old Project. The snapshot is used once; a second call does
		/// nothing.
		/// </summary>
		void IProjectFileUtils.RestoreDocument()
		{
			if (this.PreservedDocument != null)
			{
				this.referenceGroup = null;
				this.fileGroup = null;
				this.PreservedDocument.Seek(0, SeekOrigin.Begin);
				string tmpName = this.project.FullFileName;
				this.engine = new Microsoft.Build.BuildEngine.Engine();
				this.engine.BinPath = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version45);
				this.project = new Microsoft.Build.BuildEngine.Project(this.engine);
				this.project.FullFileName = tmpName;
				this.ProjectLoad(this.PreservedDocument);
				if (this.PreservedDirty)
					this.project.MarkProjectAsDirty();
				this.PreservedDocument = null;
				findItemGroups();
			}
		}
		void IProjectFileUtils.ClearPreserved()
		{
			this.PreservedDocument = null;
		}
		void IProjectFileUtils.DeletePropertyGroup(string condition)
		{
			if (condition == null)
				condition = "";
			this.project.RemovePropertyGroupsWithMatchingCondition(condition);
		}
		/// <summary>
		/// Compares the condition with ==, so casing must match exactly; only non-imported groups
		/// are emptied.
		/// </summary>
		void IProjectFileUtils.ClearPropertyGroup(string condition)
		{
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (buildPropertyGroup.Condition == condition && !buildPropertyGroup.IsImported)
				{ 	// Possibility of property groups without a condition
					string tmppropCondition = buildPropertyGroup.Condition; 	// save the condition
					buildPropertyGroup.Clear();
					buildPropertyGroup.Condition = tmppropCondition; 			// restore the condition
				}
			}
		}
		/// <summary>
		/// Removes the named property from every non-imported unconditioned group, not just the
		/// first.
		/// </summary>
		void IProjectFileUtils.DeleteGlobalProperties(string name)
		{
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (!buildPropertyGroup.IsImported)
				{
					if (buildPropertyGroup.Condition == null || buildPropertyGroup.Condition == "")
						buildPropertyGroup.RemoveProperty(name);
				}
			}
		}
		/// <summary>
		/// Reads ProjectGuid and, when it is missing or empty, creates one and stores it, so two
		/// reads return the same value. Stored in "B" form, braces around the hyphenated digits; a
		/// malformed stored value makes new Guid throw FormatException.
		/// </summary>
		Guid IProjectFileUtils.ProjectGuid
		{
			get
			{
				string guid;
				string condition;
				((IProjectFileUtils)this).GetGlobalProperty("ProjectGuid", out guid, out condition);
				Guid retval;
				if (guid == "")
				{
					retval = System.Guid.NewGuid();
					((IProjectFileUtils)this).SetGlobalProperty("ProjectGuid", retval.ToString("B"), "", false /* writeEvenIfNull */);
				}
				else
				{
					retval = new Guid(guid);
				}
				return retval;
			}
			set
			{
				((IProjectFileUtils)this).SetGlobalProperty("ProjectGuid", value.ToString("B"), "", false /* writeEvenIfNull */);
			}
		}
		/// <summary>
		/// Acts only on the first group whose condition matches case-insensitively, imported groups
		/// included.
		/// </summary>
		void IProjectFileUtils.RemoveProperty(string condition, string name)
		{
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (string.Compare(condition, buildPropertyGroup.Condition, true) == 0)
				{
					buildPropertyGroup.RemoveProperty(name);
					return;
				}
			}
		}
		bool IProjectFileUtils.GlobalPropertyExists(string name)
		{
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				if (buildPropertyGroup.Condition == "")
				{
					foreach (BuildProperty buildProperty in buildPropertyGroup)
					{
						if (string.Compare(buildProperty.Name, name, true) == 0)
							return true;
					}
				}
			}
			return false;
		}
		string IProjectFileUtils.EvaluateProperty(string name)
		{
			return project.GetEvaluatedProperty(name);
		}
		/// <summary>
		/// Opens a target for BeginWriteTask; call EndWriteTask and EndWriteTarget in that order
		/// when done.
		/// </summary>
		void IProjectFileUtils.BeginWriteTarget(string targetName, string dependsOnTargets)
		{
			this.currentTarget = this.project.Targets.AddNewTarget(targetName);
			this.currentTarget.DependsOnTargets = dependsOnTargets;
		}
		void IProjectFileUtils.EndWriteTarget()
		{
			this.currentTarget = null;
		}
		/// <summary>
		/// Needs an open target from BeginWriteTarget; the task stays current for SetTaskParameter
		/// and SetTaskCondition until EndWriteTask.
		/// </summary>
		void IProjectFileUtils.BeginWriteTask(string taskName)
		{
			this.currentTask = this.currentTarget.AddNewTask(taskName);
		}
		void IProjectFileUtils.EndWriteTask()
		{
			this.currentTask = null;
		}
		void IProjectFileUtils.SetTaskParameter(string name, string value)
		{
			this.currentTask.SetParameterValue(name, value);
		}
		void IProjectFileUtils.SetTaskCondition(string condition)
		{
			this.currentTask.Condition = condition;
		}
		/// <summary>
		/// Does nothing when no target has that name.
		/// </summary>
		void IProjectFileUtils.RemoveTarget(string targetName)
		{
			Target target = this.project.Targets[targetName];
			if (target != null)
				this.project.Targets.RemoveTarget(target);
		}
		void IProjectFileUtils.PrepareToBuild(string Targets)
		{
			throw new Exception("Do not use IProjectFileUtils. Use IMSBuildInterop instead");
		}
		/// <summary>
		/// Detaches host objects that implement IBDSHostObject from every task, clearing their
		/// project path first, then drops all loggers from the engine.
		/// </summary>
		private void PostBuild(string Targets)
		{
			foreach (Target buildTarget in this.project.Targets)
			{
				foreach (BuildTask task in buildTarget)
				{
					if (task.HostObject != null)
					{
						Elrevia.Build.Tasks.Common.IBDSHostObject iQUAVABEXHostObject = task.HostObject as Elrevia.Build.Tasks.Common.IBDSHostObject;
						if (iQUAVABEXHostObject != null)
						{
							iQUAVABEXHostObject.SetProjectFullPath("");
							task.HostObject = null;
						}
					}
				}
			}
			engine.UnregisterAllLoggers(); // clear out all error listeners
		}
		/// <summary>
		/// For each non-imported target the reader gets TargetRead, DependsOnTargets, then TaskRead
		/// followed by one TaskParameter per parameter of each task, and finally TargetFinished.
		/// currentTarget is left on the last target until EndReadTarget.
		/// </summary>
		void IProjectFileUtils.BeginReadTarget(IProjectTargetReader projectTargetReader)
		{
			foreach (Target buildTarget in this.project.Targets)
			{
				if (!buildTarget.IsImported)
				{
					this.currentTarget = buildTarget;
					projectTargetReader.TargetRead(buildTarget.Name, buildTarget.Condition);
					projectTargetReader.DependsOnTargets(currentTarget.DependsOnTargets);
					foreach (BuildTask task in currentTarget)
					{
						projectTargetReader.TaskRead(task.Name, task.Condition);
						string[] names = task.GetParameterNames();
						foreach (string name in names)
						{
							projectTargetReader.TaskParameter(name, task.GetParameterValue(name));
						}
					}
					projectTargetReader.TargetFinished();
				}
			}
		}
		void IProjectFileUtils.EndReadTarget()
		{
			this.currentTarget = null;
		}
		/// <summary>
		/// Starts an empty project on the same engine and path, carrying over only the four
		/// extensions and ProjectGuid, then adds fresh reference and file groups. When no GUID
		/// existed, "" is written, and the ProjectGuid getter later replaces it with a new one.
		/// </summary>
		void IProjectFileUtils.ClearProject()
		{
			string projpersonality = this.project.GetProjectExtensions("Elrevia.Personality");
			string projpersonalityversion = this.project.GetProjectExtensions("Elrevia.PersonalityVersion");
			string projecttype = this.project.GetProjectExtensions("Elrevia.ProjectType");
			string projprojectnode = this.project.GetProjectExtensions("ElreviaProject");

			string guid;
			string condition;
			((IProjectFileUtils)this).GetGlobalProperty("ProjectGuid", out guid, out condition);
			string tmppath = this.project.FullFileName;
			this.project = new Microsoft.Build.BuildEngine.Project(this.engine);
			this.project.FullFileName = tmppath;
			this.project.SetProjectExtensions("Elrevia.Personality", projpersonality);
			this.project.SetProjectExtensions("Elrevia.PersonalityVersion", projpersonalityversion);
			this.project.SetProjectExtensions("Elrevia.ProjectType", projecttype);
			this.project.SetProjectExtensions("ElreviaProject", projprojectnode);
			((IProjectFileUtils)this).SetGlobalProperty("ProjectGuid", guid, "", false);
			this.referenceGroup = this.project.AddNewItemGroup();
			this.fileGroup = this.project.AddNewItemGroup();
		}
		void IProjectFileUtils.RemoveConditionedPropertyGroups(string condition)
		{
			if (condition == null)
				condition = "";
			List<BuildPropertyGroup> toRemove = new List<BuildPropertyGroup>();
			foreach (BuildPropertyGroup buildPropertyGroup in this.project.PropertyGroups)
			{
				// An empty condition selects every conditioned group; any other selects groups
				// whose condition matches case-insensitively.
				bool remove = (condition == "" && buildPropertyGroup.Condition != "") ||
					(condition != "" && string.Compare(buildPropertyGroup.Condition, condition, true) == 0);
				// only non-imported property groups are removed
				if (remove && !buildPropertyGroup.IsImported)
					toRemove.Add(buildPropertyGroup);
			}
			for (int i = 0; i < toRemove.Count; i++)
			{
				this.project.RemovePropertyGroup(toRemove[i]);
			}
		}
		string IProjectFileUtils.Xml()
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.LoadXml(this.project.Xml);
			// Skips the document's first node, for example an XML declaration, and returns the
			// markup of the node after it.
			return xmldoc.FirstChild.NextSibling.OuterXml;
		}
		void IProjectFileUtils.Reload()
		{
			// Re-parses the project's own XML into the same Project object.
			this.project.LoadXml(this.project.Xml);
		}
		/// <summary>
		/// Only changes the path used for saving and for resolving relative imports; nothing is
		/// written to disk.
		/// </summary>
		void IProjectFileUtils.Rename(string newFileName)
		{
			fileName = newFileName;
			project.FullFileName = fileName;
		}

	}
}
