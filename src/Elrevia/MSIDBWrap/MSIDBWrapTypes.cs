using System;
using System.Runtime.InteropServices;

namespace MSIDBWrap
{
    /// <summary>
    /// The records MSIDBWrap.dll takes by ref (undeclared in the copy), laid out as the library
    /// (stubs/native/MSIDBWrap.c) reads them. An action's context: the database handle, the
    /// feature its component joins, the component's condition and attributes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TMSIDBActionCtx
    {
        public int hMSIDBHandle;
        public string lpFeature;
        public string lpCondition;
        public uint dwAttributes;
    }

    /// <summary>The version ("a.b.c.d") and size of a file to install.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TMSIDBWrapFileInfo
    {
        public string lpFileVersion;
        public long uiFileSize;
    }

    /// <summary>
    /// A registry value; dwType is MSIDBWrapRegistryValue_*: iValue (Integer), lpValue (String;
    /// StringArray items separated by '\n'), cbData bytes at lpData (Binary).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TMSIDBRegValue
    {
        public uint dwType;
        public int iValue;
        public string lpValue;
        public uint cbData;
        public IntPtr lpData;
    }

    /// <summary>A shortcut's hot key: the virtual key and the MSIDBWrapHotKeyModifiers_* bits.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMSIDBWrapShortcutHotKey
    {
        public uint wVirtualKey;
        public uint wModifiers;
    }
}
