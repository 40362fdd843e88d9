/*
 * Holds one object given at construction and forwards filer-related calls to it through helper
 * casts. DefineProperties casts the stored object through TPersistentHelper. The child, ancestor,
 * ordering and update calls first cast it to Component and then go through TComponentHelper, so
 * they depend on the object being a Component. The remaining TObject-style members forward to
 * TObjectHelper, and the nested class-reference type builds new instances by calling the
 * constructor.
 */
namespace Elrevia.Vcl.Classes
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    
    public class TFilerAccess
    {
        
        /// <summary>
        /// Set once by the constructor and not changed afterwards; every forwarding method reads
        /// it.
        /// </summary>
        internal System.MarshalByRefObject FPersistent;
        
        public TFilerAccess(System.MarshalByRefObject APersistent)
        {
            FPersistent = APersistent;
        }
        
        public void DefineProperties(TFiler AFiler)
        {
            (Elrevia.Delphi.System.Unit.HelperCast(FPersistent, typeof(TPersistentHelper)) as TPersistentHelper).DefineProperties(AFiler);
        }
        
        /// <summary>
        /// The `as` cast gives null when the stored object is not a Component, and that null is
        /// what reaches HelperCast.
        /// </summary>
        public void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            (Elrevia.Delphi.System.Unit.HelperCast((FPersistent as System.ComponentModel.Component), typeof(TComponentHelper)) as TComponentHelper).GetChildren(Proc, Root);
        }
        
        public System.ComponentModel.Component GetChildOwner()
        {
            return (Elrevia.Delphi.System.Unit.HelperCast((FPersistent as System.ComponentModel.Component), typeof(TComponentHelper)) as TComponentHelper).GetChildOwner();
        }
        
        public System.ComponentModel.Component GetChildParent()
        {
            return (Elrevia.Delphi.System.Unit.HelperCast((FPersistent as System.ComponentModel.Component), typeof(TComponentHelper)) as TComponentHelper).GetChildParent();
        }
        
        public void SetAncestor(bool Value)
        {
            // Unlike the other Component methods, this calls a static TComponentHelper method
            // directly instead of going through HelperCast.
            TComponentHelper.SetAncestor((FPersistent as System.ComponentModel.Component), Value);
        }
        
        public void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            (Elrevia.Delphi.System.Unit.HelperCast((FPersistent as System.ComponentModel.Component), typeof(TComponentHelper)) as TComponentHelper).SetChildOrder(Child, Order);
        }
        
        public void Updated()
        {
            (Elrevia.Delphi.System.Unit.HelperCast((FPersistent as System.ComponentModel.Component), typeof(TComponentHelper)) as TComponentHelper).Updated();
        }
        
        public void Updating()
        {
            (Elrevia.Delphi.System.Unit.HelperCast((FPersistent as System.ComponentModel.Component), typeof(TComponentHelper)) as TComponentHelper).Updating();
        }

        public void Free()
        {
            // Free, ClassType, FieldAddress and Dispatch pass this wrapper to TObjectHelper, not
            // the wrapped object.
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static members take a class reference instead of an instance and hand it unchanged
        /// to TObjectHelper.
        /// </summary>
        public static string ClassName(_ Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(_ Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(_ Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(_ Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(_ Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(_ Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(_ Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TFilerAccess()
        {
            // Forces Unit's static constructor to run before TFilerAccess is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Class-reference type for TFilerAccess. Its shared Instance records TFilerAccess's type
        /// handle, and its factory method creates a TFilerAccess around the given object.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class _ : _TClass
        {
            public static _ Instance;

            public _()
            {
                FInstanceTypeHandle = typeof(TFilerAccess).TypeHandle;
            }

            static _()
            {
                // Instance is assigned before TFilerAccess's static constructor is triggered, and
                // that constructor in turn runs Unit's.
                Instance = new _();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFilerAccess).TypeHandle);
            }

            /// <summary>
            /// Virtual so that a derived class-reference type can override the factory.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.MarshalByRefObject APersistent)
            {
                return new TFilerAccess(APersistent);
            }
        }
    }
}
