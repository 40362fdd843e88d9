/*
 * Exception type for ini-file errors that adds class-reference-based factories and TObject-style
 * members to System.Exception. CreateFmt, CreateHelp and CreateFmtHelp take the class reference as
 * their first argument and return an exception built by ExceptionHelper, which the caller then
 * throws. The other members forward to TObjectHelper. The nested class-reference type mirrors the
 * three constructors with virtual factory overloads.
 */
namespace Elrevia.Vcl.IniFiles
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public class EIniFileException : System.Exception
    {
        /// <summary>
        /// Returns the exception rather than throwing it, in the same way that TParser.ErrorStr
        /// throws the result of EParserError.CreateFmt.
        /// </summary>
        public static System.Exception CreateFmt(EIniFileException._ self, [In()] string Msg, [In()] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(self, Msg, Args);
        }

        public static System.Exception CreateHelp(EIniFileException._ self, [In()] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(self, Msg, AHelpContext);
        }

        public static System.Exception CreateFmtHelp(EIniFileException._ self, [In()] string Msg, [In()] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(self, Msg, Args, AHelpContext);
        }

        /// <summary>
        /// `new` hides Exception's HResult property with a method whose value comes from
        /// ExceptionHelper.HResult for this instance.
        /// </summary>
        public new int HResult()
        {
            return ExceptionHelper.HResult(this);
        }

        /// <summary>
        /// Free, ClassType, FieldAddress and Dispatch pass this exception to TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static members take a class reference instead of an instance and forward it
        /// unchanged.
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

        /// <summary>
        /// Forces Unit's static constructor to run before EIniFileException is first used.
        /// </summary>
        static EIniFileException()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// The three constructors match System.Exception's, and each is called by one factory
        /// overload in the nested type.
        /// </summary>
        public EIniFileException()
        {
        }

        public EIniFileException(string message) :
            base(message)
        {
        }

        public EIniFileException(string message, System.Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Class-reference type. Instance is created in its static constructor and records
        /// EIniFileException's type handle, so code holding only the class reference can create the
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class _ : _TClass
        {
            public static _ Instance;

            public _()
            {
                FInstanceTypeHandle = typeof(EIniFileException).TypeHandle;
            }

            static _()
            {
                Instance = new _();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIniFileException).TypeHandle);
            }

            /// <summary>
            /// Virtual so a derived class-reference type can replace the factory with one that
            /// builds its own exception type.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new EIniFileException();
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                return new EIniFileException(message);
            }

            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                return new EIniFileException(message, innerException);
            }
        }
    }
}
