/*
 * Reads and edits the modifier flags of an event member through a boolean indexer over
 * SciProperty. Access and Shared are read and written directly on the code element returned by
 * m_field.GetPreviousQualifiedName(). New, Virtual, Sealed, Override, Abstract, Extern and Unsafe
 * are read through the name formatter for the member's language, and all of them except Unsafe are
 * also set and cleared there. After a real edit the setter reports the change to the element site,
 * first restoring the code element through the locator for VB.NET. CanSet, Readable and Writable
 * describe which flags a caller may touch, but the indexer setter does not consult them.
 */
using System;

namespace Elrevia.SCI.VS
{
	public class ClsEventProperties : SciProperties
	{
		/// <summary>
		/// Every read and write goes through this field's GetPreviousQualifiedName() code element.
		/// </summary>
		private ClsField m_field;

		public ClsEventProperties(ClsField c)
		{
			m_field = c;
		}

		public bool this[SciProperty property]
		{
			get
			{
				// Flags without a case here, including ImplisitVisibility, Const and ReadOnly,
				// always read as false.
				switch (property)
				{
					case SciProperty.New:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.New);
					case SciProperty.Public:
						// Each access flag is true only on an exact match, so a member with
						// default access reads false for all five.
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessPublic;
					case SciProperty.Protected:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessProtected;
					case SciProperty.Internal:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessProject;
					case SciProperty.Private:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessPrivate;
					case SciProperty.Protected_Internal:
						return m_field.GetPreviousQualifiedName().Access == EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
					case SciProperty.Shared:
						return m_field.GetPreviousQualifiedName().IsShared;
					case SciProperty.Virtual:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.Virtual);
					case SciProperty.Sealed:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.Sealed);
					case SciProperty.Override:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.Override);
					case SciProperty.Abstract:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.Abstract);
					case SciProperty.Extern:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.Extern);
					case SciProperty.Unsafe:
						return LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
							.HasProperty(m_field.GetPreviousQualifiedName(), SciProperty.Unsafe);
					default:
						return false;
				}
			}
			set
			{
				// Assigning the current value returns before any edit or report. Because
				// ImplisitVisibility always reads false, setting it to false is always a no-op,
				// while setting it to true always proceeds.
				if (this[property] == value)
					return;
				// Created before any edit so that it captures the member ahead of the text change;
				// it is used only for VB.NET below.
				ClsElement.ElementLocator cacheHelper = new ClsElement.ElementLocator(m_field);
				if (value)
				{
					switch (property)
					{
						case SciProperty.New:
							if (this[SciProperty.New])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.New);
							break;
						case SciProperty.Public:
							// Choosing one access flag replaces the existing access, so setting
							// Public on a private event leaves Private reading false.
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessPublic;
							break;
						case SciProperty.Protected:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessProtected;
							break;
						case SciProperty.Internal:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessProject;
							break;
						case SciProperty.Private:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessPrivate;
							break;
						case SciProperty.Protected_Internal:
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
							break;
						case SciProperty.ImplisitVisibility:
							// Setting ImplisitVisibility assigns the default access, after which
							// all five access flags read false.
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessDefault;
							break;
						case SciProperty.Shared:
							m_field.GetPreviousQualifiedName().IsShared = true;
							break;
						case SciProperty.Virtual:
							if (this[SciProperty.Virtual])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.Virtual);
							break;
						case SciProperty.Sealed:
							if (this[SciProperty.Sealed])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.Sealed);
							break;
						case SciProperty.Override:
							if (this[SciProperty.Override])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.Override);
							break;
						case SciProperty.Abstract:
							if (this[SciProperty.Abstract])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.Abstract);
							break;
						case SciProperty.Extern:
							if (this[SciProperty.Extern])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.SetProperty(m_field.GetPreviousQualifiedName(), SciProperty.Extern);
							break;
						// Const, ReadOnly, Volatile and any unlisted flag such as Unsafe return
						// here, so nothing is edited or reported.
						case SciProperty.Const:
						case SciProperty.ReadOnly:
						case SciProperty.Volatile:
							return;
						default:
							return;
					}
				}
				else
				{
					switch (property)
					{
						case SciProperty.New:
							if (!this[SciProperty.New])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.New);
							break;
						case SciProperty.Public:
						case SciProperty.Private:
						case SciProperty.Protected:
						case SciProperty.Internal:
						case SciProperty.Protected_Internal:
							// Acts only when the flag is the current access, and then falls back
							// to default access; clearing Private on a public event changes
							// nothing.
							if (!this[property])
								break;
							m_field.GetPreviousQualifiedName().Access = EnvDTE.vsCMAccess.vsCMAccessDefault;
							break;
						case SciProperty.Shared:
							m_field.GetPreviousQualifiedName().IsShared = false;
							break;
						case SciProperty.Virtual:
							if (!this[SciProperty.Virtual])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.Virtual);
							break;
						case SciProperty.Sealed:
							if (!this[SciProperty.Sealed])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.Sealed);
							break;
						case SciProperty.Override:
							if (!this[SciProperty.Override])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.Override);
							break;
						case SciProperty.Abstract:
							if (!this[SciProperty.Abstract])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.Abstract);
							break;
						case SciProperty.Extern:
							if (!this[SciProperty.Extern])
								break;
							LanguageFactory.CreateNameFormatter(((ClsObject) m_field).AsObject().Language)
								.ClearProperty(m_field.GetPreviousQualifiedName(), SciProperty.Extern);
							break;
						// These return without an edit or change report, like unlisted flags.
						case SciProperty.ImplisitVisibility:
						case SciProperty.Const:
						case SciProperty.ReadOnly:
						case SciProperty.Volatile:
							return;
						default:
							return;
					}
				}
				// Only VB.NET members have their code element restored through the locator; every
				// language then reports the change for the field.
				if (((ClsObject) m_field).AsObject().Language.Equals("vbnet"))
					cacheHelper.doSetLastCodeElement();
				((ClsObject) m_field).GetElementSite().FixElementChange(m_field);
			}
		}

		/// <summary>
		/// The checks run in order and the first refusal wins: writability, Sealed/Override
		/// consistency, Abstract placement, the ban on clearing ImplisitVisibility, then general
		/// compatibility when setting. Example: CanSet(Sealed, true) on an event that is not
		/// override returns false.
		/// </summary>
		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			if (!Writable(property))
				return false;
			if (property == SciProperty.Sealed)
			{
				if (value && !((SciProperties) this)[SciProperty.Override])
					return false;
			}
			// Override cannot be cleared while Sealed is set, so the two cannot drift apart.
			if (property == SciProperty.Override && !value && ((SciProperties) this)[SciProperty.Sealed])
				return false;
			// Abstract needs a parent class that is itself abstract and is not an interface. With
			// no parent object the check is skipped, and clearing Abstract is not restricted.
			if (m_field != null && m_field.ParentSciObject != null && property == SciProperty.Abstract)
			{
				if (value)
				{
					if (!((SciClass) m_field.ParentSciObject).SciProperties[SciProperty.Abstract])
						return false;
					if (((SciClass) m_field.ParentSciObject).Kind == SciElementKind.Interface)
						return false;
				}
			}
			if (!value && property == SciProperty.ImplisitVisibility)
				return false;
			if (value && !SciPropertyRules.IsCompatible(property, this))
				return false;
			return true;
		}

		/// <summary>
		/// Unsafe is readable but not writable, while ImplisitVisibility is writable but not
		/// readable, since the getter has no case for it.
		/// </summary>
		bool SciProperties.Readable(SciProperty property)
		{
			switch (property)
			{
				case SciProperty.Public:
				case SciProperty.Private:
				case SciProperty.Protected:
				case SciProperty.Internal:
				case SciProperty.Protected_Internal:
				case SciProperty.Shared:
				case SciProperty.Sealed:
				case SciProperty.Abstract:
				case SciProperty.Virtual:
				case SciProperty.Override:
				case SciProperty.New:
				case SciProperty.Unsafe:
				case SciProperty.Extern:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Being virtual, it can be overridden, and CanSet calls it through any override.
		/// </summary>
		public virtual bool Writable(SciProperty property)
		{
			// A member whose InfoLocation is not the project, such as one from a referenced
			// assembly, makes every flag unwritable.
			if (m_field.GetPreviousQualifiedName().InfoLocation != EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject)
				return false;
			switch (property)
			{
				case SciProperty.Public:
				case SciProperty.Private:
				case SciProperty.Protected:
				case SciProperty.Internal:
				case SciProperty.Protected_Internal:
				case SciProperty.ImplisitVisibility:
				case SciProperty.Shared:
				case SciProperty.Sealed:
				case SciProperty.Abstract:
				case SciProperty.Virtual:
				case SciProperty.Override:
				case SciProperty.New:
				case SciProperty.Extern:
					return true;
				default:
					return false;
			}
		}
	}
}
