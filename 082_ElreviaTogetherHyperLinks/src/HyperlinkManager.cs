using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.UI.Choosers;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.HyperLinks
{
	/// <summary>
	/// Default implementation of IHyperlinkManager interface
	/// </summary>
	class HyperlinkManager : IHyperlinkManager
	{
		public HyperlinkManager() : base()
		{}

		public IUrlItemEnumeration GetHyperlinks(Element element)
		{
			// Reading links through this public path always validates them, which can also rewrite
			// stale element links (see FindAndUpdateHRef).
			return GetHyperlinks(element, true);
		}

		public void AddHyperlink(Element element, string url)
		{
			// Stores the url on the source first; only element links get a second, reverse link on
			// the target, so web and file links exist on the source alone.
			AddUrlToElement(element,url);
			
			if (IsElementUrl(url))
			{
				Element targetElement = GetElement(url);
				if (targetElement != null)
				{
					// The reverse link is built from the source element's own uin, not taken from
					// url.
					string sourceRelUrl = GetRelUrlTo(element);
					AddUrlToElement(targetElement, sourceRelUrl);
				}
			}
		}

		public void RemoveHyperlink(Element element, string url)
		{
			// Mirrors AddHyperlink: if the target of an element link no longer resolves, only the
			// source side changes.
			RemoveUrlFromElement(element, url);
			
			if (IsElementUrl(url))
			{
				Element targetElement = GetElement(url);
				if (targetElement != null)
				{
					string sourceRelUrl = GetRelUrlTo(element);
					RemoveUrlFromElement(targetElement, sourceRelUrl);
				}
			}
		}

		public bool ValidateHyperlink(string url, Property property)
		{
			// Null is invalid. Element links are valid only when they resolve to an element that
			// is not deleted. Other strings are valid when their lowered, slash-normalized form
			// parses with the file scheme or one of the web schemes, or has no "://" at all; for
			// example "docs\readme.txt" becomes "docs/readme.txt", throws UriFormatException as a
			// relative path, and is then accepted because it has no "://".
			bool validResult = false;

			if (url != null)
			{
				if (IsElementUrl(url))
				{
					// Resolving can also rewrite the stored property when the element's current
					// uin differs from the one in the url.
					Element anchor = FindAndUpdateHRef(url, property);
					validResult = (anchor != null && !anchor.isDeleted());
				}
				else
				{
					try
					{
						url = NormalizeFileUrl( url );

						Uri uri = new Uri(url);
						// A string that parses with some other scheme but contains no "://", such
						// as "abc:def", still passes through IsProtocollessWebUrl.
						if (uri.Scheme == Uri.UriSchemeFile || IsHttpOrHttpsUrl(uri.Scheme) || IsProtocollessWebUrl( url ) )
						{
							validResult = true;
						}
					}
					catch (UriFormatException)
					{
						validResult = IsProtocollessWebUrl( url );
					}
				}
			}

			return validResult;
		}

		/// <summary>
		/// Returns <code>null</code> if element URL is not valid
		/// </summary>
		/// <param name="elementUrl"></param>
		/// <returns></returns>
		public Element GetElement(string elementUrl)
		{
			Element element = null;
			
			if (IsElementUrl(elementUrl))
			{
				string uin = GetUinFromRelUrl(elementUrl);
				if (uin != null)
				{
					element = ModelAccess.getInstance().findElement(uin);
				}
			}

			return element;
		}

		private Element FindAndUpdateHRef(string elementUrl, Property property)
		{
			// Same lookup as GetElement, plus a repair step: when the found element reports a uin
			// different from the url's, the property is rewritten with a fresh link from
			// GetRelUrlTo and the "@url" cache of the element owning the property is cleared. A
			// VetoException from setValue is swallowed, but the cache is still cleared and the
			// element is still returned.
			Element element = null;

			if (IsElementUrl(elementUrl))
			{
				string uin = GetUinFromRelUrl(elementUrl);
				if (uin != null)
				{
					element = ModelAccess.getInstance().findElement(uin);
				}

				if (element != null)
				{
					string elementUin = element.getUniqueName().getUin(); // Could be new after import

					if (elementUin != uin)
					{
						try
						{
							property.setValue(GetRelUrlTo(element));
						}
						catch (VetoException)
						{
						}
						((PropertyCache) property.getElement()).ClearPropertyCache("@url", false);
					}
				}
			}
			return element;
		}

		private string GetRelUrlTo(Element element)
		{
			return GetElementUrlTo(element);
		}

		private bool IsElementUrl(string str)
		{
			// Only a prefix test: "element:" followed by anything counts, and null does not.
			return str != null && str.StartsWith("element:");
		}

		private bool IsFileUrl(string str)
		{
			// After normalizing, a parsed file scheme counts as a file link; any parse failure
			// falls back to IsProtocollessWebUrl, so relative paths such as "docs/a.txt" count as
			// file links too.
			bool anchorUrlResult = false;
			if (str != null)
			{
				try // normalize string and check with System.Uri if scheme is file
				{
					str = NormalizeFileUrl( str );
					Uri uri = new Uri(str);					
					anchorUrlResult = (uri.Scheme == Uri.UriSchemeFile);
				}
				catch (Exception)
				{
					anchorUrlResult = IsProtocollessWebUrl( str );
				}
			}
			return anchorUrlResult;
		}

		private bool IsHttpUrl(string str)
		{
			// A parse failure means not a web link; there is no fallback here, unlike IsFileUrl.
			bool anchorUrlResult = false;
			if (str != null)
			{
				try // normalize string and check with System.Uri if scheme is http
				{
					str = NormalizeFileUrl( str );
					Uri uri = new Uri(str);					
					anchorUrlResult = IsHttpOrHttpsUrl(uri.Scheme);
				}
				catch (Exception)
				{
				}
			}
			return anchorUrlResult;
		}

		internal static bool IsProtocollessWebUrl( string anchorUrl ) 
		{
			return anchorUrl.ToLower().StartsWith( "file://" ) || anchorUrl.IndexOf( "://" ) == -1; 
		}
		
		private string NormalizeFileUrl(string url)
		{
			// Lowercasing changes path and query case too; in this class the result is only used
			// for checks and is never stored.
			return url.ToLower().Replace("\\", "/");
		}

		private bool IsHttpOrHttpsUrl(string urlScheme)
		{
			// Accepts ftp, gopher, news, nntp and mailto as well as http and https, so all of
			// these become HttpUrlItem in CreateUrlItem.
			return (urlScheme == Uri.UriSchemeHttp || 
				urlScheme == Uri.UriSchemeHttps || 
				urlScheme == Uri.UriSchemeFtp || 
				urlScheme == Uri.UriSchemeGopher || 
				urlScheme == Uri.UriSchemeNews || 
				urlScheme == Uri.UriSchemeNntp ||
				urlScheme == Uri.UriSchemeMailto
				);
		}

		public IUrlItem CreateUrlItem(string url)
		{
			// Order matters: the element prefix is tested first, then a parseable web scheme, then
			// file. Because IsFileUrl falls back to IsProtocollessWebUrl, plain text without "://"
			// becomes a FileUrlItem; a string matching none of the tests gives null.
			IUrlItem urlItem = null;
			if (IsElementUrl(url))
			{
				urlItem = new ElementUrlItem(url, this);
			}
			else if (IsHttpUrl(url))
			{
				urlItem = new HttpUrlItem(url, this);
			}
			else if (IsFileUrl(url))
			{
				urlItem = new FileUrlItem(url, this);
			}
			return urlItem;
		}

		public IUrlItem CreateUrlItem(string urlPart, UrlType type)
		{
			string url = null;
			IUrlItem urlItem = null;

			if (urlPart != null)
			{
				string protocol = "(?<proto>\\w+):(//|\\\\\\\\).*";
				Regex regex = new Regex(protocol);
				Match match = regex.Match(urlPart);

				if (match.Success)
				{
					string protocolStr = match.Result("${proto}").ToLower();
					if (Uri.UriSchemeFile == protocolStr || IsHttpOrHttpsUrl(protocolStr))
					{
						url = urlPart;
					}
				}
				else
				{
					switch (type)
					{
						case UrlType.ELEMENT:
							url = "element:" + urlPart;
							break;
						case UrlType.HTTP:
							url = "http://" + urlPart;
							break;
						case UrlType.FILE:
							try
							{
								Uri uri = new Uri(urlPart);
								if (uri.IsFile)
								{
									url = uri.ToString();
								}
							}
							catch (Exception)
							{
								url = urlPart;
							}
							break;
					}
				}
			}

			if (url != null)
			{
				// The built url goes through the same classification as a stored one, so the final
				// item kind follows the text and not necessarily type.
				urlItem = CreateUrlItem(url);
			}

			return urlItem;
		}

		public IUrlItem CreateUrlItem(Element element)
		{
			return CreateUrlItem(GetElementUrlTo(element));
		}
		
		public bool isHyperlinkToOtherProject(Entity anchor, string hyperlinkUrl)
		{
			// Compares the name of the project containing anchor with the project name parsed from
			// the link; non-element urls always give false. A short "element:" link parses to a
			// null project name, so it differs from any non-null anchor project name.
			bool result = false;
			if (IsElementUrl(hyperlinkUrl))
			{
				Entity anchorProject = ModelSearchHelper.FindParentByMetaclass(anchor, "Project");
				string anchorProjecName = ((PropertyMap)anchorProject).getPropertyValue("$name");
				string hyperlinkProject = GetProjectNameFromElementUrl(hyperlinkUrl);
				result = anchorProjecName != hyperlinkProject;
			}
			return result;
		}

		/// <summary>
		/// Returns the path of <paramref name="path"/> relative to <paramref name="rootPath"/>.
		/// </summary>
		internal static string MakeRelativePath(string rootPath, string path)
		{
			string result = path;
			if (rootPath != null)
			{
				// Paths are split on backslashes only, and parts are compared ignoring case.
				// Example: root "C:\p\src" and path "C:\p\doc\a.txt" share 2 parts, so one "..\"
				// is written for "src" and then "doc\a.txt", giving "..\doc\a.txt". With no common
				// first part, path is returned unchanged.
				string[] rootParts = rootPath.Split("\\".ToCharArray());
				string[] pathParts = path.Split("\\".ToCharArray());
				int common = 0;
				while (common < rootParts.Length && common < pathParts.Length && string.Compare(rootParts[common], pathParts[common], true) == 0)
				{
					common++;
				}
				if (common > 0)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < rootParts.Length - common; i++)
					{
						sb.Append("..\\");
					}
					for (int i = common; i < pathParts.Length; i++)
					{
						sb.Append(pathParts[i]);
						if (i != pathParts.Length - 1)
						{
							sb.Append("\\");
						}
					}
					result = sb.ToString();
				}
			}
			return result;
		}

		/// <summary>
		/// Resolves <paramref name="relativePath"/> against <paramref name="rootPath"/>.
		/// </summary>
		internal static string MakeAbsolutePath(string rootPath, string relativePath)
		{
			string result = relativePath;
			// Null or blank input, rooted input, or a null root returns relativePath unchanged.
			// Example: root "C:\p\src" and "..\doc\a.txt" have one leading "..", so 2 root parts
			// are kept ("C:\p\") and "doc\a.txt" is appended, giving "C:\p\doc\a.txt". Only
			// leading ".." parts are counted; later ones are copied as text.
			if (rootPath != null && relativePath != null && relativePath.Trim().Length > 0 && !Path.IsPathRooted(relativePath))
			{
				string[] rootParts = rootPath.Split("\\".ToCharArray());
				string[] relativeParts = relativePath.Split("\\".ToCharArray());
				int levelsUp = 0;
				while (levelsUp < relativeParts.Length && string.Compare("..", relativeParts[levelsUp], true) == 0)
				{
					levelsUp++;
				}
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < rootParts.Length - levelsUp; i++)
				{
					sb.Append(rootParts[i]);
					sb.Append("\\");
				}
				for (int i = levelsUp; i < relativeParts.Length; i++)
				{
					sb.Append(relativeParts[i]);
					if (i != relativeParts.Length - 1)
					{
						sb.Append("\\");
					}
				}
				result = sb.ToString();
			}
			return result;
		}

		/// <summary>
		/// Returns the folder of the IDE project that holds the entity.
		/// </summary>
		internal static string GetProjectFolder(Entity entity)
		{
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project");
			// The IDE project is looked up by the model project's "$name"; null means the IDE
			// group has no project with that name.
			IIdeProject ideProject = IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(((PropertyMap)project).getPropertyValue("$name"));
			if (ideProject == null)
			{
				return null;
			}
			return ideProject.Folder;
		}

		/// <summary>
		/// The address the link dialog offers first: the folder of the entity's project, else the
		/// web's scheme.
		/// </summary>
		internal static string GetDefaultUrl(Entity entity)
		{
			string folder = GetProjectFolder(entity);
			return folder != null ? new Uri(Path.GetFullPath(folder) + Path.DirectorySeparatorChar).ToString() : Uri.UriSchemeHttp + Uri.SchemeDelimiter;
		}

		/// <summary>
		/// Whether the text is a doc-comment reference ("{@link ...}", "@see ...") rather than an
		/// address.
		/// </summary>
		internal static bool IsJavaDocString(string url)
		{
			// Null counts as plain text, and leading whitespace is ignored.
			string text = url == null ? "" : url.Trim();
			return text.StartsWith("{@link") || text.StartsWith("@see");
		}

		internal static IUrlItem CreateAbsFileUrlItem(string rootPath, string url)
		{
			// Relative paths resolve against rootPath. The result goes through the global manager
			// held by HyperlinkManagerAccess, so that must already be set.
			string path = Path.IsPathRooted(url) ? url : MakeAbsolutePath(rootPath, url);
			return HyperlinkManagerAccess.HyperlinkManager.CreateUrlItem(path, UrlType.FILE);
		}

		internal IUrlItemEnumeration GetHyperlinks(Element element, bool validate)
		{
			// With validate set, invalid values are skipped and element links may be rewritten by
			// FindAndUpdateHRef. A failure on one property is traced and skipped, so the remaining
			// properties are still read. Items are then sorted by type and then by text (see
			// UrlItem.CompareTo).
			ArrayList urlItems = new ArrayList();
			PropertyEnumeration properties = ((PropertyMap)element).properties("@url");
			if (properties != null)
			{
				while (properties.hasMoreElements())
				{
					try
					{
						Property property = properties.next();
						string url = property.getValue();
						if (!validate || ValidateHyperlink(url, property))
						{
							urlItems.Add(CreateUrlItem(url));
						}
					}
					catch (Exception ex)
					{
						DebugMonitor.TraceException(this, ex);
					}
				}
			}
			urlItems.Sort();
			return new UrlEnumerationImpl(urlItems);
		}

		private void AddUrlToElement(Element element, string url)
		{
			// Element links are put into the target's current canonical form before storing. If
			// the raw url is already present and already canonical, only the cache is cleared; if
			// it is present in another form, that old form is removed first so only one copy
			// remains.
			string urlToAdd = url;
			Element targetElement = GetElement(url);
			if (targetElement != null)
			{
				urlToAdd = GetRelUrlTo(targetElement);
			}

			if (HasUrl(element, url))
			{
				if (urlToAdd == url)
				{
					((PropertyCache)element).ClearPropertyCache("@url", true);
				}
				else
				{
					RemoveUrlFromElement(element, url);
				}
			}

			try
			{
				// The property is added only when no equal value exists and the model allows it; a
				// veto leaves the element unchanged.
				if (!HasUrl(element, urlToAdd) && ((PropertyMap)element).canAddProperty("@url", urlToAdd))
				{
					((PropertyMap)element).addProperty("@url", urlToAdd);
					((PropertyCache)element).ClearPropertyCache("@url", true);
				}
			}
			catch (VetoException)
			{
			}
		}

		private void RemoveUrlFromElement(Element element, string url)
		{
			// Clears only the first property whose value equals url exactly (case-sensitive) by
			// setting it to null, then stops, so later duplicates stay. A veto is ignored, but the
			// cache is still cleared.
			PropertyEnumeration properties = ((PropertyMap)element).properties("@url");
			while (properties.hasMoreElements())
			{
				Property property = properties.next();
				if (url.Equals(property.getValue()))
				{
					try
					{
						property.setValue((string) null);
					}
					catch (VetoException)
					{
					}
					((PropertyCache)element).ClearPropertyCache("@url", true);
					return;
				}
			}
		}

		private bool HasUrl(Element element, string url)
		{
			// Compares against the validated item list from GetHyperlinks, so stored values that
			// fail validation never count as present; the comparison is exact and case-sensitive.
			bool found = false;
			IUrlItemEnumeration urls = GetHyperlinks(element);
			while (urls.hasMoreElements())
			{
				string existingUrl = urls.next().Url;
				if (url.Equals(existingUrl))
				{
					found = true;
					break;
				}
			}
			return found;
		}

		private string GetElementUrlTo(Element element)
		{
			StringBuilder sb = new StringBuilder("element://model:project::");
			sb.Append(element.getUniqueName().getDomain());
			sb.Append("/");
			string referencedUin = ((PropertyMap)element).getPropertyValue("$referencedUin");
			// A non-empty "$referencedUin" is used instead of the element's own uin.
			if (referencedUin != null && referencedUin.Length > 0)
			{
				sb.Append(referencedUin);
			}
			else
			{
				sb.Append(element.getUniqueName().getUin());
			}
			return sb.ToString();
		}

		private readonly Regex RelRefPattern = 
			new Regex(
			"^" +					//start of string
			@"(?<proto>\w+)://" +	//protocol
			@"model:project::" +	//must be 'model:project::' for elements
			@"(?<projectname>[-\w\s\.\+\!,;\'\|\$\(\)\=\@\[\]\^_`\~\{\}\\]*)" +	// project name
			"/(?<uin>[^?]+)" +
			@"(\?(?<view>[\w\d\-:]+))?" // optional view part
			,RegexOptions.Compiled | RegexOptions.CultureInvariant
			);
		private string GetProjectNameFromElementUrl(string elementUrl)
		{
			string projectName = null;

			if (elementUrl != null && elementUrl.StartsWith("element://"))
			{
				try
				{
					Match match = RelRefPattern.Match(elementUrl);
					if (match.Success && "element".Equals(match.Result("${proto}")))
					{
						projectName = match.Result("${projectname}");
					}
				}
				catch (Exception)
				{}
			}
			return projectName;
		}

		private string GetUinFromRelUrl(string elementUrl)
		{
			string uin = elementUrl;
			if (elementUrl != null && elementUrl.StartsWith("element://"))
			{
				try
				{
					Match match = RelRefPattern.Match(elementUrl);
					if ("element".Equals(match.Result("${proto}")))
					{
						string project = match.Result("${project}");
						string srcUin = match.Result("${uin}");
						string view = match.Result("${view}");
						if (srcUin != null )
						{
							uin = UinHelper.getUin(UinHelper.getUid(srcUin));
						}
					}
				}
				catch (Exception)
				{}
			}
			return uin;
		}

		/// <summary>
		/// Returns element sequence name defined in element URL.
		/// </summary>
		/// <param name="elementUrl"></param>
		/// <returns></returns>
		private string GetElementSequenceName(string elementUrl)
		{
			Element element = GetElement(elementUrl);
			// For a Reference the name comes from its entity, but the parent chain is still walked
			// from the reference itself.
			Entity entity = (element is Reference) ? 
				((Reference)element).getEntity() : element as Entity;
			StringBuilder sb = new StringBuilder();
			// An unresolved url gives an empty string.
			if (element != null)
			{
				// append element name
				sb.Append(((PropertyMap)entity).getPropertyValue("$name"));
				// concatenate parent names from child to parent
				for (Element parent = element.getParent(); parent != null && !"Model".Equals(parent.getUniqueName().getMetaclass()); parent = parent.getParent())
				{
					// Parents are prepended up to, but not including, the first ancestor whose
					// metaclass is "Model". Example: "Foo" inside package "p" directly under the
					// model gives "p.Foo".
					sb.Insert(0, ((PropertyMap)parent).getPropertyValue("$name") + ".");
				}
			}
			return sb.ToString();
		}


		private void DeleteHyperlinks(Element element)
		{
			// References are skipped; each link on any other element goes through RemoveHyperlink,
			// so element links also lose their reverse link on the target.
			if (element == null)
			{
				return;
			}
			
			if (element is Reference)
			{
				return;
			}

			IUrlItemEnumeration urls = GetHyperlinks(element);
			while (urls.hasMoreElements())
			{
				string url = urls.next().Url;
				RemoveHyperlink(element, url);
			}
		}

		#region class UrlEnumerationImpl
		/// <summary>
		/// Typed wrapper over EnumerationAdapter for the sorted list built in GetHyperlinks.
		/// </summary>
		private class UrlEnumerationImpl : EnumerationAdapter, IUrlItemEnumeration
		{
			public UrlEnumerationImpl(ArrayList arrSource) : base(arrSource)
			{}

			public IUrlItem next()
			{
				return (IUrlItem) nextElement();
			}
		}
		#endregion

		#region abstract class UrlItem
		/// <summary>
		/// Base for list items: holds the url, its kind, the creating manager and the action group.
		/// Display text and image are computed by DoGetText and DoGetImage and cached, while
		/// equality and hash use the url only.
		/// </summary>
		abstract private class UrlItem : IUrlItem, IAdvancedListBoxItem, IComparable
		{
			/// <summary>
			/// Title prefix for the error box in GoTo; the failing url is appended to it.
			/// </summary>
			internal static string CannotOpenUrlTitle = ResourcesAccess.ResManager.CallerResourceProvider().GetString("cannot_open_url");
			
			private string actionGroup;
			private string url;
			private UrlType type;
			private HyperlinkManager manager;
			private Image image;
			private string text; // cache

			#region Manifest and Construction
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="url"></param>
			/// <param name="type"></param>
			/// <param name="manager"></param>
			/// <param name="actionGroup"></param>
			public UrlItem(string url, UrlType type, HyperlinkManager manager, string actionGroup)
			{
				this.url = url;
				this.type = type;
				this.manager = manager;
				this.actionGroup = actionGroup;
			}
			#endregion

			#region Properties
			public string Text
			{
				get
				{
					// A null result from DoGetText is not cached and is recomputed on the next
					// read.
					if (text == null)
					{
						text = DoGetText();
						// cache
					}
					return text;
				}
			}

			public Image Image
			{
				get
				{
					// The base DoGetImage returns null, so for items that keep it this check
					// repeats on every read.
					if (image == null)
					{
						image = DoGetImage();
					}
					return image;
				}
			}

			public string Url
			{
				get
				{
					return url;
				}
			}

			public UrlType Type
			{
				get
				{
					return type;
				}
			}

			public virtual string ActionGroup
			{
				get
				{
					return actionGroup;
				}
			}

			public virtual void GoTo(IActionContext context)
			{
				try
				{
					// Hands the raw url to the shell; any failure is shown in a message box
					// instead of being thrown.
					Process.Start(url);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message, UrlItem.CannotOpenUrlTitle + url);
				}
			}
			#endregion

			#region public overrides
			public override string ToString()
			{
				return Text;
			}

			public override bool Equals(object obj)
			{
				// Case-sensitive url comparison with any IUrlItem; an item with a null url equals
				// nothing, not even itself.
				return obj is IUrlItem && url != null && url.Equals((obj as IUrlItem).Url);
			}

			public override int GetHashCode()
			{
				if (url == null)
				{
					return 0;
				}

				return url.GetHashCode();
			}
			#endregion

			#region Methods
			protected HyperlinkManager HyperlinkManager
			{
				get
				{
					return manager;
				}
			}

			protected virtual Image DoGetImage()
			{
				return null;
			}

			protected virtual string DoGetText()
			{
				return url;
			} 
			#endregion

			#region IComparable implementation
			public int CompareTo(Object obj)
			{
				// sort by type first
				// if same type - sort by text lexicographically
				if (obj is IUrlItem)
				{
					IUrlItem item = (IUrlItem) obj;
					if (item.Type == this.Type)
					{
						return this.Text.CompareTo(item.Text);
					}
					else
					{
						// Types differ here, so this never returns 0; the order follows the
						// UrlType enum values.
						return this.Type >= item.Type ? 1 : -1;
					}
				}
				else
				{
					// A non-IUrlItem argument, including null, throws.
					throw new ArgumentException();
				}
			}
			#endregion
		}
		#endregion

		#region class FileUrlItem
		private class FileUrlItem : UrlItem
		{
			public FileUrlItem(string url, HyperlinkManager manager) : base(url, UrlType.FILE, manager, "$hyperlink.goto.file")
			{}

			public override void GoTo(IActionContext context)
			{
				// Links without a "file:" prefix are taken as relative to the project folder of
				// the context subject's entity. If resolving gives a different url, the new item
				// opens it; otherwise, or when resolving gives null, the raw url is started.
				if (!Url.StartsWith("file:"))
				{
					string rootStr = HyperlinkManager.GetProjectFolder(ModelSearchHelper.GetEntity(context.Subject));
					IUrlItem urlItem = HyperlinkManager.CreateAbsFileUrlItem(rootStr, Url);
					if (urlItem != null && urlItem.Url != Url)
					{
						urlItem.GoTo(context);
					}
					else
					{
						base.GoTo(context);
					}
				}
				else
				{
					base.GoTo(context);
				}
			}

			protected override Image DoGetImage()
			{
				return ResourcesAccess.ResManager.CallerResourceProvider().GetBitmap("tp_hyperlink_to_file");
			}

			protected override string DoGetText()
			{
				string text = base.DoGetText();
				const string PART_TO_CUT = "file:///";
				if (text.StartsWith(PART_TO_CUT))
				{
					text = text.Substring(PART_TO_CUT.Length);
				}
				return text.Replace('/', '\\');
			}
		}
		#endregion

		#region class HttpUrlItem
		private class HttpUrlItem : UrlItem
		{
			/// <summary>
			/// Web items keep the base text (the url) and the base GoTo; only the icon differs.
			/// </summary>
			public HttpUrlItem(string url, HyperlinkManager manager) : base(url, UrlType.HTTP, manager, "$hyperlink.goto.url")
			{}

			protected override Image DoGetImage()
			{
				return ResourcesAccess.ResManager.CallerResourceProvider().GetBitmap("tp_hyperlink_to_web");
			}
		}
		#endregion

		#region class ElementUrlItem
		private class ElementUrlItem : UrlItem
		{
			public ElementUrlItem(string url, HyperlinkManager manager) : 
				base(url, UrlType.ELEMENT, manager, "$hyperlink.goto")
			{}

			public override void GoTo(IActionContext context)
			{
				Element element = HyperlinkManager.GetElement(Url);
				// An unresolved url does nothing. A ReferenceCollection is opened as a diagram
				// with nothing selected; any other element is shown on a diagram after the
				// context's current diagram has its selection cleared.
				if (element != null)
				{
					if (element is ReferenceCollection)
					{
						IDiagram diag = DiagramManagerAccess.Manager.openDiagram(element as ReferenceCollection);
						if (diag != null)
						{
							diag.clearSelection();
						}
					}
					else
					{

						ReferenceCollection refColl = context.Diagram;
						if (refColl != null)
						{
							IDiagram diag = DiagramManagerAccess.Manager.getDiagram(refColl);
							if (diag != null)
							{
								diag.clearSelection();
							}
						}
						DiagramManagerAccess.Manager.showElementOnDiagram(element);
					}
				}
			}

			protected override string DoGetText()
			{
				// Text is the dotted parent path from GetElementSequenceName.
				return HyperlinkManager.GetElementSequenceName(Url);
			}

			protected override Image DoGetImage()
			{
				// The image is looked up for the resolved element, which is null when the url no
				// longer resolves.
				return ResourcesAccess.ResManager.GetImageResource("TransparentSmall",HyperlinkManager.GetElement(Url));
			}
		}
		#endregion
	}
}
