/*
 * Holds the name, flag bits and enclosing scope that every declaration shares, and leaves source
 * positions and the owning file to subclasses through the abstract accessors. The constructor
 * registers the declaration with its scope. getFullScopeName walks up the scope chain through each
 * scope's own getFullScopeName. getFlagStrings renders the flag bits as bracketed tags for
 * display.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	[Guid("5C45EDF2-5868-4AE0-B91F-3887D9CCA8C0")]
	[JavaInterfaces("1;com/elrevia/cbuilder/parser/IBaseDecl;")]
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	abstract public class CPPBaseDecl : IBaseDecl
	{
		abstract public int getEndCol();
		abstract public int getEndLine();
		abstract public int getEndPos();
		abstract public ICPPFile getFile();
		abstract public String getPos();
		abstract public int getStartCol();
		abstract public int getStartLine();
		abstract public int getStartPos();
		abstract public void  setEnd(Token end);
		abstract public void  setPositions(int startPos, int endPos);
		private String name = null;
		private int flags = 0;
		private IScope scope = null;

		/// <summary>
		/// Registers with the scope after the fields are set but before any subclass constructor
		/// body runs, so addDeclaration sees the name and flags but no subclass state. A null scope
		/// leaves the declaration unregistered.
		/// </summary>
		[JavaFlags(4)]
		public CPPBaseDecl(IScope scope, String name, int flags)
		{
			this.name = name;
			this.flags = flags;
			this.scope = scope;
			if (scope != null)
				scope.addDeclaration(this);
		}

		public virtual String getDisplayName()
		{
			return getName();
		}


		public virtual String getName()
		{
			return name;
		}

		[JavaFlags(4)]
		public virtual void  updateName(String name)
		{
			this.name = name;
		}

		/// <summary>
		/// Builds the name recursively. A declaration with no scope yields "::" plus its name, such
		/// as "::A", and a declaration "B" whose scope's full name is "::A" yields "::A::B". The
		/// scope must itself be an IBaseDecl, or the cast throws.
		/// </summary>
		public virtual String getFullScopeName()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			if (scope != null)
				buf.append(((IBaseDecl)scope).getFullScopeName());
			buf.append("::");
			buf.append(getName());
			return buf.ToString();
		}

		public virtual IScope getScope()
		{
			return scope;
		}

		public virtual void  setFlags(int flags)
		{
			this.flags = flags;
		}

		public virtual int getFlags()
		{
			return flags;
		}

		/// <summary>
		/// True only when every bit of the argument is set, so hasFlag(0) is always true and
		/// hasFlag(3) needs both low bits.
		/// </summary>
		public virtual bool hasFlag(int flag)
		{
			return ((flags & flag) == flag);
		}

		/// <summary>
		/// Bit 1 chooses which group of kind tags is tested, and the remaining tags follow in a
		/// fixed order; for example, flags 4 | 0x40000000 yields "[CLS][PUB]".
		/// </summary>
		public virtual String getFlagStrings()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			if ((flags & 1) == 0)
			{
				if ((flags & 4) != 0)
					buf.append("[CLS]");
				if ((flags & 16) != 0)
					buf.append("[STR]");
				if ((flags & 32) != 0)
					buf.append("[UNN]");
				if ((flags & 8) != 0)
					buf.append("[TPL]");
				if ((flags & 64) != 0)
					buf.append("[ENM]");
				if ((flags & 128) != 0)
					buf.append("[TDF]");
				if ((flags & 256) != 0)
					buf.append("[ENMB]");
				if ((flags & 512) != 0)
					buf.append("[NSP]");
			}
			else
			{
				// Bit 1 is cleared first, so each mask tests only its higher bit: flags 33 gives
				// isFunc 32, which adds only "[INC]".
				int isFunc = flags & ~1;
				if ((isFunc & 33) != 0)
					buf.append("[INC]");
				if ((isFunc & 17) != 0)
					buf.append("[TOD]");
				if ((isFunc & 257) != 0)
					buf.append("[MAC]");
			}
			if ((flags & 0x40000000) != 0)
				buf.append("[PUB]");
			if ((flags & 0x20000000) != 0)
				buf.append("[PRO]");
			if ((flags & 0x10000000) != 0)
				buf.append("[PRV]");
			if ((flags & 2048) != 0)
				buf.append("[CNST]");
			if ((flags & 4096) != 0)
				buf.append("[VIR]");
			if ((flags & 8192) != 0)
				buf.append("[AUTO]");
			if ((flags & 16384) != 0)
				buf.append("[VOL]");
			if ((flags & 32768) != 0)
				buf.append("[MUT]");
			if ((flags & 65536) != 0)
				buf.append("[REG]");
			if ((flags & 131072) != 0)
				buf.append("[EXT]");
			if ((flags & 262144) != 0)
				buf.append("[STAT]");
			if ((flags & 524288) != 0)
				buf.append("[INL]");
			if ((flags & 1048576) != 0)
				buf.append("[PUR]");
			if ((flags & 2097152) != 0)
				buf.append("[XPL]");
			if ((flags & 1024) != 0)
				buf.append("[FWRD]");
			if ((flags & 0x08000000) != 0)
				buf.append("[FNC]");
			if ((flags & 0x01000000) != 0)
				buf.append("[CTR]");
			if ((flags & 0x02000000) != 0)
				buf.append("[DTR]");
			if ((flags & 0x04000000) != 0)
				buf.append("[OPR]");
			if ((flags & 0x00800000) != 0)
				buf.append("[FPT]");
			if ((flags & 0x00400000) != 0)
				buf.append("[VAR]");
			return buf.ToString();
		}

		/// <summary>
		/// Returns the raw name, which is null if the constructor received null.
		/// </summary>
		public override String ToString()
		{
			return name;
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
