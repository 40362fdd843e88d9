/*
 * Declares a registry key handle wrapper, a registry exception type and two plain records for key
 * and value information, all tagged as part of the Elrevia.Vcl.Registry unit. Each of the two
 * classes nests a metaclass that records its instance type handle and holds one static prototype.
 * Their object-style members (Free, ClassType, ClassName and the rest) forward to TObjectHelper or
 * ExceptionHelper, passing either the instance or the metaclass as Self. Each of the four
 * top-level types has a static constructor that runs the class constructor of
 * Elrevia.Vcl.Units.Registry, so that type's static setup has run before any of them is first
 * used.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{

    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds a registry key handle as a 32-bit unsigned value plus a lazy-write flag; the class
    /// itself makes no registry calls and only stores what it is given.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Registry")]
    public class TRegKeyHandle
    {
        /// <summary>
        /// Class reference for TRegKeyHandle: it stores the instance type handle and builds new
        /// instances, and the outer class's static methods take it as Self in place of an instance.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class RegKeyHandleMetaclass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Shared prototype, assigned once by the static constructor below, before
            /// TRegKeyHandle's own static constructor is triggered.
            /// </summary>
            public static TRegKeyHandle.RegKeyHandleMetaclass RegKeyHandlePrototype;

            public RegKeyHandleMetaclass()
            {
                // FInstanceTypeHandle is inherited from ClassReference; setting it here ties every
                // metaclass instance to TRegKeyHandle.
                FInstanceTypeHandle = typeof(TRegKeyHandle).TypeHandle;
            }

            static RegKeyHandleMetaclass()
            {
                RegKeyHandlePrototype = new TRegKeyHandle.RegKeyHandleMetaclass();
                // Forces TRegKeyHandle's static constructor, which in turn runs the Registry
                // unit's, so touching the metaclass alone is enough to initialise the unit.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegKeyHandle).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Uses the parameterless constructor, so a new handle starts with FHandle 0 and
                // FLazyWrite false.
                object Result = new TRegKeyHandle();
                return Result;
            }
        }

        /// <summary>
        /// Backing field for Handle; being internal, other code in the assembly can read or set it
        /// without going through the property.
        /// </summary>
        internal uint FHandle;
        internal bool FLazyWrite;
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class-level methods take the metaclass as Self rather than an instance, and each one
        /// forwards unchanged to TObjectHelper.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TRegKeyHandle.RegKeyHandleMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TRegKeyHandle.RegKeyHandleMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TRegKeyHandle.RegKeyHandleMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(TRegKeyHandle.RegKeyHandleMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TRegKeyHandle.RegKeyHandleMetaclass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TRegKeyHandle.RegKeyHandleMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(TRegKeyHandle.RegKeyHandleMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Plain accessor over FHandle with no validation or side effects; the HKEY attributes mark
        /// the value as a registry key handle, and Browsable(false) hides it from design-time
        /// property lists.
        /// </summary>
        [BrowsableAttribute(false)]
        public uint Handle
        {
            [return: HKEY()]
            get
            {
                uint Result = FHandle;
                return Result;
            }
            
            [param: HKEY()]
            set
            {
                FHandle = value;
            }
        }

        /// <summary>
        /// Stores the flag only; nothing in this class acts on its value.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool LazyWrite
        {
            get
            {
                bool Result = FLazyWrite;
                return Result;
            }
            
            set
            {
                FLazyWrite = value;
            }
        }

        /// <summary>
        /// Runs the Registry unit's static constructor the first time TRegKeyHandle is touched,
        /// whether through an instance or through its metaclass.
        /// </summary>
        static TRegKeyHandle()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        }

        public TRegKeyHandle()
        {
        }
    }

    /// <summary>
    /// Exception type of the Registry unit, adding class-level methods and formatted and
    /// help-context factories on top of System.Exception.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Registry")]
    public class ERegistryException : Exception
    {
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class RegistryExceptionMetaclass : Elrevia.Delphi.ClassReference
        {
            public static ERegistryException.RegistryExceptionMetaclass RegistryExceptionPrototype;

            public RegistryExceptionMetaclass()
            {
                FInstanceTypeHandle = typeof(ERegistryException).TypeHandle;
            }

            static RegistryExceptionMetaclass()
            {
                // Same order as the handle's metaclass: the prototype is set before
                // ERegistryException's static constructor runs the Registry unit's.
                RegistryExceptionPrototype = new ERegistryException.RegistryExceptionMetaclass();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ERegistryException).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result = new ERegistryException();
                return Result;
            }

            /// <summary>
            /// The three CreateInstance overloads match the three public constructors one to one,
            /// passing message and inner exception straight through.
            /// </summary>
            public virtual object CreateInstance(string message)
            {
                object Result = new ERegistryException(message);
                return Result;
            }

            public virtual object CreateInstance(string message, Exception innerException)
            {
                object Result = new ERegistryException(message, innerException);
                return Result;
            }
        }

        /// <summary>
        /// Factory methods take the metaclass as Self and leave message formatting and help-context
        /// handling to ExceptionHelper, returning the exception it builds.
        /// </summary>
        [TMethodAttribute(4u)]
        public static Exception CreateFmt(ERegistryException.RegistryExceptionMetaclass Self, [In] string Msg, [In] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        [TMethodAttribute(4u)]
        public static Exception CreateHelp(ERegistryException.RegistryExceptionMetaclass Self, [In] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        [TMethodAttribute(4u)]
        public static Exception CreateFmtHelp(ERegistryException.RegistryExceptionMetaclass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        /// <summary>
        /// Method form of the result code, read through ExceptionHelper from this instance.
        /// </summary>
        public int HResult()
        {
            return ExceptionHelper.HResult(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethodAttribute(4u)]
        public static string ClassName(ERegistryException.RegistryExceptionMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ERegistryException.RegistryExceptionMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ERegistryException.RegistryExceptionMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(ERegistryException.RegistryExceptionMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ERegistryException.RegistryExceptionMetaclass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(ERegistryException.RegistryExceptionMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(ERegistryException.RegistryExceptionMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Constructors pass straight to System.Exception; the parameterless one keeps Exception's
        /// default message.
        /// </summary>
        public ERegistryException()
        {
        }

        public ERegistryException(string message) : base(message)
        {
        }

        public ERegistryException(string message, Exception innerException) : base(message, innerException)
        {
        }

        static ERegistryException()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        }
    }

    /// <summary>
    /// Summary of a registry key: subkey and value counts, the longest subkey name, value name and
    /// data sizes, and a FILETIME stamp. Auto layout lets the runtime choose the field order in
    /// memory, so that order is not fixed.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TRegKeyInfo
    {
        public uint NumSubKeys;
        public uint MaxSubKeyLen;
        public uint NumValues;
        public uint MaxValueLen;
        public uint MaxDataLen;
        public _FILETIME FileTime;
        static TRegKeyInfo()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        }
    }

    /// <summary>
    /// Describes one registry value: its TRegDataType and its data size, held in a 32-bit unsigned
    /// field.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TRegDataInfo
    {
        public TRegDataType RegData;
        public uint DataSize;
        static TRegDataInfo()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        }
    }
}
