namespace Elrevia.SCI.VS
{
    using EnvDTE;
    using System;

    /// <summary>
    /// Exposes the modifiers of one method as boolean SciProperty flags, reading them from the code
    /// model and writing them through a language-specific scanner.
    /// </summary>
    public class ClsMethodProperties : SciProperties
    {
        private ClsMethod m;

        internal static SciProperties CreateFallback()
        {
            return new FallbackMethodProperties();
        }

        public ClsMethodProperties(ClsMethod c)
        {
            this.m = c;
        }

        /// <summary>
        /// Reading an unsupported property yields false rather than throwing.
        /// </summary>
        public bool this[SciProperty property]
        {
            get
            {
                switch (property)
                {
                    case SciProperty.Public:
                        return (this.m.GetElementSite().Access == vsCMAccess.vsCMAccessPublic);

                    case SciProperty.Protected:
                        return (this.m.GetElementSite().Access == vsCMAccess.vsCMAccessProtected);

                    case SciProperty.Private:
                        return (this.m.GetElementSite().Access == vsCMAccess.vsCMAccessPrivate);

                    case SciProperty.Internal:
                        return (this.m.GetElementSite().Access == vsCMAccess.vsCMAccessProject);

                    case SciProperty.Protected_Internal:
                        return (this.m.GetElementSite().Access == vsCMAccess.vsCMAccessProjectOrProtected);

                    case SciProperty.Static:
                        return this.m.GetElementSite().IsShared;

                    case SciProperty.Virtual:
                        // Modifiers the code model does not expose directly are detected by the
                        // scanner for the element's language.
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.Virtual);

                    case SciProperty.Abstract:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.Abstract);

                    case SciProperty.Override:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.Override);

                    case SciProperty.Sealed:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.Sealed);

                    case SciProperty.New:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.New);

                    case SciProperty.Overloads:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.Overloads);

                    case SciProperty.Unsafe:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.Unsafe);

#if SCI_OTHER_VERSION_NAMES
                    // that version's Overloads keyword: the same value as Overloads above in 076
                    case SciProperty.PropertyIsOverloadsKeyword:
                        return LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetElementSite(), SciProperty.PropertyIsOverloadsKeyword);

#endif
                    case SciProperty.Operator:
                        // Any exception from reading FunctionKind is treated as "not an operator".
                        try
                        {
                            return (this.m.GetElementSite().FunctionKind == vsCMFunction.vsCMFunctionOperator);
                        }
                        catch
                        {
                            return false;
                        }

                    case SciProperty.Constructor:
                        return (this.m.GetElementSite().FunctionKind == vsCMFunction.vsCMFunctionConstructor);

                    case SciProperty.Destructor:
                        return (this.m.GetElementSite().FunctionKind == vsCMFunction.vsCMFunctionDestructor);

                    case SciProperty.Procedure:
                        // Sub is tested as a bit flag, so a FunctionKind that combines Sub with
                        // other bits still counts.
                        return ((this.m.GetElementSite().FunctionKind & vsCMFunction.vsCMFunctionSub) != 0);
                }
                return false;
            }
            set
            {
                // The setter edits code only when CanSet allows the change and the value actually
                // differs; a rejected or redundant request returns silently without touching the
                // model.
                if (((SciProperties) this).CanSet(property, value) && (this[property] != value))
                {
                    // The locator is taken before any edit so that the element can be found again
                    // once the scanner has rewritten its declaration.
                    ClsElement.ElementLocator o = new ClsElement.ElementLocator((ClsElement) this.m);
                    if (value)
                    {
                        switch (property)
                        {
                            case SciProperty.Public:
                            case SciProperty.Protected:
                            case SciProperty.Private:
                            case SciProperty.Internal:
                            case SciProperty.Protected_Internal:
                            case SciProperty.Shared:
                                LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetAccessModifier(this.m.GetElementSite(), property);
                                break;

                            case SciProperty.Virtual:
                                if (!this[SciProperty.Virtual])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Virtual);
                                }
                                break;

                            case SciProperty.Static:
                                if (!this[SciProperty.Static])
                                {
                                    // For a constructor, PropertyShared is applied first through
                                    // the access-modifier path; CanSet has already required that a
                                    // static constructor have no parameters and be the only one in
                                    // its class.
                                    if (this.m.Kind == SciElementKind.Constructor)
                                    {
                                        this[SciProperty.Shared] = true;
                                    }
                                    // Adding static can rewrite the declaration, so a second
                                    // locator is taken after any constructor access change and
                                    // restored right after the edit.
                                    ClsElement.ElementLocator o2 = new ClsElement.ElementLocator((ClsElement) this.m);
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Static);
                                    o2.Restore();
                                }
                                break;

                            case SciProperty.Abstract:
                                if (!this[SciProperty.Abstract])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Abstract);
                                }
                                break;

                            case SciProperty.Override:
                                if (!this[SciProperty.Override])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Override);
                                }
                                break;

                            case SciProperty.Sealed:
                                if (!this[SciProperty.Sealed])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Sealed);
                                }
                                break;

                            case SciProperty.New:
                                if (!this[SciProperty.New])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.New);
                                }
                                break;

                            case SciProperty.Overloads:
                                if (!this[SciProperty.Overloads])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Overloads);
                                }
                                break;

                            case SciProperty.Unsafe:
                                if (!this[SciProperty.Unsafe])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.Unsafe);
                                }
                                break;

#if SCI_OTHER_VERSION_NAMES
                            // that version's Overloads keyword: the same value as Overloads above in 076
                            case SciProperty.PropertyIsOverloadsKeyword:
                                if (!this[SciProperty.PropertyIsOverloadsKeyword])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetElementSite(), SciProperty.PropertyIsOverloadsKeyword);
                                }
                                break;

#endif
                            default:
                                // Properties not listed here, such as the function-kind flags,
                                // cannot be set; returning here skips the VB.NET reload and
                                // FixElementChange because nothing was edited.
                                return;
                        }
                    }
                    else
                    {
                        switch (property)
                        {
                            case SciProperty.Public:
                            case SciProperty.Protected:
                            case SciProperty.Private:
                            case SciProperty.Internal:
                            case SciProperty.Protected_Internal:
                                if (this[property])
                                {
                                    // Clearing any access flag that is currently set resets the
                                    // access to the code model's default, rather than choosing a
                                    // specific other level.
                                    this.m.GetElementSite().Access = vsCMAccess.vsCMAccessDefault;
                                }
                                break;

                            case SciProperty.Static:
                                if (this[SciProperty.Static])
                                {
                                    // Removing static also rewrites the declaration, so a locator
                                    // brackets the edit in the same way as when static is added.
                                    ClsElement.ElementLocator o3 = new ClsElement.ElementLocator((ClsElement) this.m);
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Static);
                                    o3.Restore();
                                }
                                break;

                            case SciProperty.Virtual:
                                if (this[SciProperty.Virtual])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Virtual);
                                }
                                break;

                            case SciProperty.Abstract:
                                if (this[SciProperty.Abstract])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Abstract);
                                }
                                break;

                            case SciProperty.Override:
                                if (this[SciProperty.Override])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Override);
                                }
                                break;

                            case SciProperty.Sealed:
                                if (this[SciProperty.Sealed])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Sealed);
                                }
                                break;

                            case SciProperty.New:
                                if (this[SciProperty.New])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.New);
                                }
                                break;

                            case SciProperty.Overloads:
                                if (this[SciProperty.Overloads])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Overloads);
                                }
                                break;

                            case SciProperty.Unsafe:
                                if (this[SciProperty.Unsafe])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.Unsafe);
                                }
                                break;

#if SCI_OTHER_VERSION_NAMES
                            // that version's Overloads keyword: the same value as Overloads above in 076
                            case SciProperty.PropertyIsOverloadsKeyword:
                                if (this[SciProperty.PropertyIsOverloadsKeyword])
                                {
                                    LanguageFactory.CreateScanner(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetElementSite(), SciProperty.PropertyIsOverloadsKeyword);
                                }
                                break;

#endif
                            default:
                                return;
                        }
                    }
                    // For VB.NET projects the edited element is found again through the locator
                    // taken before the edit, and its file's elements are reloaded, so the model
                    // refers to the changed code element rather than the one that existed before
                    // the edit.
                    if (((ClsObject) this.m).AsObject().Language.Equals("vbnet"))
                    {
                        o.Relocate();
                        ClsFile o4 = ((SciObject) ((ClsElement) this.m).SavePreviousQualifiedName()).ContainingFile as ClsFile;
                        o4.ReloadElements(false);
                    }
                    ((ClsObject) this.m).GetElementSite().FixElementChange(this.m);
                }
            }
        }

        /// <summary>
        /// Constructors and destructors report no New, inheritance or operator flags; Default is
        /// readable only for constructors, and the Overloads keyword only for VB.NET.
        /// </summary>
        bool SciProperties.Readable(SciProperty property)
        {
            switch (property)
            {
                case SciProperty.New:
                    return ((this.m.Kind != SciElementKind.Constructor) && (this.m.Kind != SciElementKind.Destructor));

                case SciProperty.Public:
                case SciProperty.Protected:
                case SciProperty.Private:
                case SciProperty.Internal:
                case SciProperty.Protected_Internal:
                case SciProperty.Static:
                case SciProperty.Procedure:
                    return true;

                case SciProperty.Virtual:
                case SciProperty.Abstract:
                case SciProperty.Override:
                case SciProperty.Sealed:
                    return ((this.m.Kind != SciElementKind.Constructor) && (this.m.Kind != SciElementKind.Destructor));

                case SciProperty.Unsafe:
                case SciProperty.Overloads:
                    return true;

                case SciProperty.Operator:
                    return ((this.m.Kind != SciElementKind.Constructor) && (this.m.Kind != SciElementKind.Destructor));

                case SciProperty.Property_Default:
                    return (this.m.Kind == SciElementKind.Constructor);

#if SCI_OTHER_VERSION_NAMES
                // that version's Overloads keyword: the same value as Overloads above in 076
                case SciProperty.PropertyIsOverloadsKeyword:
                    return ((ClsObject) this.m).AsObject().Language.Equals("vbnet");
#endif
            }
            return false;
        }

        /// <summary>
        /// The checks run in order and the first failure wins: writability, never clearing
        /// PropertyShared, compatibility with the flags already set, then the member-specific rules
        /// below.
        /// </summary>
        bool SciProperties.CanSet(SciProperty property, bool value)
        {
            if (!this.Writable(property))
            {
                return false;
            }
            if (!value && (property == SciProperty.Shared))
            {
                return false;
            }
            if (value && !SciPropertyRules.IsCompatible(property, this))
            {
                return false;
            }
            // A member may become abstract only when its parent class is abstract and the member
            // is not a structure.
            if (((this.m != null) && (this.m.ParentSciObject != null)) && (property == SciProperty.Abstract))
            {
                if (value)
                {
                    if (!((SciElement) ((SciClass) this.m.ParentSciObject)).SciProperties[SciProperty.Abstract])
                    {
                        return false;
                    }
                    if (this.m.Kind == SciElementKind.Struct)
                    {
                        return false;
                    }
                }
            }
            // Public cannot be set on a member whose containing class is a structure.
            if (property == SciProperty.Public)
            {
                if (((SciElement) ((SciMember) this.m).ContainingClass).Kind == SciElementKind.Struct)
                {
                    return false;
                }
            }
            // A static constructor, or a constructor inside an interface, accepts no
            // access-modifier change.
            if (SciPropertyRules.IsAccessModifier(property) && (SciElementKind.Constructor == this.m.Kind))
            {
                if (this[SciProperty.Static])
                {
                    return false;
                }
                if (((SciElement) ((SciMember) this.m).ContainingClass).Kind == SciElementKind.Interface)
                {
                    return false;
                }
            }
            // A constructor may become static only if it has no parameters and no other
            // constructor in the class is already static.
            if (((SciElementKind.Constructor == this.m.Kind) && (property == SciProperty.Static)) && value)
            {
                if (this.m.GetElementSite().Parameters.GetEnumerator().MoveNext())
                {
                    return false;
                }
                foreach (SciElement element in ((SciMember) this.m).ContainingClass.Methods)
                {
                    if ((element.Kind == SciElementKind.Constructor) && element.SciProperties[SciProperty.Static])
                    {
                        return false;
                    }
                }
            }
            if (!"vbnet".Equals(((ClsObject) this.m).AsObject().Language) && (SciProperty.Overloads == property))
            {
                return false;
            }
            // Sealed can be added only to an override, and override cannot be removed while sealed
            // is set, so sealed never remains without override.
            if ((property == SciProperty.Sealed) && value && !this[SciProperty.Override])
            {
                return false;
            }
            if ((property == SciProperty.Override) && !value && this[SciProperty.Sealed])
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only elements located in the project's own source are writable; elements from references
        /// report false for every property.
        /// </summary>
        public virtual bool Writable(SciProperty property)
        {
            if (vsCMInfoLocation.vsCMInfoLocationProject != this.m.GetElementSite().InfoLocation)
            {
                return false;
            }
            switch (property)
            {
                case SciProperty.New:
                    return ((this.m.Kind != SciElementKind.Constructor) && (this.m.Kind != SciElementKind.Destructor));

                case SciProperty.Public:
                case SciProperty.Protected:
                case SciProperty.Private:
                case SciProperty.Internal:
                case SciProperty.Protected_Internal:
                case SciProperty.Shared:
                case SciProperty.Static:
                    return true;

                case SciProperty.Virtual:
                case SciProperty.Abstract:
                case SciProperty.Override:
                case SciProperty.Sealed:
                    return ((this.m.Kind != SciElementKind.Constructor) && (this.m.Kind != SciElementKind.Destructor));

                case SciProperty.Unsafe:
                case SciProperty.Overloads:
                    return true;

#if SCI_OTHER_VERSION_NAMES
                // that version's Overloads keyword: the same value as Overloads above in 076
                case SciProperty.PropertyIsOverloadsKeyword:
                    return ((ClsObject) this.m).AsObject().Language.Equals("vbnet");
#endif
            }
            return false;
        }

        /// <summary>
        /// Used when no method is available: it reports public, default and constructor as true,
        /// everything else false, and ignores all writes.
        /// </summary>
        private class FallbackMethodProperties : SciProperties
        {
            public bool this[SciProperty property]
            {
                get
                {
                    switch (property)
                    {
                        case SciProperty.Public:
                        case SciProperty.Property_Default:
                        case SciProperty.Constructor:
                            return true;
                    }
                    return false;
                }
                set
                {
                }
            }

            bool SciProperties.Readable(SciProperty property)
            {
                switch (property)
                {
                    case SciProperty.Public:
                    case SciProperty.Protected:
                    case SciProperty.Private:
                    case SciProperty.Internal:
                    case SciProperty.Protected_Internal:
                    case SciProperty.Static:
                    case SciProperty.Property_Default:
                    case SciProperty.Unsafe:
                    case SciProperty.Overloads:
                    case SciProperty.Procedure:
                        return true;
                }
                return false;
            }

            bool SciProperties.CanSet(SciProperty property, bool value)
            {
                return false;
            }

            public virtual bool Writable(SciProperty property)
            {
                return false;
            }
        }
    }
}
