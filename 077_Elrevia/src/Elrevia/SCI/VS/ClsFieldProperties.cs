/*
 * Presents the modifiers of one field as boolean SciProperty flags and edits them in source.
 * Access flags are read from the Access of the element returned by GetPreviousQualifiedName. The
 * other modifiers are checked, added and removed through a name formatter built for the field's
 * language. After an edit, the setter relocates the element for VB.NET and then calls
 * FixElementChange. CanSet, Readable and Writable report which flags apply for the field's
 * language and state.
 */
namespace Elrevia.SCI.VS
{
    using EnvDTE;
    using System;

    public class ClsFieldProperties : SciProperties
    {
        /// <summary>
        /// The field whose code element every read and edit goes through.
        /// </summary>
        private ClsField m;

        public ClsFieldProperties(ClsField c)
        {
            this.m = c;
        }

        /// <summary>
        /// Each request builds a new name formatter from the language string and asks about the
        /// element that GetPreviousQualifiedName returns.
        /// </summary>
        public bool this[SciProperty property]
        {
            get
            {
                switch (property)
                {
                    case SciProperty.New:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.New);

                    // The five access flags map one to one onto vsCMAccess values, so at most one
                    // of them reads true for a field.
                    case SciProperty.Public:
                        return (this.m.GetPreviousQualifiedName().Access == vsCMAccess.vsCMAccessPublic);

                    case SciProperty.Protected:
                        return (this.m.GetPreviousQualifiedName().Access == vsCMAccess.vsCMAccessProtected);

                    case SciProperty.Private:
                        return (this.m.GetPreviousQualifiedName().Access == vsCMAccess.vsCMAccessPrivate);

                    case SciProperty.Internal:
                        return (this.m.GetPreviousQualifiedName().Access == vsCMAccess.vsCMAccessProject);

                    case SciProperty.Protected_Internal:
                        return (this.m.GetPreviousQualifiedName().Access == vsCMAccess.vsCMAccessProjectOrProtected);

                    case SciProperty.Static:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.Static);

                    case SciProperty.Const:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.Const);

                    case SciProperty.ReadOnly:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.ReadOnly);

                    case SciProperty.Unsafe:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.Unsafe);

                    case SciProperty.Extern:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.Extern);

                    case SciProperty.Volatile:
                        return LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).HasProperty(this.m.GetPreviousQualifiedName(), SciProperty.Volatile);
                }
                // Any property without a case reads false, including Shared even though the setter
                // accepts it.
                return false;
            }
            set
            {
                // A request that matches the current value changes nothing. CanSet is not
                // consulted here, so callers check it first.
                if (this[property] != value)
                {
                    // The locator is taken before the edit so that the element can be found again
                    // once the formatter has rewritten its declaration.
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
                            // Shared goes through the access-modifier path with the other access
                            // levels rather than through SetProperty.
                            case SciProperty.Shared:
                                LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).SetAccessModifier(this.m.GetPreviousQualifiedName(), property);
                                break;

                            case SciProperty.New:
                            case SciProperty.Static:
                            case SciProperty.ReadOnly:
                            case SciProperty.Const:
                            case SciProperty.Volatile:
                            case SciProperty.Extern:
                                // This repeats the outer check, so SetProperty runs only while the
                                // modifier is still absent.
                                if (!this[property])
                                {
                                    LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).SetProperty(this.m.GetPreviousQualifiedName(), property);
                                }
                                break;

                            // Unsafe, and any other flag not listed, ends here without editing
                            // anything. This also skips the relocation and FixElementChange.
                            default:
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
                                    // Clearing the access level that is currently set replaces it
                                    // with Shared instead of naming another level. For example,
                                    // setting Private to false on a private field applies Shared.
                                    LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).SetAccessModifier(this.m.GetPreviousQualifiedName(), SciProperty.Shared);
                                }
                                break;

                            case SciProperty.New:
                            case SciProperty.Static:
                            case SciProperty.ReadOnly:
                            case SciProperty.Const:
                            case SciProperty.Volatile:
                            case SciProperty.Extern:
                                if (this[property])
                                {
                                    LanguageFactory.CreateNameFormatter(((ClsObject) this.m).AsObject().Language).ClearProperty(this.m.GetPreviousQualifiedName(), property);
                                }
                                break;

                            default:
                                return;
                        }
                    }
                    // Only VB.NET elements are found again through the locator taken before the
                    // edit.
                    if (((ClsObject) this.m).AsObject().Language.Equals("vbnet"))
                    {
                        o.Relocate();
                    }
                    ((ClsObject) this.m).GetElementSite().FixElementChange(this.m);
                }
            }
        }

        /// <summary>
        /// The checks run in order and the first failure wins.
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
            // Const can be added only when the field has an initial value. A field declared
            // without one is refused.
            if ((value && (property == SciProperty.Const)) && (null == (object) ((SciVariable) this.m.AsObject()).InitialValue))
            {
                return false;
            }
            // The proposed flag is checked against the flags the field already has.
            if (value && !SciPropertyRules.IsCompatible(property, (SciProperties) this))
            {
                return false;
            }
            // For a property that ClsUtil knows, a VB.NET field also requires that the field's
            // type be accessible at the requested level from its containing class. Other
            // languages, and properties ClsUtil does not know, pass this step.
            return (!ClsUtil.IsKnownProperty(property) || (!((ClsObject) this.m).AsObject().Language.Equals("vbnet") || ClsUtil.IsAccessibleFrom((SciElement) ((SciMember) this.m.AsObject()).ContainingClass, property, ((SciVariable) this.m.AsObject()).Type)));
        }

        /// <summary>
        /// Shared is not readable here, although Writable and the setter handle it.
        /// </summary>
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
                case SciProperty.ReadOnly:
                case SciProperty.Const:
                case SciProperty.New:
                    return true;

                // Unsafe and Volatile are readable only for C#, and Extern only for VB.NET.
                case SciProperty.Unsafe:
                case SciProperty.Volatile:
                    return ((ClsObject) this.m).AsObject().Language.Equals("csharp");

                case SciProperty.Extern:
                    return ((ClsObject) this.m).AsObject().Language.Equals("vbnet");
            }
            return false;
        }

        /// <summary>
        /// Unlike Readable, this accepts Shared and rejects Unsafe.
        /// </summary>
        public virtual bool Writable(SciProperty property)
        {
            // A read-only element rejects every property, whatever its kind.
            if (((ClsObject) this.m).AsObject().ReadOnly)
            {
                return false;
            }
            switch (property)
            {
                case SciProperty.Public:
                case SciProperty.Protected:
                case SciProperty.Private:
                case SciProperty.Internal:
                case SciProperty.Protected_Internal:
                case SciProperty.Shared:
                case SciProperty.Static:
                case SciProperty.ReadOnly:
                case SciProperty.Const:
                case SciProperty.New:
                    return true;

                // Volatile is writable only in C# and Extern only in VB.NET. Any other language
                // gets false for both.
                case SciProperty.Volatile:
                    return ((ClsObject) this.m).AsObject().Language.Equals("csharp");

                case SciProperty.Extern:
                    return ((ClsObject) this.m).AsObject().Language.Equals("vbnet");
            }
            return false;
        }
    }
}
