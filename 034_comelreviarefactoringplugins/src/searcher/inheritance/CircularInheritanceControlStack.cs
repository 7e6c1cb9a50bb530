/*
 * Tracks the classes on the inheritance path currently being walked, so that a class met again on
 * that path is reported as a cycle. push checks before adding, check only inspects, and removeLast
 * pops the top; callers pair each push with a removeLast. Membership uses indexOf, so classes are
 * compared with equals.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public class CircularInheritanceControlStack
    {
        private ArrayList classes;

        public CircularInheritanceControlStack()
            : this(64)
        {
        }

        /// <summary>
        /// The capacity only sets the starting size of the backing list, which grows past it as
        /// needed.
        /// </summary>
        public CircularInheritanceControlStack(int capacity)
        {
            this.classes = new ArrayList(capacity);
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual void push(SciClass cls)
        {
            this.check(cls);
            this.classes.add(cls);
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/inheritance/CircularInheritanceException;")]
        public virtual void check(SciClass cls)
        {
            int num = this.classes.indexOf(cls);
            if (num >= 0)
            {
                StringBuffer stringBuffer = new StringBuffer(I18n.getInstance()
                    .loadString("CircularInheritance.exception.header"));
                // The message lists the path from the repeated class's first occurrence to the
                // top, then the class again. With [A, B, C] on the stack, check(B) yields the
                // header, then B, C, B, one per line.
                for (int i = num; i < this.classes.size(); i++)
                {
                    stringBuffer.append('\n');
                    stringBuffer.append(((SciClass) this.classes.get(i)).getQualifiedName());
                }
                stringBuffer.append('\n');
                stringBuffer.append(cls.getQualifiedName());
                throw new CircularInheritanceException(stringBuffer.ToString());
            }
        }

        /// <summary>
        /// Does nothing on an empty stack.
        /// </summary>
        public virtual void removeLast()
        {
            int num = this.classes.size() - 1;
            if (num >= 0)
            {
                this.classes.remove(num);
            }
        }

        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
