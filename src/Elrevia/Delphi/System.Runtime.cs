using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi.Units
{
  /// <summary>The System unit's run-time support: current exception, unit finalization, Halt,
  /// resource strings, class references and class helpers.</summary>
  public partial class System
  {
    public static bool IsConsole;
    private static global::System.Threading.Thread FMainThread = global::System.Threading.Thread.CurrentThread;

    /// <summary>The thread that started the program (that initialized the System unit).</summary>
    public static global::System.Threading.Thread MainThread()
    {
      return FMainThread;
    }

    #region Current exception
    [global::System.ThreadStatic]
    private static object FExceptObject;

    /// <summary>The exception object being handled (set on entry to a handler, cleared on exit);
    /// the copy's code spells it in several ways.</summary>
    public static object ExceptObject { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object ExceptionObject { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object RaiseExceptionObject { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object CurrentException { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object Exception { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object __Exception { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object JmpBuf { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object byc { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object anv { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object cqc { get { return FExceptObject; } set { FExceptObject = value; } }
    public static object bem { get { return FExceptObject; } set { FExceptObject = value; } }
    #endregion

    #region Unit finalization and Halt
    private static readonly List<_FinalizeHandler> Finalizers = new List<_FinalizeHandler>();
    private static bool FinalizersHooked;

    /// <summary>Registers a unit's finalization; the finalizations run in reverse order when the
    /// program ends (or at Halt).</summary>
    public static void AddFinalization(_FinalizeHandler Handler)
    {
      lock (Finalizers)
      {
        Finalizers.Add(Handler);
        if (!FinalizersHooked)
        {
          FinalizersHooked = true;
          global::System.AppDomain.CurrentDomain.ProcessExit += delegate { RunFinalizers(); };
        }
      }
    }
    public static void AddFinalize(_FinalizeHandler Handler) { AddFinalization(Handler); }
    public static void AddExitProc(_FinalizeHandler Handler) { AddFinalization(Handler); }

    private static void RunFinalizers()
    {
      while (true)
      {
        _FinalizeHandler Handler;
        lock (Finalizers)
        {
          if (Finalizers.Count == 0)
            return;
          Handler = Finalizers[Finalizers.Count - 1];
          Finalizers.RemoveAt(Finalizers.Count - 1);
        }
        try
        {
          Handler();
        }
        catch (global::System.Exception)
        {
          // A failing finalization does not stop the others.
        }
      }
    }

    /// <summary>Ends the program with ExitCode after running the unit finalizations.</summary>
    public static void Halt(int ExitCode)
    {
      RunFinalizers();
      global::System.Environment.Exit(ExitCode);
    }
    public static void PascalHalt(int ExitCode) { Halt(ExitCode); }

    /// <summary>Assert's failure: raises with the message, file and line.</summary>
    public static void _Assert(string Message, string FileName, int LineNumber)
    {
      throw new global::System.Exception(string.Format("{0} ({1}, line {2})", Message, FileName, LineNumber));
    }
    #endregion

    #region Resource strings
    private static readonly Dictionary<string, string> ResStrings = new Dictionary<string, string>();

    /// <summary>Registers the text of a resource string under its key "Unit:Name" (e.g.
    /// "Elrevia.Vcl.Consts:SMsgDlgOK"). The resource-string units call it from their class
    /// constructors.</summary>
    public static void RegisterResString(string Key, string Text)
    {
      lock (ResStrings)
        ResStrings[Key] = Text;
    }

    /// <summary>Registers KeyPrefix + Name -> Text for each (Name, Text) pair, e.g.
    /// ("Elrevia.Vcl.Consts:", {"SOKButton", "OK", ...}).</summary>
    public static bool RegisterResourceStrings(string KeyPrefix, string[] NameTextPairs)
    {
      for (int I = 0; I + 1 < NameTextPairs.Length; I += 2)
        RegisterResString(KeyPrefix + NameTextPairs[I], NameTextPairs[I + 1]);
      return true;
    }

    /// <summary>The text of the resource string Key of unit AUnit (whose class constructors run
    /// first, so that they register their texts); the key's name part when none is registered.</summary>
    public static string LoadResString(global::System.Type AUnit, string Key)
    {
      for (global::System.Type T = AUnit; T != null && T != typeof(object); T = T.BaseType)
        RuntimeHelpers.RunClassConstructor(T.TypeHandle);
      string Text;
      lock (ResStrings)
        if (ResStrings.TryGetValue(Key ?? "", out Text))
          return Text;
      int Colon = Key == null ? -1 : Key.LastIndexOf(':');
      return Colon < 0 ? Key ?? "" : Key.Substring(Colon + 1);
    }
    public static string ResString(global::System.Type AUnit, string Key) { return LoadResString(AUnit, Key); }
    public static string LoadResourceString(global::System.Type AUnit, string Key) { return LoadResString(AUnit, Key); }
    public static string GetResourceString(global::System.Type AUnit, string Key) { return LoadResString(AUnit, Key); }
    #endregion

    #region Class references and helpers
    public static ClassReference GetMetaFromObject(object AObject) { return ClassOf(AObject); }
    public static ClassReference TypeInfo(object AObject) { return ClassOf(AObject); }

    /// <summary>A stored class reference as such (TClass(Obj)); for any other object, its class.</summary>
    public static ClassReference AsClassReference(object AObject)
    {
      return AObject as ClassReference ?? ClassOf(AObject);
    }

    /// <summary>The class helper of type AHelper acting on AInstance (its FInstance).</summary>
    public static object HelperCast(object AInstance, global::System.Type AHelper)
    {
      TClassHelperBase Helper = (TClassHelperBase)global::System.Activator.CreateInstance(AHelper, true);
      Helper.FInstance = AInstance;
      return Helper;
    }

    /// <summary>The error for an instance that does not support the interface asked for.</summary>
    public static global::System.Exception IncompatibleTypes(object Instance, global::System.Type IntfType)
    {
      return new global::System.InvalidCastException(string.Format("{0} does not support {1}", Instance == null ? "nil" : Instance.GetType().Name, IntfType == null ? "" : IntfType.Name));
    }
    #endregion
  }
}
