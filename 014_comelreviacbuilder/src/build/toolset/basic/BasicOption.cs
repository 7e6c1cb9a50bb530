/*
 * Represents one build tool option: its OptionInfo, an on/off state, an optional argument and an
 * integer flags word. The argument's class follows the kind of OptionArgInfo the info reports.
 * createArg picks that class, and setOptionArg checks that a supplied argument matches it.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.elrevia.cbuilder.build.toolset.basic
{
    [JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/Option;")]
    public class BasicOption : Option
    {
        [JavaFlags(20)]
        public readonly OptionInfo info;
        [JavaFlags(4)]
        public bool enabled;
        [JavaFlags(4)]
        public OptionArg arg;
        [JavaFlags(4)]
        public int flags;

        public BasicOption(OptionInfo info)
            : this(info, false)
        {
        }

        public BasicOption(OptionInfo info, bool enabled)
            : this(info, enabled, null)
        {
        }

        /// <summary>
        /// An explicit arg goes through setOptionArg for its type check. Without one, an option
        /// whose info requires an argument gets a new one from createArg, which also stores it;
        /// otherwise arg stays null.
        /// </summary>
        public BasicOption(OptionInfo info, bool enabled, OptionArg arg)
        {
            this.info = info;
            this.enabled = enabled;
            if (arg != null)
                setOptionArg(arg);
            else if (info.getArgRequired())
                createArg(this);
            else
                this.arg = null;
        }

        /// <summary>
        /// File-list is tested before string-list, and any other arg info falls back to
        /// BasicOptionArg.
        /// </summary>
        public static OptionArg createArg(OptionArgInfo optionArgInfo)
        {
            if (optionArgInfo is FileListOptionArgInfo)
                return new BasicFileListOptionArg(optionArgInfo);
            if (optionArgInfo is StringListOptionArgInfo)
                return new BasicStringListOptionArg(optionArgInfo);
            return new BasicOptionArg(optionArgInfo);
        }

        /// <summary>
        /// Builds the argument from the option's own info and installs it on that option before
        /// returning it.
        /// </summary>
        public static OptionArg createArg(BasicOption option)
        {
            OptionArg newArg = createArg(option.info.getOptionArgInfo());
            option.setOptionArg(newArg);
            return newArg;
        }

        public virtual OptionInfo getOptionInfo()
        {
            return info;
        }

        public virtual void setEnabled(bool enabled)
        {
            this.enabled = enabled;
        }

        public virtual bool isEnabled()
        {
            return enabled;
        }

        /// <summary>
        /// Only list-typed arg infos are checked, through DebugTraces.assert; a plain arg info
        /// accepts any OptionArg.
        /// </summary>
        public virtual void setOptionArg(OptionArg arg)
        {
            OptionArgInfo argInfo = info.getOptionArgInfo();
            if (argInfo is StringListOptionArgInfo)
                DebugTraces.assert(arg is StringListOptionArg);
            else if (argInfo is FileListOptionArgInfo && !(arg is FileListOptionArg))
                DebugTraces.assert(arg is FileListOptionArg);
            this.arg = arg;
        }

        public virtual OptionArg getOptionArg()
        {
            return arg;
        }

        public virtual int getFlags()
        {
            return flags;
        }

        public virtual void setFlags(int flags)
        {
            this.flags = flags;
        }

        /// <summary>
        /// Shares info but clones the argument, so the two options don't share one. flags is not
        /// passed along, so the copy's flags start at 0.
        /// </summary>
        public virtual object Clone()
        {
            OptionArg argCopy = null;
            if (arg != null)
                argCopy = (OptionArg)arg.Clone();
            return new BasicOption(info, enabled, argCopy);
        }

        /// <summary>
        /// An enabled option whose argument prints as foo gives X, "foo"; a disabled option without
        /// an argument gives o, "(NO ARG)".
        /// </summary>
        public override string ToString()
        {
            StringBuffer buffer = new StringBuffer();
            buffer.append(enabled ? 'X' : 'o');
            buffer.append(", \"");
            buffer.append(arg == null ? "(NO ARG)" : ObjectImpl.toString(arg));
            buffer.append("\"");
            return buffer.ToString();
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
