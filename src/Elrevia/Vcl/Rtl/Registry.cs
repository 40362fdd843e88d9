// The Registry unit's TRegistry on Microsoft.Win32.Registry (Mono keeps a registry of its own),
// The copy's TRegKeyHandle, ERegistryException, TRegKeyInfo and TRegDataInfo (003 Registry.cs)
// and unit class (003 Units/Registry.cs) stay where they are.
namespace Elrevia.Vcl.Registry
{
  // The unit's namespace, named by `using Elrevia.Vcl.Registry;`; its types are flat Elrevia.Vcl.
}

namespace Elrevia.Vcl
{
  using System;
  using System.Runtime.InteropServices;
  using Microsoft.Win32;
  using Elrevia.Delphi;

  /// <summary>
  /// Wraps Microsoft.Win32.Registry in the Delphi TRegistry shape. One RegistryKey at a time is
  /// held open below the root chosen by RootKey, and values are read and written by name on that
  /// key. OpenKey and OpenKeyReadOnly resolve a path through FullPath, then open or create the key.
  /// They make it current through ChangeKey, which first closes the previous key; changing RootKey
  /// or calling CloseKey drops it. Most value methods answer false, an empty list or rdUnknown when
  /// no key is open, while GetData and PutData raise ERegistryException.
  /// </summary>
  public enum TRegDataType : byte
  {
    rdUnknown,
    rdString,
    rdExpandString,
    rdInteger,
    rdBinary,
  }

  /// <summary>A registry key opened below RootKey, read and written by value name. Paths are
  /// relative to the open key unless they start with a backslash.</summary>
  [TUnitName("Elrevia.Vcl.Registry")]
  public class TRegistry
  {
    /// <summary>
    /// The class reference for TRegistry. The static constructor builds the single Instance, the
    /// constructor records TRegistry's type handle, and __n44d8890f883820620ec58307 returns a new
    /// TRegistry made with the default access.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class MetaClass : ClassReference
    {
      public static new MetaClass Instance;
      public MetaClass() { FInstanceTypeHandle = typeof(TRegistry).TypeHandle; }
      static MetaClass() { Instance = new MetaClass(); }
      public override object __n44d8890f883820620ec58307() { return new TRegistry(); }
    }

    /// <summary>
    /// Roots and access bits kept as uint values. RootKey is compared against the HKEY values, and
    /// OpenKey tests Access against KEY_SET_VALUE and KEY_CREATE_SUB_KEY to decide whether to open
    /// for writing.
    /// </summary>
    private const uint HKEY_CLASSES_ROOT = 0x80000000, HKEY_CURRENT_USER = 0x80000001, HKEY_LOCAL_MACHINE = 0x80000002,
      HKEY_USERS = 0x80000003, HKEY_CURRENT_CONFIG = 0x80000005, KEY_ALL_ACCESS = 0xF003F, KEY_SET_VALUE = 2, KEY_CREATE_SUB_KEY = 4;

    /// <summary>
    /// Starts at HKEY_CURRENT_USER, which is also what Root falls back to for any value it does not
    /// recognise.
    /// </summary>
    private uint FRootKey = HKEY_CURRENT_USER;
    /// <summary>
    /// The open key, or null when none is open. CloseKey closes it unless it is one of the shared
    /// root keys.
    /// </summary>
    private RegistryKey FCurrentKey;
    /// <summary>
    /// Path of FCurrentKey below the root, with no leading or trailing backslash. It is '' for the
    /// root itself and when no key is open.
    /// </summary>
    private string FCurrentPath = "";
    /// <summary>
    /// Read by each OpenKey call. Only the KEY_SET_VALUE and KEY_CREATE_SUB_KEY bits change what
    /// OpenKey does.
    /// </summary>
    public uint Access;
    public bool LazyWrite = true;

    /// <summary>
    /// Defaults to KEY_ALL_ACCESS, so keys opened by OpenKey are opened for writing.
    /// </summary>
    public TRegistry() : this(KEY_ALL_ACCESS) { }
    public TRegistry(uint AAccess) { Access = AAccess; }

    public uint RootKey
    {
      get { return FRootKey; }
      // Closes the open key before switching, because FCurrentKey and FCurrentPath belong to the
      // old root. Setting the same root again keeps the key open.
      set { if (value != FRootKey) { CloseKey(); FRootKey = value; } }
    }

    public RegistryKey CurrentKey => FCurrentKey;
    public string CurrentPath => FCurrentPath;

    /// <summary>
    /// Maps FRootKey to the shared RegistryKey of that hive. An unknown value such as 0 yields
    /// CurrentUser rather than failing.
    /// </summary>
    private RegistryKey Root()
    {
      switch (FRootKey)
      {
        case HKEY_CLASSES_ROOT: return Microsoft.Win32.Registry.ClassesRoot;
        case HKEY_LOCAL_MACHINE: return Microsoft.Win32.Registry.LocalMachine;
        case HKEY_USERS: return Microsoft.Win32.Registry.Users;
        case HKEY_CURRENT_CONFIG: return Microsoft.Win32.Registry.CurrentConfig;
        default: return Microsoft.Win32.Registry.CurrentUser;
      }
    }

    /// <summary>The full path below the root of Key: absolute when it starts with '\', else below
    /// the open key.</summary>
    private string FullPath(string Key)
    {
      Key = Key ?? "";
      // A path starting with a backslash, or any path while no key is open, is taken below the
      // root; otherwise it is joined to the open path. Example: with open path Software\A, Key B
      // gives Software\A\B, while \Software\C gives Software\C.
      string Path = Key.StartsWith("\\") || FCurrentKey == null ? Key : FCurrentPath + "\\" + Key;
      // Trimming both ends makes \X\ and X the same path. It also turns a bare backslash into '',
      // which OpenKey treats as the root itself.
      return Path.Trim('\\');
    }

    private void ChangeKey(RegistryKey Value, string Path)
    {
      // Closes the old key before taking the new one, so only one handle is held at a time.
      CloseKey();
      FCurrentKey = Value;
      FCurrentPath = Path;
    }

    public bool OpenKey(string Key, bool CanCreate)
    {
      string Path = FullPath(Key);
      // Opens for writing when Access has either the set-value or the create-subkey bit. The
      // default KEY_ALL_ACCESS has both, and the mask set by OpenKeyReadOnly has neither.
      bool Writable = (Access & (KEY_SET_VALUE | KEY_CREATE_SUB_KEY)) != 0;
      RegistryKey K;
      try
      {
        // An empty path opens the root itself, which CloseKey later leaves open. CreateSubKey
        // opens or makes the key whatever Writable says. OpenSubKey returns null for a missing
        // key.
        K = Path == "" ? Root() : CanCreate ? Root().CreateSubKey(Path) : Root().OpenSubKey(Path, Writable);
      }
      catch (Exception)
      {
        // Any exception, such as denied access, counts as not opened.
        K = null;
      }
      // The current key changes only on success, so a failed OpenKey keeps the previous key and
      // path.
      if (K != null)
        ChangeKey(K, Path);
      return K != null;
    }

    public bool OpenKeyReadOnly(string Key)
    {
      // Access is swapped for the call and restored in finally, so even an exception leaves the
      // caller's mask as it was.
      uint Saved = Access;
      Access = 0x20019; // KEY_READ
      try { return OpenKey(Key, false); }
      finally { Access = Saved; }
    }

    public void CloseKey()
    {
      // The root keys are static objects of Microsoft.Win32.Registry shared by every caller.
      // Closing one would break later use of it, so they are only dropped.
      if (FCurrentKey != null && !IsRoot(FCurrentKey))
        FCurrentKey.Close();
      FCurrentKey = null;
      FCurrentPath = "";
    }

    /// <summary>
    /// Compares references with the static root keys, so any other RegistryKey object counts as not
    /// a root.
    /// </summary>
    private static bool IsRoot(RegistryKey K) => K == Microsoft.Win32.Registry.CurrentUser || K == Microsoft.Win32.Registry.LocalMachine ||
      K == Microsoft.Win32.Registry.ClassesRoot || K == Microsoft.Win32.Registry.Users || K == Microsoft.Win32.Registry.CurrentConfig;

    public bool KeyExists(string Key)
    {
      try
      {
        // Opens a second, read-only handle only to test existence; the using block closes it, and
        // the current key is not changed.
        using (RegistryKey K = Root().OpenSubKey(FullPath(Key)))
          return K != null;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>Deletes Key with all its subkeys.</summary>
    public bool DeleteKey(string Key)
    {
      string Path = FullPath(Key);
      try
      {
        // Checked first so that a missing key yields false rather than an exception from
        // DeleteSubKeyTree.
        if (Root().OpenSubKey(Path) == null)
          return false;
        // Removes the key with every subkey and value below it. A relative name is resolved
        // against the open key by FullPath.
        Root().DeleteSubKeyTree(Path);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public bool DeleteValue(string Name)
    {
      // Returns false without calling DeleteValue when no key is open or the value is absent.
      if (FCurrentKey == null || FCurrentKey.GetValue(Name) == null)
        return false;
      try { FCurrentKey.DeleteValue(Name); return true; }
      catch (Exception) { return false; }
    }

    /// <summary>
    /// A null Name means the key's default (unnamed) value.
    /// </summary>
    public bool ValueExists(string Name) => FCurrentKey != null && FCurrentKey.GetValue(Name ?? "") != null;

    public void GetValueNames(TStrings Strings)
    {
      // Cleared first, so the list ends empty when no key is open; GetKeyNames below does the
      // same.
      Strings.Clear();
      if (FCurrentKey != null)
        foreach (string S in FCurrentKey.GetValueNames())
          Strings.Add(S);
    }

    public void GetKeyNames(TStrings Strings)
    {
      Strings.Clear();
      if (FCurrentKey != null)
        foreach (string S in FCurrentKey.GetSubKeyNames())
          Strings.Add(S);
    }

    public TRegDataType GetDataType(string ValueName)
    {
      TRegDataInfo Info = new TRegDataInfo();
      // Gives rdUnknown both when the value is missing and when its kind is outside the four
      // mapped ones.
      return GetDataInfo(ValueName, ref Info) ? Info.RegData : TRegDataType.rdUnknown;
    }

    public bool GetDataInfo(string ValueName, ref TRegDataInfo Value)
    {
      // Read without expanding environment names, so an expand string's size counts its stored
      // text.
      object V = FCurrentKey == null ? null : FCurrentKey.GetValue(ValueName ?? "", null, RegistryValueOptions.DoNotExpandEnvironmentNames);
      // Value is reset before any test, so on false the caller gets a zeroed record.
      Value = new TRegDataInfo();
      if (V == null)
        return false;
      switch (FCurrentKey.GetValueKind(ValueName ?? ""))
      {
        // Size in bytes of UTF-16 text with its terminating null: "abc" gives (3 + 1) * 2 = 8.
        case RegistryValueKind.String: Value.RegData = TRegDataType.rdString; Value.DataSize = (uint)((((string)V).Length + 1) * 2); break;
        case RegistryValueKind.ExpandString: Value.RegData = TRegDataType.rdExpandString; Value.DataSize = (uint)((((string)V).Length + 1) * 2); break;
        case RegistryValueKind.DWord: Value.RegData = TRegDataType.rdInteger; Value.DataSize = 4; break;
        case RegistryValueKind.Binary: Value.RegData = TRegDataType.rdBinary; Value.DataSize = (uint)((byte[])V).Length; break;
        // Other kinds, such as QWord or MultiString, still return true, but with rdUnknown and the
        // zeroed size.
        default: Value.RegData = TRegDataType.rdUnknown; break;
      }
      return true;
    }

    public bool GetKeyInfo(ref TRegKeyInfo Value)
    {
      Value = new TRegKeyInfo();
      // Returns false with a zeroed record when no key is open.
      if (FCurrentKey == null)
        return false;
      // Counts subkeys and values and keeps the longest name of each in characters. MaxDataLen is
      // the largest size from GetDataInfo: values of 4 and 8 bytes give 8.
      foreach (string S in FCurrentKey.GetSubKeyNames())
      {
        Value.NumSubKeys++;
        Value.MaxSubKeyLen = Math.Max(Value.MaxSubKeyLen, (uint)S.Length);
      }
      foreach (string S in FCurrentKey.GetValueNames())
      {
        TRegDataInfo Info = new TRegDataInfo();
        Value.NumValues++;
        Value.MaxValueLen = Math.Max(Value.MaxValueLen, (uint)S.Length);
        if (GetDataInfo(S, ref Info))
          Value.MaxDataLen = Math.Max(Value.MaxDataLen, Info.DataSize);
      }
      return true;
    }

    /// <summary>The value Name of the wanted kind; ERegistryException when it has another kind.</summary>
    private object GetData(string Name, TRegDataType Kind, TRegDataType Kind2)
    {
      TRegDataInfo Info = new TRegDataInfo();
      // Kind2 lets a caller accept two kinds: ReadString accepts string and expand string, while
      // ReadInteger passes rdInteger twice. A missing value or no open key also raises here.
      if (!GetDataInfo(Name, ref Info) || (Info.RegData != Kind && Info.RegData != Kind2))
        throw ERegistryException.CreateFmt(ERegistryException.RegistryExceptionMetaclass.RegistryExceptionPrototype,
          Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidRegType"), new object[] { Name });
      // Returned without expansion, so an expand string comes back with its %NAME% references
      // intact.
      return FCurrentKey.GetValue(Name ?? "", null, RegistryValueOptions.DoNotExpandEnvironmentNames);
    }

    private void PutData(string Name, object Data, RegistryValueKind Kind)
    {
      // Writing with no open key raises ERegistryException with the SRegSetDataFailed text
      // formatted with Name. Exceptions from SetValue itself pass to the caller.
      if (FCurrentKey == null)
        throw ERegistryException.CreateFmt(ERegistryException.RegistryExceptionMetaclass.RegistryExceptionPrototype,
          Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SRegSetDataFailed"), new object[] { Name });
      FCurrentKey.SetValue(Name ?? "", Data, Kind);
    }

    /// <summary>The string value Name; '' when there is none.</summary>
    public string ReadString(string Name) => ValueExists(Name) ? (string)GetData(Name, TRegDataType.rdString, TRegDataType.rdExpandString) : "";
    /// <summary>
    /// Raises ERegistryException when the value is missing or not a DWord, so unlike ReadString it
    /// has no default.
    /// </summary>
    public int ReadInteger(string Name) => (int)GetData(Name, TRegDataType.rdInteger, TRegDataType.rdInteger);
    /// <summary>
    /// Any non-zero DWord reads as true; a missing value raises through ReadInteger.
    /// </summary>
    public bool ReadBool(string Name) => ReadInteger(Name) != 0;
    /// <summary>
    /// A null Value is stored as an empty string.
    /// </summary>
    public void WriteString(string Name, string Value) => PutData(Name, Value ?? "", RegistryValueKind.String);
    public void WriteInteger(string Name, int Value) => PutData(Name, Value, RegistryValueKind.DWord);
    /// <summary>
    /// Stored as a DWord of 1 or 0, which ReadBool reads back.
    /// </summary>
    public void WriteBool(string Name, bool Value) => WriteInteger(Name, Value ? 1 : 0);

    /// <summary>
    /// Only closes the open key; the object stays usable and can open another.
    /// </summary>
    public void Free() => CloseKey();
  }
}
