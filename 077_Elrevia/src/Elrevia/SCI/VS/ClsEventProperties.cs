using System;

namespace Elrevia.SCI.VS
{
	/// <summary>
	/// Exposes the modifier flags of an event, read and written through the code element returned
	/// by GetPreviousQualifiedName on the wrapped field.
	/// </summary>
	public class ClsEventProperties : SciProperties
	{
		private ClsField m_field;

		public ClsEventProperties(ClsField c)
		{
			m_field = c;
		}

		public bool this[SciProperty property]
		{
			get
			{
				switch (property)
				{
					case SciProperty.IsNew:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsNew);
					case SciProperty.IsPublic:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessPublic;
					case SciProperty.IsFamily:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessProtected;
					case SciProperty.IsAssembly:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessProject;
					case SciProperty.IsPrivate:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessPrivate;
					case SciProperty.IsFamilyOrAssembly:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
					case SciProperty.IsShared:
						// Shared is read and written directly on the code element, while most
						// other flags go through the language's name formatter.
						return m_field.GetPreviousQualifiedName().IsShared;
					case SciProperty.IsVirtual:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsVirtual);
					case SciProperty.IsSealed:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsSealed);
					case SciProperty.IsOverride:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsOverride);
					case SciProperty.IsAbstract:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsAbstract);
					case SciProperty.IsExtern:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsExtern);
					case SciProperty.IsUnsafe:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsUnsafe);
					default:
						return false;
				}
			}
			set
			{
				// This setter never calls CanSet itself, so callers must check CanSet before
				// assigning.
				if (this[property] == value)
					return;
				// The locator is captured before the edit so VB.NET positions can be repaired
				// afterwards.
				ClsElement.ElementLocator cacheHelper = new ClsElement.ElementLocator(m_field);
				if (value)
				{
					switch (property)
					{
						case SciProperty.IsNew:
							if (this[SciProperty.IsNew])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsNew);
							break;
						case SciProperty.IsPublic:
							// Access modifiers are assigned directly on the code element,
							// replacing any previous access level.
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessPublic;
							break;
						case SciProperty.IsFamily:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessProtected;
							break;
						case SciProperty.IsAssembly:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessProject;
							break;
						case SciProperty.IsPrivate:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessPrivate;
							break;
						case SciProperty.IsFamilyOrAssembly:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
							break;
						case SciProperty.IsDefaultAccess:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessDefault;
							break;
						case SciProperty.IsShared:
							m_field.GetPreviousQualifiedName().IsShared = true;
							break;
						case SciProperty.IsVirtual:
							if (this[SciProperty.IsVirtual])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsVirtual);
							break;
						case SciProperty.IsSealed:
							if (this[SciProperty.IsSealed])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsSealed);
							break;
						case SciProperty.IsOverride:
							if (this[SciProperty.IsOverride])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsOverride);
							break;
						case SciProperty.IsAbstract:
							if (this[SciProperty.IsAbstract])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsAbstract);
							break;
						case SciProperty.IsExtern:
							if (this[SciProperty.IsExtern])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsExtern);
							break;
						case SciProperty.IsConst:
						case SciProperty.IsReadOnly:
						case SciProperty.IsVolatile:
							// These flags do not apply to events; returning skips the change
							// notification.
							return;
						default:
							return;
					}
				}
				else
				{
					switch (property)
					{
						case SciProperty.IsNew:
							if (!this[SciProperty.IsNew])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsNew);
							break;
						case SciProperty.IsPublic:
						case SciProperty.IsPrivate:
						case SciProperty.IsFamily:
						case SciProperty.IsAssembly:
						case SciProperty.IsFamilyOrAssembly:
							if (!this[property])
								break;
							// Clearing any access flag falls back to the default access level.
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessDefault;
							break;
						case SciProperty.IsShared:
							m_field.GetPreviousQualifiedName().IsShared = false;
							break;
						case SciProperty.IsVirtual:
							if (!this[SciProperty.IsVirtual])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsVirtual);
							break;
						case SciProperty.IsSealed:
							if (!this[SciProperty.IsSealed])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsSealed);
							break;
						case SciProperty.IsOverride:
							if (!this[SciProperty.IsOverride])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsOverride);
							break;
						case SciProperty.IsAbstract:
							if (!this[SciProperty.IsAbstract])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsAbstract);
							break;
						case SciProperty.IsExtern:
							if (!this[SciProperty.IsExtern])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.IsExtern);
							break;
						case SciProperty.IsDefaultAccess:
						case SciProperty.IsConst:
						case SciProperty.IsReadOnly:
						case SciProperty.IsVolatile:
							// Default access cannot be cleared, and the other flags here are not
							// supported for events.
							return;
						default:
							return;
					}
				}
				// Unlike properties, only the position is repaired for VB.NET and the file's
				// elements are not reloaded.
				if (((ClsObject) m_field).AsObject().Language.Equals("vbnet"))
					cacheHelper.doSetLastCodeElement();
				((ClsObject) m_field).GetElementSite().FixElementChange(m_field);
			}
		}

		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			if (!Writable(property))
				return false;
			if (property == SciProperty.IsSealed)
			{
				// Sealed needs override, and override cannot be cleared while sealed is set.
				if (value && !((SciProperties) this)[SciProperty.IsOverride])
					return false;
			}
			if (property == SciProperty.IsOverride && !value && ((SciProperties) this)[SciProperty.IsSealed])
				return false;
			if (m_field != null && m_field.ParentSciObject != null && property == SciProperty.IsAbstract)
			{
				if (value)
				{
					// Abstract is only permitted in an abstract class that is not an interface.
					if (!((SciClass) m_field.ParentSciObject).SciProperties[SciProperty.IsAbstract])
						return false;
					if (((SciClass) m_field.ParentSciObject).Kind == SciElementKind.Interface)
						return false;
				}
			}
			if (!value && property == SciProperty.IsDefaultAccess)
				return false;
			if (value && !SciPropertyRules.IsCompatible(property, this))
				return false;
			return true;
		}

		bool SciProperties.Readable(SciProperty property)
		{
			switch (property)
			{
				case SciProperty.IsPublic:
				case SciProperty.IsPrivate:
				case SciProperty.IsFamily:
				case SciProperty.IsAssembly:
				case SciProperty.IsFamilyOrAssembly:
				case SciProperty.IsShared:
				case SciProperty.IsSealed:
				case SciProperty.IsAbstract:
				case SciProperty.IsVirtual:
				case SciProperty.IsOverride:
				case SciProperty.IsNew:
				case SciProperty.IsUnsafe:
				case SciProperty.IsExtern:
					return true;
				default:
					return false;
			}
		}

		public virtual bool Writable(SciProperty property)
		{
			// Events not defined in project source are read-only.
			if (m_field.GetPreviousQualifiedName().InfoLocation != EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject)
				return false;
			switch (property)
			{
				case SciProperty.IsPublic:
				case SciProperty.IsPrivate:
				case SciProperty.IsFamily:
				case SciProperty.IsAssembly:
				case SciProperty.IsFamilyOrAssembly:
				case SciProperty.IsDefaultAccess:
				case SciProperty.IsShared:
				case SciProperty.IsSealed:
				case SciProperty.IsAbstract:
				case SciProperty.IsVirtual:
				case SciProperty.IsOverride:
				case SciProperty.IsNew:
				case SciProperty.IsExtern:
					return true;
				default:
					return false;
			}
		}
	}
}
