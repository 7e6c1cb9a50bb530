using System;

namespace Elrevia.SCI.VS
{
	/// <summary>
	/// Exposes the modifier flags of a property-like compound member as a boolean indexer over
	/// SciProperty, backed by the language-specific member builder for the member's language.
	/// </summary>
	public class ClsPropertyProperties : SciProperties
	{
		private ClsCompoundMember m_compoundMember;

		public ClsPropertyProperties(ClsCompoundMember c)
		{
			m_compoundMember = c;
		}

		public bool this[SciProperty property]
		{
			get
			{
				// Properties this class cannot read report false rather than throwing, so callers
				// can probe any SciProperty.
				if (!((SciProperties) this).Readable(property))
					return false;
				switch (property)
				{
					case SciProperty.New:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.New);
					case SciProperty.Public:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessPublic;
					case SciProperty.Protected:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessProtected;
					case SciProperty.Internal:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessProject;
					case SciProperty.Private:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessPrivate;
					case SciProperty.Protected_Internal:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
					case SciProperty.Shared:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Shared);
					case SciProperty.Virtual:
						// A member reported as abstract never reads as virtual, even if the
						// builder also finds the virtual flag.
						return !this[SciProperty.Abstract] &&
						       LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
						       	.HasProperty(m_compoundMember.AsObject, SciProperty.Virtual);
					case SciProperty.Sealed:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Sealed);
					case SciProperty.Override:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Override);
					case SciProperty.Abstract:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Abstract);
					case SciProperty.Extern:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Extern);
					case SciProperty.Overloads:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Overloads);
#if SCI_OTHER_VERSION_NAMES
					// that version's Shadows: the same value as New in 076
					case SciProperty.IsShadows:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject(), SciProperty.IsShadows);
#endif
					case SciProperty.Property_Default:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Property_Default);
					case SciProperty.Unsafe:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.Unsafe);
					default:
						return false;
				}
			}
			set
			{
				// Setting a flag to the value it already has is a no-op, so no source edit or
				// change notification happens.
				if (this[property] == value)
					return;
				// Rejected combinations are dropped silently; callers that need to know should
				// call CanSet first.
				if (!((SciProperties) this).CanSet(property, value))
					return;
				// The locator is captured before the edit so the member can be found again after
				// the text changes under it.
				ClsElement.ElementLocator cacheHelper = new ClsElement.ElementLocator(m_compoundMember);
				if (value)
				{
					switch (property)
					{
						case SciProperty.New:
							if (this[SciProperty.New])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetProperty(m_compoundMember.AsObject, SciProperty.New);
							break;
						case SciProperty.Public:
						case SciProperty.Private:
						case SciProperty.Protected:
						case SciProperty.Internal:
						case SciProperty.Protected_Internal:
						// Clearing an access flag is expressed as setting IsDefaultAccess, which
						// is why that value is accepted here but refused when cleared.
						case SciProperty.ImplisitVisibility:
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetAccessModifier(m_compoundMember.AsObject, property);
							break;
						case SciProperty.Shared:
						case SciProperty.Sealed:
						case SciProperty.Virtual:
						case SciProperty.Override:
						case SciProperty.Overloads:
						case SciProperty.Extern:
#if SCI_OTHER_VERSION_NAMES
						// that version's Shadows: the same value as New in 076
						case SciProperty.IsShadows:
#endif
						case SciProperty.Property_Default:
							if (this[property])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetProperty(m_compoundMember.AsObject, property);
							break;
						case SciProperty.Abstract:
							if (this[property])
								break;
							// The containing file is read before the edit, because afterwards the
							// member may be marked deleted.
							ClsFile containingSourceFile = ((ClsObject) m_compoundMember).AsObject().ContainingFile as ClsFile;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetProperty(m_compoundMember.AsObject, property);
							// For a C# member of kind Special, making it abstract leaves the
							// current model object marked deleted and its file dirty, so it is
							// rebuilt from the edited text. (That version's Special is the indexer,
							// a MethodMember, whose kind in C# is Method.)
							if (m_compoundMember.Kind == SciElementKind.Method &&
							    "csharp".Equals(((ClsObject) m_compoundMember).AsObject().Language))
							{
								m_compoundMember.MarkDeleted();
								if (containingSourceFile != null)
								{
									containingSourceFile.MarkDirty();
									break;
								}
								break;
							}
							else
								break;
						case SciProperty.Const:
						case SciProperty.ReadOnly:
						case SciProperty.Volatile:
						case SciProperty.WithEvents:
							// These flags do not apply to this member kind; returning skips the
							// change notification below.
							return;
						default:
							return;
					}
				}
				else
				{
					switch (property)
					{
						case SciProperty.Public:
						case SciProperty.Private:
						case SciProperty.Protected:
						case SciProperty.Internal:
						case SciProperty.Protected_Internal:
							if (!this[property])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetAccessModifier(m_compoundMember.AsObject, SciProperty.ImplisitVisibility);
							break;
						case SciProperty.Shared:
						case SciProperty.Sealed:
						case SciProperty.Abstract:
						case SciProperty.Virtual:
						case SciProperty.Override:
						case SciProperty.New:
						case SciProperty.Overloads:
						case SciProperty.Extern:
#if SCI_OTHER_VERSION_NAMES
						// that version's Shadows: the same value as New in 076
						case SciProperty.IsShadows:
#endif
						case SciProperty.Property_Default:
							if (!this[property])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.ClearProperty(m_compoundMember.AsObject, property,
								               ((SciElement) ((SciMember) m_compoundMember.GetElementSite()).ContainingClass).Kind ==
								               SciElementKind.Interface);
							break;
						case SciProperty.ImplisitVisibility:
						case SciProperty.Const:
						case SciProperty.ReadOnly:
						case SciProperty.Volatile:
						case SciProperty.WithEvents:
							return;
						default:
							return;
					}
				}
				// For VB.NET the member's position is corrected and the file's elements are
				// reloaded before the change is reported.
				if (((ClsObject) m_compoundMember).AsObject().Language.Equals("vbnet"))
				{
					cacheHelper.doSetLastCodeElement();
					ClsFile parentSciObject = (ClsFile) ((ClsObject) m_compoundMember).AsObject().ContainingFile;
					parentSciObject.ReloadElements(false);
				}
				((ClsObject) m_compoundMember).GetElementSite().FixElementChange(m_compoundMember);
			}
		}

		/// <summary>
		/// Checks, in order, writability, the rule that default access cannot be cleared, general
		/// compatibility and then member-specific rules; the first failure wins.
		/// </summary>
		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			if (!Writable(property))
				return false;
			if (!value && property == SciProperty.ImplisitVisibility)
				return false;
			if (value && !SciPropertyRules.IsCompatible(property, this))
				return false;
			if (m_compoundMember != null && m_compoundMember.ParentSciObject != null &&
			    property == SciProperty.Abstract)
			{
				if (value)
				{
					// An abstract member is only allowed inside a class that is itself abstract
					// and is not an interface.
					if (!((SciClass) m_compoundMember.ParentSciObject).SciProperties[SciProperty.Abstract])
						return false;
					if (((SciClass) m_compoundMember.ParentSciObject).Kind == SciElementKind.Interface)
						return false;
				}
			}
			if (m_compoundMember.Kind == SciElementKind.Method)
			{
				if (SciProperty.Abstract == property || SciProperty.Extern == property)
				{
					if (value && m_compoundMember != null)
					{
						var accessors = ((SciCompoundMember) m_compoundMember).Accessors;
						// A Special member that already has any accessor cannot become abstract or
						// extern.
						if (accessors.GetEnumerator().MoveNext())
							return false;
					}
				}
			}
			if (value && property == SciProperty.Property_Default)
			{
				if (m_compoundMember is SciFunction)
				{
					// IsDefault needs a function with at least one parameter; any other member
					// kind is refused.
					if (!((SciFunction) m_compoundMember).ParameterList.Parameters.GetEnumerator().MoveNext())
						return false;
				}
				else
					return false;
			}
			if (property == SciProperty.Sealed)
			{
				// Sealed may only be set on an override, and override cannot be cleared while
				// sealed is set, so the two stay consistent.
				if (value && !((SciProperties) this)[SciProperty.Override])
					return false;
			}
			if (property == SciProperty.Override && !value && ((SciProperties) this)[SciProperty.Sealed])
				return false;
			return true;
		}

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
				case SciProperty.Overloads:
#if SCI_OTHER_VERSION_NAMES
				// that version's Shadows: the same value as New in 076
				case SciProperty.IsShadows:
#endif
				case SciProperty.Property_Default:
					// Overloads, Shadows and Default exist only for VB.NET members.
					if (((ClsObject) m_compoundMember).AsObject().Language.Equals("vbnet"))
						return true;
					return false;
				default:
					return false;
			}
		}

		public virtual bool Writable(SciProperty property)
		{
			// Members not defined in the project's own source, such as ones from referenced
			// assemblies, are never writable.
			if (m_compoundMember.AsObject.InfoLocation != EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject)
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
				case SciProperty.Overloads:
#if SCI_OTHER_VERSION_NAMES
				// that version's Shadows: the same value as New in 076
				case SciProperty.IsShadows:
#endif
				case SciProperty.Property_Default:
					return ((ClsObject) m_compoundMember).AsObject().Language.Equals("vbnet");
				default:
					return false;
			}
		}
	}
}
