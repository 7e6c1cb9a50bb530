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
					case SciProperty.IsNew:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsNew);
					case SciProperty.IsPublic:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessPublic;
					case SciProperty.IsFamily:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessProtected;
					case SciProperty.IsAssembly:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessProject;
					case SciProperty.IsPrivate:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessPrivate;
					case SciProperty.IsFamilyOrAssembly:
						return m_compoundMember.AsObject.Access == EnvDTE.vsCMAccess.vsCMAccessProjectOrProtected;
					case SciProperty.IsShared:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsShared);
					case SciProperty.IsVirtual:
						// A member reported as abstract never reads as virtual, even if the
						// builder also finds the virtual flag.
						return !this[SciProperty.IsAbstract] &&
						       LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
						       	.HasProperty(m_compoundMember.AsObject, SciProperty.IsVirtual);
					case SciProperty.IsSealed:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsSealed);
					case SciProperty.IsOverride:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsOverride);
					case SciProperty.IsAbstract:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsAbstract);
					case SciProperty.IsExtern:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsExtern);
					case SciProperty.IsOverloads:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsOverloads);
					case SciProperty.IsShadows:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsShadows);
					case SciProperty.IsDefault:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsDefault);
					case SciProperty.IsUnsafe:
						return LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
							.HasProperty(m_compoundMember.AsObject, SciProperty.IsUnsafe);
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
						case SciProperty.IsNew:
							if (this[SciProperty.IsNew])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetProperty(m_compoundMember.AsObject, SciProperty.IsNew);
							break;
						case SciProperty.IsPublic:
						case SciProperty.IsPrivate:
						case SciProperty.IsFamily:
						case SciProperty.IsAssembly:
						case SciProperty.IsFamilyOrAssembly:
						// Clearing an access flag is expressed as setting IsDefaultAccess, which
						// is why that value is accepted here but refused when cleared.
						case SciProperty.IsDefaultAccess:
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetAccessModifier(m_compoundMember.AsObject, property);
							break;
						case SciProperty.IsShared:
						case SciProperty.IsSealed:
						case SciProperty.IsVirtual:
						case SciProperty.IsOverride:
						case SciProperty.IsOverloads:
						case SciProperty.IsExtern:
						case SciProperty.IsShadows:
						case SciProperty.IsDefault:
							if (this[property])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetProperty(m_compoundMember.AsObject, property);
							break;
						case SciProperty.IsAbstract:
							if (this[property])
								break;
							// The containing file is read before the edit, because afterwards the
							// member may be marked deleted.
							ClsFile containingSourceFile = ((ClsObject) m_compoundMember).AsObject().ContainingFile as ClsFile;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetProperty(m_compoundMember.AsObject, property);
							// For a C# member of kind Special, making it abstract leaves the
							// current model object marked deleted and its file dirty, so it is
							// rebuilt from the edited text.
							if (m_compoundMember.Kind == SciElementKind.Special &&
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
						case SciProperty.IsConst:
						case SciProperty.IsReadOnly:
						case SciProperty.IsVolatile:
						case SciProperty.IsWithEvents:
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
						case SciProperty.IsPublic:
						case SciProperty.IsPrivate:
						case SciProperty.IsFamily:
						case SciProperty.IsAssembly:
						case SciProperty.IsFamilyOrAssembly:
							if (!this[property])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.SetAccessModifier(m_compoundMember.AsObject, SciProperty.IsDefaultAccess);
							break;
						case SciProperty.IsShared:
						case SciProperty.IsSealed:
						case SciProperty.IsAbstract:
						case SciProperty.IsVirtual:
						case SciProperty.IsOverride:
						case SciProperty.IsNew:
						case SciProperty.IsOverloads:
						case SciProperty.IsExtern:
						case SciProperty.IsShadows:
						case SciProperty.IsDefault:
							if (!this[property])
								break;
							LanguageFactory.CreateMemberBuilder(((ClsObject) m_compoundMember).AsObject().Language)
								.ClearProperty(m_compoundMember.AsObject, property,
								               ((SciElement) ((SciMember) m_compoundMember.GetElementSite()).ContainingClass).Kind ==
								               SciElementKind.Interface);
							break;
						case SciProperty.IsDefaultAccess:
						case SciProperty.IsConst:
						case SciProperty.IsReadOnly:
						case SciProperty.IsVolatile:
						case SciProperty.IsWithEvents:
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
			if (!value && property == SciProperty.IsDefaultAccess)
				return false;
			if (value && !SciPropertyRules.IsCompatible(property, this))
				return false;
			if (m_compoundMember != null && m_compoundMember.ParentSciObject != null &&
			    property == SciProperty.IsAbstract)
			{
				if (value)
				{
					// An abstract member is only allowed inside a class that is itself abstract
					// and is not an interface.
					if (!((SciClass) m_compoundMember.ParentSciObject).SciProperties[SciProperty.IsAbstract])
						return false;
					if (((SciClass) m_compoundMember.ParentSciObject).Kind == SciElementKind.Interface)
						return false;
				}
			}
			if (m_compoundMember.Kind == SciElementKind.Special)
			{
				if (SciProperty.IsAbstract == property || SciProperty.IsExtern == property)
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
			if (value && property == SciProperty.IsDefault)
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
			if (property == SciProperty.IsSealed)
			{
				// Sealed may only be set on an override, and override cannot be cleared while
				// sealed is set, so the two stay consistent.
				if (value && !((SciProperties) this)[SciProperty.IsOverride])
					return false;
			}
			if (property == SciProperty.IsOverride && !value && ((SciProperties) this)[SciProperty.IsSealed])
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
				case SciProperty.IsOverloads:
				case SciProperty.IsShadows:
				case SciProperty.IsDefault:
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
				case SciProperty.IsOverloads:
				case SciProperty.IsShadows:
				case SciProperty.IsDefault:
					return ((ClsObject) m_compoundMember).AsObject().Language.Equals("vbnet");
				default:
					return false;
			}
		}
	}
}
