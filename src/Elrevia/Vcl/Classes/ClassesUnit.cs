/*
 * Keeps process-wide registries behind static fields guarded by locks. These are the groups of
 * registered classes used to look up component classes by name, a cache of program types found by
 * simple name, the identifier-to-integer maps, and a lazily built table of named constants.
 * InitInheritedComponent reads a component's layout resources from its ancestor levels down to its
 * own class, delaying the Loaded notifications until every level is read. The thread queue works
 * in two halves: other threads append TSyncProc entries to SyncList under ThreadLock and set
 * SyncEvent, and CheckSynchronize, on the main thread only, takes the whole list and runs each
 * entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes
{
  /// <summary>
  /// The Classes unit: class registration (groups of classes as in Delphi), identifier maps,
  /// the form-layout loader entry (InitInheritedComponent), parser helpers and the thread
  /// synchronization queue that TThread.Synchronize fills and CheckSynchronize empties.
  /// </summary>
  public class Unit
  {
    /// <summary>
    /// RegGroups[0] is the default group built in the static constructor; registration falls back
    /// on it, and every access is made under lock(RegGroups).
    /// </summary>
    internal static readonly List<TRegGroup> RegGroups = new List<TRegGroup>();
    /// <summary>
    /// The class last given to ActivateClassGroup; it starts at MarshalByRefObject.
    /// </summary>
    internal static ClassReference ActiveClass;

    static Unit()
    {
      TRegGroup Group = new TRegGroup(ClassOf(typeof(MarshalByRefObject)));
      Group.Active = true;
      RegGroups.Add(Group);
      ActiveClass = ClassOf(typeof(MarshalByRefObject));
    }

    internal static ClassReference ClassOf(Type T)
    {
      return Elrevia.Delphi.Units.System.ClassTypeInternal(T.TypeHandle);
    }

    // ---- class registration ----
    static TRegGroup FindGroup(ClassReference AClass)
    {
      TRegGroup Result = null;
      foreach (TRegGroup G in RegGroups)
        Result = TRegGroup.BestGroup(null, Result, G, AClass);
      return Result;
    }

    public static void RegisterClass([TAliasType(typeof(TPersistentClass))] ClassReference AClass)
    {
      lock (RegGroups)
      {
        // When no group fits, the class goes into the default group; the Registered check keeps a
        // second call from registering it again.
        TRegGroup G = FindGroup(AClass) ?? RegGroups[0];
        if (!G.Registered(AClass))
          G.RegisterClass(AClass);
      }
    }

    public static void RegisterClass(Type AClass) { RegisterClass(ClassOf(AClass)); }

    public static void RegisterClasses(params ClassReference[] AClasses)
    {
      foreach (ClassReference C in AClasses)
        RegisterClass(C);
    }

    public static void RegisterClasses(params Type[] AClasses)
    {
      foreach (Type T in AClasses)
        RegisterClass(T);
    }

    public static void RegisterClassAlias([TAliasType(typeof(TPersistentClass))] ClassReference AClass, [In] string Alias)
    {
      lock (RegGroups)
        (FindGroup(AClass) ?? RegGroups[0]).RegisterClassAlias(AClass, Alias);
    }

    public static void UnRegisterClass([TAliasType(typeof(TPersistentClass))] ClassReference AClass)
    {
      lock (RegGroups)
        foreach (TRegGroup G in RegGroups)
          G.UnregisterClass(AClass);
    }

    /// <summary>The registered class of that name (case-insensitive) in an active group, or null.</summary>
    public static ClassReference GetClass([In] string AClassName)
    {
      // Groups are searched in list order, and the first active group holding the name wins;
      // inactive groups are skipped even when they hold the class.
      lock (RegGroups)
        foreach (TRegGroup G in RegGroups)
          if (G.Active)
          {
            ClassReference Result = G.GetClass(AClassName);
            if (Result != null)
              return Result;
          }
      return null;
    }

    public static ClassReference FindClass([In] string ClassName)
    {
      ClassReference Result = GetClass(ClassName);
      if (Result == null)
        throw new EClassNotFound(string.Format("Class {0} not found", ClassName));
      return Result;
    }

    public static void StartClassGroup(ClassReference AClass)
    {
      lock (RegGroups)
      {
        foreach (TRegGroup G in RegGroups)
          if (G.FGroupClasses.IndexOf(AClass) == 0)
            return;
        RegGroups.Add(new TRegGroup(AClass));
      }
    }

    public static void GroupDescendentsWith(ClassReference AClass, ClassReference AClassGroup)
    {
      lock (RegGroups)
      {
        TRegGroup G = FindGroup(AClassGroup);
        // When no group fits AClassGroup, AClass is not added anywhere.
        if (G != null)
          G.AddClass(AClass);
      }
    }

    public static ClassReference ActivateClassGroup(ClassReference AClass)
    {
      lock (RegGroups)
      {
        ClassReference Result = ActiveClass;
        // Activating the already active class changes nothing; the previous class is returned
        // either way, so a caller can restore it.
        if (!Equals(ActiveClass, AClass))
        {
          ActiveClass = AClass;
          foreach (TRegGroup G in RegGroups)
            G.Active = G.InGroup(AClass);
        }
        return Result;
      }
    }

    /// <summary>A type of the program (or of loaded assemblies) by simple name that derives from BaseType.</summary>
    public static Type FindTypeByName([In] string Name, Type BaseType)
    {
      // For example, Name "TButton" gives the key "<BaseType's full name>|tbutton"; misses are
      // cached as null too, so each key is searched only once.
      string Key = BaseType.FullName + "|" + Name.ToLowerInvariant();
      Type Result;
      lock (TypesByName)
        if (!TypesByName.TryGetValue(Key, out Result))
          TypesByName[Key] = Result = SearchTypeByName(Name, BaseType);
      return Result;
    }

    static readonly Dictionary<string, Type> TypesByName = new Dictionary<string, Type>();

    static Type SearchTypeByName(string Name, Type BaseType)
    {
      // The entry assembly is searched first; GetEntryAssembly can return null, and that case is
      // skipped.
      foreach (Assembly A in new[] { Assembly.GetEntryAssembly(), typeof(Unit).Assembly })
      {
        if (A == null)
          continue;
        Type[] Types;
        try { Types = A.GetTypes(); }
        catch (ReflectionTypeLoadException E) { Types = E.Types; }
        foreach (Type T in Types)
          if (T != null && string.Equals(T.Name, Name, StringComparison.OrdinalIgnoreCase) && BaseType.IsAssignableFrom(T) && !T.IsAbstract)
            return T;
      }
      return null;
    }

    // ---- the form layouts ----
    /// <summary>
    /// Reads the layouts (DFM text resources named `ClassName.dfm`) of Instance's class and of its
    /// ancestors below RootAncestor, ancestors first, into Instance; false when there is none.
    /// </summary>
    public static bool InitInheritedComponent(Component Instance, ClassReference RootAncestor)
    {
      List<Type> Levels = new List<Type>();
      Type Stop = RootAncestor != null ? RootAncestor.InstanceType() : typeof(Component);
      for (Type T = Instance.GetType(); T != null && T != Stop && T != typeof(Component); T = T.BaseType)
        Levels.Insert(0, T);
      bool Result = false;
      // A shared GlobalLoaded list makes each ReadRootComponent collect its components instead of
      // calling Loaded. A nested call reuses the outer list, and only the outermost call
      // (SavedLoaded null) sends the notifications.
      List<Component> SavedLoaded = TReader.GlobalLoaded;
      List<Component> Loaded = SavedLoaded ?? new List<Component>();
      TReader.GlobalLoaded = Loaded;
      try
      {
        foreach (Type T in Levels)
        {
          // The resource is named after the simple type name, for example "TForm1.dfm", and is
          // looked up in that type's assembly.
          byte[] Data = TResourceStream.FindResource(T.Name + ".dfm", null, T.Assembly);
          if (Data != null)
          {
            TReader.ReadComponentResText(TStrings.DecodeText(Data, System.Text.Encoding.UTF8), Instance);
            Result = true;
          }
        }
      }
      finally
      {
        // GlobalLoaded is restored even when a read throws, but then the Loaded notifications
        // below are not sent.
        TReader.GlobalLoaded = SavedLoaded;
      }
      // Loaded runs once for all levels, after GlobalLoaded is restored, so loads started from
      // Loaded handlers are independent.
      if (SavedLoaded == null)
        TReader.NotifyLoaded(Loaded);
      return Result;
    }

    public static bool InitInheritedComponent(Component Instance, Type RootAncestor)
    {
      return InitInheritedComponent(Instance, ClassOf(RootAncestor));
    }

    // ---- identifier maps ----
    internal static readonly Dictionary<Type, KeyValuePair<TIdentToInt, TIntToIdent>> IntConsts = new Dictionary<Type, KeyValuePair<TIdentToInt, TIntToIdent>>();

    public static TIdentToInt FindIdentToInt(Type AIntegerType)
    {
      KeyValuePair<TIdentToInt, TIntToIdent> P;
      lock (IntConsts)
        return IntConsts.TryGetValue(AIntegerType, out P) ? P.Key : null;
    }

    internal static bool IdentToIntOf(Type T, string Ident, ref int Int)
    {
      TIdentToInt F = FindIdentToInt(T);
      // Returns false both when no converter exists and when the converter rejects Ident.
      return F != null && F(Ident, ref Int);
    }

    static Dictionary<string, object> UnitConsts;

    /// <summary>A constant of the program's unit classes (mrOk, crHandPoint, clBtnFace …) by name, or null.</summary>
    internal static object FindUnitConst(string Ident)
    {
      lock (IntConsts)
      {
        // The table is built once, on first use, under the IntConsts lock; names are matched
        // case-insensitively.
        if (UnitConsts == null)
        {
          UnitConsts = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
          foreach (Assembly A in new[] { typeof(Unit).Assembly, Assembly.GetEntryAssembly() })
          {
            if (A == null)
              continue;
            Type[] Types;
            try { Types = A.GetTypes(); }
            catch (ReflectionTypeLoadException E) { Types = E.Types; }
            foreach (Type T in Types)
              if (T != null && (T.Name == "Unit" || T.Namespace == "Elrevia.Vcl.Units"))
                foreach (FieldInfo F in T.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                  if (F.IsLiteral && (F.FieldType.IsPrimitive || F.FieldType.IsEnum) && !UnitConsts.ContainsKey(F.Name))
                    UnitConsts[F.Name] = F.GetRawConstantValue();
          }
        }
        object Result;
        return UnitConsts.TryGetValue(Ident, out Result) ? Result : null;
      }
    }

    public static bool IntToIdent(int Int, ref string Ident, TIdentMapEntry[] Map)
    {
      // The first entry with a matching value wins; Ident is left unchanged when none matches.
      foreach (TIdentMapEntry E in Map)
        if (E.Value == Int)
        {
          Ident = E.Name;
          return true;
        }
      return false;
    }

    // ---- parser helpers ----
    /// <summary>The start of the line holding BufPos (just after the previous line feed).</summary>
    public static int LineStart(byte[] Buffer, int BufPos)
    {
      int P = BufPos;
      // 10 is the line feed; for "ab\ncd" with BufPos 4, the result is 3.
      while (P > 0 && Buffer[P - 1] != 10)
        P--;
      return P;
    }

    static int HexValue(byte B)
    {
      if (B >= '0' && B <= '9') return B - '0';
      if (B >= 'A' && B <= 'F') return B - 'A' + 10;
      if (B >= 'a' && B <= 'f') return B - 'a' + 10;
      return -1;
    }

    /// <summary>Decodes up to Count hex pairs of Text into Buffer; returns the number of bytes decoded.</summary>
    public static int HexToBin(byte[] Text, int TextOffset, byte[] Buffer, int BufOffset, int Count)
    {
      int I = 0;
      // Decoding stops after Count pairs or when fewer than two text bytes remain; Buffer must
      // hold BufOffset + Count bytes.
      for (; I < Count && TextOffset + 1 < Text.Length; I++, TextOffset += 2)
      {
        int H = HexValue(Text[TextOffset]), L = HexValue(Text[TextOffset + 1]);
        // The first non-hex character ends decoding: "1Fz0" with Count 2 stores 0x1F and returns
        // 1.
        if (H < 0 || L < 0)
          break;
        Buffer[BufOffset + I] = (byte)((H << 4) | L);
      }
      return I;
    }

    public static bool DelegatesEqual(Delegate A, Delegate B)
    {
      // Two nulls count as equal; otherwise Delegate.Equals compares target and method.
      return A == null ? B == null : A.Equals(B);
    }

    // ---- thread synchronization ----
    internal static readonly ThreadPriority[] Priorities =
    {
      ThreadPriority.Lowest, ThreadPriority.BelowNormal, ThreadPriority.Normal, ThreadPriority.AboveNormal, ThreadPriority.Highest
    };
    internal static readonly object ThreadLock = new object();
    /// <summary>
    /// The pending TSyncProc entries; CheckSynchronize takes the whole list and sets the field back
    /// to null, so null means nothing is pending.
    /// </summary>
    internal static TList SyncList;
    /// <summary>
    /// A manual-reset event: it stays set until CheckSynchronize resets it.
    /// </summary>
    internal static readonly ManualResetEvent SyncEvent = new ManualResetEvent(false);

    /// <summary>Called when a thread has queued a method for the main thread (TApplication sets it to wake its loop).</summary>
    public static TNotifyEvent WakeMainThread;

    internal static void SignalSyncEvent()
    {
      SyncEvent.Set();
    }

    /// <summary>Runs, on the main thread, the methods other threads queued through Synchronize; true when any ran.</summary>
    public static bool CheckSynchronize(int Timeout = 0)
    {
      // The queued methods must run on the System unit's main thread, so any other caller is
      // refused.
      if (Thread.CurrentThread != Elrevia.Delphi.Units.System.MainThread())
        throw new EThread("CheckSynchronize called from a thread other than the main thread");
      // With a positive Timeout the call waits up to that many milliseconds for a signal; with 0
      // it never blocks.
      if (Timeout > 0)
        SyncEvent.WaitOne(Timeout, false);
      // Resetting before taking the list means that a thread queuing after this point sets the
      // event again, so its entry is picked up by this call or the next one and is never missed.
      SyncEvent.Reset();
      TList LocalSyncList = null;
      lock (ThreadLock)
      {
        // The list is swapped under the lock and run outside it, so methods can queue further
        // work; that work lands in a new list for the next call.
        LocalSyncList = SyncList;
        SyncList = null;
      }
      if (LocalSyncList == null || LocalSyncList.Count == 0)
        return false;
      for (int I = 0; I < LocalSyncList.Count; I++)
      {
        TSyncProc SyncProc = (TSyncProc)LocalSyncList[I];
        try
        {
          SyncProc.SyncRec.FMethod();
        }
        catch (Exception E)
        {
          // A queued entry has no waiting caller, so its exception propagates out of
          // CheckSynchronize; for a synchronous one, the exception is stored for the waiting
          // thread.
          if (SyncProc.Queued)
            throw;
          SyncProc.SyncRec.FSynchronizeException = E;
        }
        // The signal is set after any exception is stored, so the waiting thread sees it as soon
        // as it wakes.
        if (SyncProc.Signal != null)
          SyncProc.Signal.Set();
      }
      return true;
    }
  }

  /// <summary>A method that a thread asks the main thread to run.</summary>
  public struct TSynchronizeRecord
  {
    public TThread FThread;
    public TThreadMethod FMethod;
    public object FSynchronizeException;
  }

  internal class TSyncProc
  {
    public TSynchronizeRecord SyncRec;
    public bool Queued;
    public ManualResetEvent Signal;
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The Units.Classes spelling of the Classes unit class.</summary>
  public class Classes : Elrevia.Vcl.Classes.Unit
  {
  }
}
