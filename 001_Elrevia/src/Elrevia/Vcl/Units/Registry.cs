/*
 * Converts between TRegDataType and the Win32 registry value type codes, tests whether a key path
 * is relative, and raises the invalid-type read error.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
    public class Registry
    { 
        internal static readonly string[] Values = {"0", "1"};

        /// <summary>
        /// Looks up the localised format string by resource name, formats it with Name and throws,
        /// so it never returns normally.
        /// </summary>
        internal static void ReadError([In] string Name)
        {
            string Message = Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidRegType");
            throw ERegistryException.CreateFmt(ERegistryException.TCreateKind.CreateFmt, Message, new object[] { Name });
        }
        /// <summary>
        /// Null, empty and any value not starting with a backslash count as relative: "Software\X"
        /// is relative, while "\Software" is not.
        /// </summary>
        internal static bool IsRelative([In] string Value)
        {
            bool result = string.IsNullOrEmpty(Value) || Value[0] != '\\';
            return result;
        }

        /// <summary>
        /// Types without a mapping become REG_NONE, which DataTypeToRegData turns back into
        /// rdUnknown.
        /// </summary>
        internal static int RegDataToDataType(TRegDataType Value)
        {
            int result = Value switch
            {
                TRegDataType.rdString => Windows.REG_SZ,
                TRegDataType.rdExpandString => Windows.REG_EXPAND_SZ,
                TRegDataType.rdInteger => Windows.REG_DWORD,
                TRegDataType.rdBinary => Windows.REG_BINARY,
                _ => Windows.REG_NONE,
            };
            return result;
        }

        /// <summary>
        /// Any code other than the four mapped ones yields rdUnknown.
        /// </summary>
        internal static TRegDataType DataTypeToRegData(int Value)
        {
            TRegDataType result;
            if (Value == (Windows.REG_SZ))
                result = TRegDataType.rdString;
            else if (Value == Windows.REG_EXPAND_SZ)
                result = TRegDataType.rdExpandString;
            else if (Value == Windows.REG_DWORD)
                result = TRegDataType.rdInteger;
            else if (Value == Windows.REG_BINARY)
                result = TRegDataType.rdBinary;
            else
                result = TRegDataType.rdUnknown;
            return result;
        }
    }

    public class IniFiles
    {
        internal static readonly string[] Values = {"0", "1"};
    }
}
