/*
 * Holds the per-item state of a check list box: a caller's data object, a check state, and
 * disabled and header flags. Checked is a boolean view over State. Writing it stores cbChecked or
 * cbUnchecked, and reading it is true only for cbChecked. The class-level queries take the nested
 * factory as their Self and pass it straight to TObjectHelper. The static constructors make sure
 * the CheckLst unit's type initializer has run before either class is used.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System.ComponentModel;
    using System.Security.Permissions;

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.CheckLst")]
    internal class TCheckListBoxDataWrapper
    {
        /// <summary>
        /// Holds whatever object the caller attaches to the item; nothing in this class reads or
        /// changes it.
        /// </summary>
        internal object FData;

        /// <summary>
        /// The constructor sets no field, so FState starts at the zero value of TCheckBoxState;
        /// GetDefaultState is not called anywhere in this class.
        /// </summary>
        internal TCheckBoxState FState;

        internal bool FDisabled;

        internal bool FHeader;

        /// <summary>
        /// Maps the boolean onto the state enum: true stores cbChecked and false stores
        /// cbUnchecked, so any other state held before is replaced either way.
        /// </summary>
        internal void SetChecked(bool Check)
        {
            if (Check)
            {
                FState = TCheckBoxState.cbChecked;
            }
            else
            {
                FState = TCheckBoxState.cbUnchecked;
            }
        }

        /// <summary>
        /// Only cbChecked counts as true and every other state value reads as false, so storing a
        /// third state through State and reading Checked gives false.
        /// </summary>
        internal bool GetChecked()
        {
            bool result = default;
            result = FState == TCheckBoxState.cbChecked;
            return result;
        }

        /// <summary>
        /// Static, so callers can learn the initial state without an instance; it always returns
        /// cbUnchecked.
        /// </summary>
        public static TCheckBoxState GetDefaultState()
        {
            TCheckBoxState result = default;
            result = TCheckBoxState.cbUnchecked;
            return result;
        }

        /// <summary>
        /// Hidden from designer property grids; it goes through SetChecked and GetChecked rather
        /// than touching FState, so the boolean-to-state mapping applies in both directions.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Checked
        {
            get
            {
                bool result = default;
                result = this.GetChecked();
                return result;
            }

            set
            {
                this.SetChecked(value);
            }
        }

        /// <summary>
        /// Unlike Checked, State reads and writes FState with no mapping, so any enum value can be
        /// stored and read back unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TCheckBoxState State
        {
            get
            {
                TCheckBoxState result = default;
                result = FState;
                return result;
            }

            set
            {
                FState = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Disabled
        {
            get
            {
                bool result = default;
                result = FDisabled;
                return result;
            }

            set
            {
                FDisabled = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Header
        {
            get
            {
                bool result = default;
                result = FHeader;
                return result;
            }

            set
            {
                FHeader = value;
            }
        }

        /// <summary>
        /// Hands the instance to TObjectHelper.Free; the class adds no cleanup of its own.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result = default;
            result = TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// Each of these static queries takes the factory as Self, so it answers for the class as a
        /// whole rather than for an instance, and each forwards its arguments unchanged to the
        /// TObjectHelper method of the same name.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self)
        {
            string result = default;
            result = TObjectHelper.ClassName(Self);
            return result;
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            bool result = default;
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self)
        {
            ClassReference result = default;
            result = TObjectHelper.ClassParent(Self);
            return result;
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self)
        {
            System.Type result = default;
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self, ClassReference AClass)
        {
            bool result = default;
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            System.Reflection.MemberInfo result = default;
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TCheckListBoxDataWrapper.CheckListBoxDataFactory Self, System.Reflection.MemberInfo ACode)
        {
            string result = default;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        /// <summary>
        /// FieldAddress and Dispatch are instance-level and pass this, not a factory, to
        /// TObjectHelper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
        {
            object result = default;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the CheckLst unit's type initializer to run first, so unit-level statics exist
        /// before any wrapper is created.
        /// </summary>
        static TCheckListBoxDataWrapper()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CheckLst).TypeHandle);
        }

        public TCheckListBoxDataWrapper() : base()
        {
        }

        /// <summary>
        /// Class reference for the wrapper: it records the wrapper's type handle and creates new
        /// wrappers without an owner.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        protected internal class CheckListBoxDataFactory : ClassReference
        {
            public static TCheckListBoxDataWrapper.CheckListBoxDataFactory Instance;

            public CheckListBoxDataFactory()
            {
                FInstanceTypeHandle = typeof(TCheckListBoxDataWrapper).TypeHandle;
            }

            static CheckListBoxDataFactory()
            {
                // Instance is assigned before the wrapper's class constructor is forced, so the
                // shared factory exists as soon as the factory type is first touched.
                Instance = new TCheckListBoxDataWrapper.CheckListBoxDataFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCheckListBoxDataWrapper).TypeHandle);
            }

            /// <summary>
            /// Returns a new wrapper with every field at its default value.
            /// </summary>
            public virtual System.Object CreateInstance()
            {
                System.Object result = default;
                result = new TCheckListBoxDataWrapper();
                return result;
            }
        }
    }
}
