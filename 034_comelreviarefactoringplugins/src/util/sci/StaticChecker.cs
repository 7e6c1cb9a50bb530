/*
 * Decides whether code can be made static by walking it with Checker, a SequentialVisitor. The
 * walk fails at the first reference expression that names a non-static member of the checked class
 * set, unless that member is reached through another object. The class set holds a class, its
 * outer classes and all their base classes; it is built once per StaticChecker and reused by every
 * instance call of canBeStatic. A failure sets the checker's flag to false and throws
 * StopException, and canBeStatic catches it and returns the flag.
 */
using System;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

using com.elrevia.refactoring.plugins.util.sci.collections;

namespace com.elrevia.refactoring.plugins.util.sci
{
    public class StaticChecker
    {
        public StaticChecker(SciClass class2check)
        {
            myClasses2check = getClasses2check(class2check);
            myChecker = new Checker(myClasses2check);
        }//the end of constructor
        
        public virtual bool canBeStatic(SciExpression expr)
        {
            // The checker is reused across calls, so its flag must be reset to true before each
            // walk. A StopException is the normal way a "no" answer arrives, and it is swallowed
            // here.
            myChecker.myCanBeStatic = true;
            try
            {
                myChecker.processExpression(expr);
            }
            catch (SequentialVisitor.StopException e)
            {
            }
            return myChecker.myCanBeStatic;
        }//the end of canBeStatic
        
        public static bool canBeStatic(SciExpression expr, SciClass class2check)
        {
            StaticChecker checker = new StaticChecker(class2check);
            return checker.canBeStatic(expr);
        }//the end of canBeStatic
        
        public static bool canBeStatic(SciClass innerClass)
        {
            // The class set comes from the containing class, not from innerClass itself, so
            // references to the inner class's own members never count against it. For a top-level
            // class the containing class is null and the set is empty, so the answer is true.
            SciClassSet classes2check = getClasses2check(innerClass.getContainingClass());
            Checker checker = new Checker(classes2check);
            checker.myCanBeStatic = true;
            try
            {
                checker.processClass(innerClass);
            }
            catch (SequentialVisitor.StopException e)
            {
            }
            return checker.myCanBeStatic;
        }//the end of canBeStatic
        
        /// <summary>
        /// For C nested in B nested in A, the set holds C, B and A together with the direct base
        /// types of each. Bases of bases are added as well.
        /// </summary>
        private static SciClassSet getClasses2check(SciClass cls)
        {
            SciClassSet classes2check = new SciClassSet();
            SciClass containingCls = cls;
            while (containingCls != null)
            {
                // Each level of nesting adds its class and then all of that class's bases before
                // moving one level outward.
                classes2check.add(containingCls);
                fillInheritedClasses(containingCls, classes2check);
                containingCls = containingCls.getContainingClass();
            }
            return classes2check;
        }//the end of getClasses2check
        
        private static void fillInheritedClasses(SciClass cls, SciClassSet classes2check)
        {
            SciInheritanceEnumeration inhEnum = cls.inheritances();
            while (inhEnum.hasMoreElements())
            {
                SciInheritance inh = inhEnum.nextSciInheritance();
                SciElement subtype = inh.getReferencedElement();
                // The contains check stops the recursion from revisiting a class shared by several
                // bases or from looping through a cyclic hierarchy. References that do not resolve
                // to a SciClass are skipped.
                if (subtype is SciClass && !classes2check.contains((SciClass)subtype))
                {
                    classes2check.add((SciClass)subtype);
                    fillInheritedClasses((SciClass)subtype, classes2check);
                }
            }
        }//the end of fillInheritedClasses

        private Checker myChecker = null;
        private SciClassSet myClasses2check = null;

        private class Checker:SequentialVisitor
        {
            private const int PROPERTY_ILLEGAL_STATIC = 7;
            private const int KIND_MEMBER_ACCESS_EXPRESSION = 55;

            public Checker(SciClassSet classes2check)
            {
                myClasses2check = classes2check;
            }
            
            public override void visitExpression(SciExpression expr)
            //p - throws StopException
            {
                // Only reference expressions to members declared in a class of the checked set can
                // fail the check; every other expression returns here and the walk goes on.
                if (!(expr is SciReferenceExpression))
                    return;
                SciElement referencedElement = ((SciReferenceExpression)expr).getReferencedElement();
                if (!(referencedElement is SciMember))
                    return;
                SciMember referencedMember = (SciMember)referencedElement;
                SciClass referencedCls = referencedMember.getContainingClass();
                if (!myClasses2check.contains(referencedCls))
                    return;

                // Static members never fail the check. For languages that
                // RefactoringUtils.isLanguageLegal rejects, the PROPERTY_ILLEGAL_STATIC property
                // stands for static; for the other languages the language helper's isStatic
                // decides.
                bool isLegal = RefactoringUtils.isLanguageLegal(referencedMember.getLanguage());
                if (!isLegal && referencedMember.hasProperty(PROPERTY_ILLEGAL_STATIC)
                    || isLegal && LanguageHelperAccess.getLanguageHelper(referencedMember).isStatic(referencedMember))
                    return;

                // A member reached through a member access on some other object does not fail the
                // check. The object expression must be non-null, must not end with ".this", and
                // TextUtils.equalsByPositions must not match it with expr. An object written as
                // Outer.this still refers to the enclosing instance, so it does fail.
                SciExpression parentExpr = expr.getParent();
                if (parentExpr != null)
                {
                    switch(parentExpr.getKind())
                    {
                        case KIND_MEMBER_ACCESS_EXPRESSION:
                            SciExpression objectExpr = ((SciMemberAccessExpression)parentExpr).getObjectExpression();
                            if (objectExpr != null && !objectExpr.getText().EndsWith(".this") &&
                                !TextUtils.equalsByPositions(expr, objectExpr))
                                return;
                            break;
                    }
                }
                
                // The flag is set before the throw because the catch in canBeStatic reads the flag
                // and ignores the exception.
                myCanBeStatic = false;
                throw new StopException();
            }//the end of visitExpression
            
            /// <summary>
            /// Public so that the static canBeStatic(SciClass) can set it before the walk and read
            /// it afterwards.
            /// </summary>
            public bool myCanBeStatic = true;
            private SciClassSet myClasses2check;
        }//the end of Checker
    }//the end of StaticChecker
}
