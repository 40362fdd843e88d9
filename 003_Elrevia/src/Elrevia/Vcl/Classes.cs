/*
 * Keeps a registry of classes by name, grouped under root classes, along with the filer exception
 * types and a locked list. A TRegGroup maps class names and aliases case-insensitively to
 * TRegClassEntry objects. BestGroup picks, between two groups, the one whose root class is the
 * closest ancestor of a given class. Each entry holds a class reference and can rebuild it from a
 * stored type name when the reference is empty. A conflicting registration under one name makes
 * SetClassRef throw an EFilerError built through its metaclass. TThreadList guards a TList with
 * the monitor of the TThreadList object itself, and each nested metaclass creates instances of its
 * outer class.
 */
using System;

namespace Elrevia.Vcl
{
  using System.Runtime;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Security;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Units;

  #region Support classes

  /// <summary>
  /// A named set of registered classes, plus the root classes that decide which classes belong to
  /// the group. Names and aliases share one lookup table, so a key can resolve either way.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  internal class TRegGroup
  {
    /// <summary>
    /// Chooses between two groups for AClass by asking each for its closest root ancestor of AClass
    /// (BestClass) and keeping the group whose root is more derived. A null group, or one with no
    /// matching root, loses to the other, and if neither matches the result is null. Example: B
    /// derives from A, and AClass derives from B; Group1 yields A and Group2 yields B. A does not
    /// inherit from B, so Group2 is returned. When class1 inherits from class2, Group1 wins.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static TRegGroup BestGroup(TRegGroup.GroupMetaclass Self, TRegGroup Group1, TRegGroup Group2, [TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      ClassReference class1;
      if (Group1 != null)
      {
        class1 = Group1.BestClass(AClass);
      }
      else
      {
        class1 = null;
      }
      ClassReference class2;
      if (Group2 != null)
      {
        class2 = Group2.BestClass(AClass);
      }
      else
      {
        class2 = null;
      }
      TRegGroup Result1;
      if (class1 == null)
      {
        if (class2 == null)
        {
          Result1 = null;
        }
        else
        {
          Result1 = Group2;
        }
      }
      else if (class2 == null)
      {
        Result1 = Group1;
      }
      else if (TObjectHelper.InheritsFrom(class1, class2))
      {
        Result1 = Group1;
      }
      else
      {
        Result1 = Group2;
      }
      return Result1;
    }

    /// <summary>
    /// Maps each registered class name and each alias, compared case-insensitively, to its
    /// TRegClassEntry, so an aliased entry appears once per key.
    /// </summary>
    internal Hashtable FClassList;
    /// <summary>
    /// Holds only the aliases, each mapped to the same entry object as in FClassList, so
    /// UnregisterClass can find them and drop them together with the class.
    /// </summary>
    internal Hashtable FAliasList;
    /// <summary>
    /// Root classes of the group: a class is in the group when it inherits from any of them. The
    /// constructor adds its class as the first root.
    /// </summary>
    internal TList FGroupClasses;
    /// <summary>
    /// Stored and read through Active; nothing else in this class reads it.
    /// </summary>
    internal bool FActive;

    /// <summary>
    /// Walks every root and, among the roots AClass inherits from, keeps the most derived one,
    /// replacing the current pick when a later root inherits from it. Example: roots are [A, B], B
    /// derives from A, and AClass derives from B. A matches first, then B matches and inherits from
    /// A, so B is returned. Returns null when no root matches or the list is empty.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    internal ClassReference BestClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      ClassReference class1;
      int num2;
      ClassReference Result1 = null;
      for (num2 = 0; num2 < this.FGroupClasses.Count; num2++)
      {
        class1 = Elrevia.Delphi.Units.System.AsClassReference(this.FGroupClasses[num2]);
        if (TObjectHelper.InheritsFrom(AClass, class1))
        {
          if ((Result1 == null) || TObjectHelper.InheritsFrom(class1, Result1))
          {
            Result1 = class1;
          }
        }
      }
      return Result1;
    }

    /// <summary>
    /// Both tables hash and compare keys case-insensitively, so names that differ only in letter
    /// case land on the same key.
    /// </summary>
    public TRegGroup([TAliasType(typeof(ClassReference))] ClassReference AClass)
      : base()
    {
      this.FClassList = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
      this.FAliasList = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
      this.FGroupClasses = new TList();
      this.FGroupClasses.Add(AClass);
    }

    public void AddClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      this.FGroupClasses.Add(AClass);
    }

    /// <summary>
    /// Looks up a class name or alias case-insensitively; for a missing key the Hashtable indexer
    /// gives null, so the result is null.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference GetClass([In] string AClassName)
    {
      ClassReference Result1;
      TRegClassEntry obj1;
      obj1 = this.FClassList[AClassName] as TRegClassEntry;
      if (obj1 != null)
      {
        Result1 = obj1.GetClassRef();
        // An entry whose reference resolves to null is dropped from FClassList, so the name stops
        // counting as registered. The alias table is left as it is.
        if (Result1 == null)
        {
          this.FClassList.Remove(AClassName);
        }
      }
      else
      {
        Result1 = null;
      }
      return Result1;
    }

    /// <summary>
    /// Passes every resolvable class to Proc in hashtable order, which is unspecified. Aliases
    /// share the table, so a class with aliases is passed once for its name and once for each
    /// alias. Proc must not register or unregister in this group during the loop: changing a
    /// Hashtable while enumerating its values throws InvalidOperationException.
    /// </summary>
    public void GetClasses(TGetClass Proc)
    {
      TRegClassEntry obj1;
      ClassReference class1;
      if (this.FClassList.Count > 0)
      {
        foreach (object de1 in this.FClassList.Values)
        {
          obj1 = de1 as TRegClassEntry;
          class1 = obj1.GetClassRef();
          if (class1 != null)
          {
            Proc(class1);
          }
        }
      }
    }

    /// <summary>
    /// Returns true as soon as AClass inherits from any root, and false when none does or the group
    /// has no roots.
    /// </summary>
    public bool InGroup([TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      int num2;
      bool Result1 = true;
      for (num2 = 0; num2 < this.FGroupClasses.Count; num2++)
      {
        if (TObjectHelper.InheritsFrom(AClass, Elrevia.Delphi.Units.System.AsClassReference(this.FGroupClasses[num2])))
        {
          return Result1;
        }
      }
      Result1 = false;
      return Result1;
    }

    /// <summary>
    /// Entries are keyed by the name TObjectHelper.ClassName gives for AClass, looked up
    /// case-insensitively.
    /// </summary>
    public void RegisterClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      TRegClassEntry obj1;
      string text1;
      text1 = TObjectHelper.ClassName(AClass);
      // Registering the same name again reuses the existing entry. SetClassRef raises EFilerError
      // with SDuplicateClass if that entry still holds a different class.
      obj1 = this.FClassList[text1] as TRegClassEntry;
      if (obj1 == null)
      {
        this.FClassList[text1] = new TRegClassEntry(AClass);
      }
      else
      {
        obj1.SetClassRef(AClass);
      }
    }

    /// <summary>
    /// Clears the entry's reference before removing its name, then removes every alias that points
    /// at that same entry object.
    /// </summary>
    public void UnregisterClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      int num1;
      TRegClassEntry obj1 = this.FClassList[TObjectHelper.ClassName(AClass)] as TRegClassEntry;
      if (obj1 != null)
      {
        obj1.SetClassRef(null);
        this.FClassList.Remove(TObjectHelper.ClassName(AClass));
        if (this.FAliasList.Count > 0)
        {
          // Alias keys are copied into an array first, because removing from a Hashtable while
          // enumerating its Keys collection would throw.
          string[] text1 = new string[this.FAliasList.Count];
          this.FAliasList.Keys.CopyTo(text1, 0);
          for (num1 = 0; num1 < text1.Length; num1++)
          {
            // TRegClassEntry defines no Equals, so this compares references and only aliases of
            // this exact entry match.
            if (object.Equals(this.FAliasList[text1[num1]], obj1))
            {
              this.FClassList.Remove(text1[num1]);
              this.FAliasList.Remove(text1[num1]);
            }
          }
        }
      }
      // Runs whether or not the class had a name entry, so unregistering a root class always takes
      // it out of the group's roots.
      num1 = this.FGroupClasses.IndexOf(AClass);
      if (num1 != -1)
      {
        this.FGroupClasses.Delete(num1);
      }
    }

    /// <summary>
    /// Registers AClass first, which can throw EFilerError if its name already holds another class.
    /// It then points the alias at the same entry in both tables. An alias equal to an existing
    /// name or alias overwrites that mapping without a check. Example: aliasing class C as "Old"
    /// makes GetClass("old") return C.
    /// </summary>
    public void RegisterClassAlias([TAliasType(typeof(ClassReference))] ClassReference AClass, [In] string Alias)
    {
      this.RegisterClass(AClass);
      TRegClassEntry obj1 = this.FClassList[TObjectHelper.ClassName(AClass)] as TRegClassEntry;
      if (obj1 != null)
      {
        this.FClassList[Alias] = obj1;
        this.FAliasList[Alias] = obj1;
      }
    }

    /// <summary>
    /// Checks only whether the class's name is a key, case-insensitively, without comparing the
    /// stored class to AClass. An alias, or another class under the same name, also counts.
    /// </summary>
    public bool Registered([TAliasType(typeof(ClassReference))] ClassReference AClass)
    {
      bool Result1 = this.FClassList.Contains(TObjectHelper.ClassName(AClass));
      return Result1;
    }

    [System.ComponentModel.Browsable(false)]
    public bool Active
    {
      get
      {
        bool Result1 = this.FActive;
        return Result1;
      }
      set
      {
        this.FActive = value;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string ClassName(TRegGroup.GroupMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool ClassNameIs(TRegGroup.GroupMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TRegGroup.GroupMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static Type ClassInfo(TRegGroup.GroupMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool InheritsFrom(TRegGroup.GroupMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Reflection.MemberInfo MethodAddress(TRegGroup.GroupMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string MethodName(TRegGroup.GroupMetaclass Self, System.Reflection.MemberInfo ACode)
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
    /// Forces the Classes unit's type initializer to run before any TRegGroup member is used;
    /// RunClassConstructor does nothing if that initializer already ran.
    /// </summary>
    static TRegGroup()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }

    /// <summary>
    /// Class reference for TRegGroup, passed as Self to the class functions; FInstanceTypeHandle
    /// ties it to the instance type.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal class GroupMetaclass : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Sets the shared Instance before running TRegGroup's static constructor, so code reached
      /// from that constructor can already read Instance.
      /// </summary>
      static GroupMetaclass()
      {
        GroupMetaclass.Instance = new GroupMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegGroup).TypeHandle);
      }

      public GroupMetaclass()
      {
        this.FInstanceTypeHandle = typeof(TRegGroup).TypeHandle;
      }

      /// <summary>
      /// Builds a group whose first root is AClass.
      /// </summary>
      public virtual object CreateInstance([TAliasType(typeof(ClassReference))] ClassReference AClass)
      {
        object Result1 = new TRegGroup(AClass);
        return Result1;
      }

      public static GroupMetaclass Instance;
    }

  }

  /// <summary>
  /// One registry slot: a class reference, plus a full type name taken from that reference, which
  /// GetClassRef uses to rebuild the reference when it is empty.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  internal class TRegClassEntry
  {

    /// <summary>
    /// Full name of the runtime type of the class reference object given to the constructor. It is
    /// null when the entry comes from the parameterless constructor.
    /// </summary>
    private string FQualifiedName;
    private ClassReference FClassRef;

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string ClassName(TRegClassEntry.ClassEntryMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool ClassNameIs(TRegClassEntry.ClassEntryMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TRegClassEntry.ClassEntryMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static Type ClassInfo(TRegClassEntry.ClassEntryMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool InheritsFrom(TRegClassEntry.ClassEntryMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Reflection.MemberInfo MethodAddress(TRegClassEntry.ClassEntryMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string MethodName(TRegClassEntry.ClassEntryMetaclass Self, System.Reflection.MemberInfo ACode)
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
    /// Runs the Classes unit's type initializer first, like the other types here.
    /// </summary>
    static TRegClassEntry()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }

    /// <summary>
    /// AClassRef must not be null, because its runtime type is read at once for the stored name.
    /// </summary>
    public TRegClassEntry([TAliasType(typeof(ClassReference))] ClassReference AClassRef)
      : base()
    {
      this.FClassRef = AClassRef;
      this.FQualifiedName = this.FClassRef.GetType().FullName;
    }

    /// <summary>
    /// Leaves both fields null, so ClassRefValid reports false.
    /// </summary>
    public TRegClassEntry()
      : base()
    {
    }

    /// <summary>
    /// Reports only whether a reference is held right now. Unlike GetClassRef, it never tries to
    /// rebuild one.
    /// </summary>
    public bool ClassRefValid()
    {
      bool Result1 = this.FClassRef != null;
      return Result1;
    }

    /// <summary>
    /// Returns the held reference. When it is empty, it resolves the stored type name with
    /// Type.GetType, rebuilds the class reference from that type's handle and caches it for later
    /// calls.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference GetClassRef()
    {
      if (this.FClassRef == null)
      {
        this.FClassRef = Elrevia.Delphi.Units.System.ClassTypeInternal(System.Type.GetType(this.FQualifiedName, false).TypeHandle);
      }
      ClassReference Result1 = this.FClassRef;
      return Result1;
    }

    public void SetClassRef([TAliasType(typeof(ClassReference))] ClassReference Value)
    {
      // A non-null class can be set only while the slot is empty or already holds that class.
      // Setting null is always allowed and is how an entry is cleared.
      if ((Value != null) && (this.FClassRef != null) && !object.Equals(Value, this.FClassRef))
      {
        // CreateFmt only builds the exception, which is thrown here. The SDuplicateClass resource
        // text is formatted with the new class's name, and FClassRef stays unchanged.
        throw EStreamError.CreateFmt(EFilerError.FilerErrorMetaclass.Instance2, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateClass"), new object[]{TObjectHelper.ClassName(Value)});
      }
      this.FClassRef = Value;
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    /// <summary>
    /// Class reference for TRegClassEntry, with a factory for each of its two constructors.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal class ClassEntryMetaclass : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Instance is assigned before TRegClassEntry's static constructor is run.
      /// </summary>
      static ClassEntryMetaclass()
      {
        ClassEntryMetaclass.Instance = new ClassEntryMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegClassEntry).TypeHandle);
      }

      public ClassEntryMetaclass()
      {
        this.FInstanceTypeHandle = typeof(TRegClassEntry).TypeHandle;
      }

      public virtual object CreateInstance([TAliasType(typeof(ClassReference))] ClassReference AClassRef)
      {
        object Result1 = new TRegClassEntry(AClassRef);
        return Result1;
      }

      public virtual object CreateInstance()
      {
        object Result1 = new TRegClassEntry();
        return Result1;
      }
      public static ClassEntryMetaclass Instance;
    }

  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public partial class EFilerError : EStreamError
  {
    static EFilerError()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }

    public EFilerError()
      : base()
    {
    }

    public EFilerError(string message)
      : base(message)
    {
    }

    public EFilerError(string message, System.Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Class reference for EFilerError. Its CreateInstance overrides return EFilerError objects, so
    /// code that creates through this metaclass gets the derived type.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class FilerErrorMetaclass : EStreamError.StreamErrorMetaclass
    {
      static FilerErrorMetaclass()
      {
        FilerErrorMetaclass.Instance2 = new FilerErrorMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFilerError).TypeHandle);
      }

      public FilerErrorMetaclass()
      {
        this.FInstanceTypeHandle = typeof(EFilerError).TypeHandle;
        // Records EStreamError's metaclass as the parent class reference.
        this.FClassParent = EStreamError.StreamErrorMetaclass.Instance;
      }

      public override object CreateInstance()
      {
        object Result1 = new EFilerError();
        return Result1;
      }

      public override object CreateInstance(string message)
      {
        object Result1 = new EFilerError(message);
        return Result1;
      }

      public override object CreateInstance(string message, System.Exception innerException)
      {
        object Result1 = new EFilerError(message, innerException);
        return Result1;
      }

      /// <summary>
      /// Kept apart from the inherited StreamErrorMetaclass.Instance, which holds the EStreamError
      /// metaclass. SetClassRef reads this one.
      /// </summary>
      public static FilerErrorMetaclass Instance2;
    }

  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EStreamError : System.Exception
  {
    /// <summary>
    /// Returns the exception built by ExceptionHelper rather than throwing it, so callers must
    /// throw the result, as SetClassRef does.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Exception CreateFmt(EStreamError.StreamErrorMetaclass Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Exception CreateHelp(EStreamError.StreamErrorMetaclass Self, [In] string Msg, int AHelpContext)
    {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Exception CreateFmtHelp(EStreamError.StreamErrorMetaclass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
      return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }

    public int HResult()
    {
      return ExceptionHelper.HResult(this);
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string ClassName(EStreamError.StreamErrorMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool ClassNameIs(EStreamError.StreamErrorMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(EStreamError.StreamErrorMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static Type ClassInfo(EStreamError.StreamErrorMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool InheritsFrom(EStreamError.StreamErrorMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Reflection.MemberInfo MethodAddress(EStreamError.StreamErrorMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string MethodName(EStreamError.StreamErrorMetaclass Self, System.Reflection.MemberInfo ACode)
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

    static EStreamError()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }

    public EStreamError()
      : base()
    {
    }

    public EStreamError(string message)
      : base(message)
    {
    }

    public EStreamError(string message, System.Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Class reference for EStreamError. Its CreateInstance methods are virtual, so
    /// FilerErrorMetaclass can return EFilerError objects instead.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class StreamErrorMetaclass : Elrevia.Delphi.ClassReference
    {
      static StreamErrorMetaclass()
      {
        StreamErrorMetaclass.Instance = new StreamErrorMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStreamError).TypeHandle);
      }

      public StreamErrorMetaclass()
      {
        this.FInstanceTypeHandle = typeof(EStreamError).TypeHandle;
      }

      public virtual object CreateInstance()
      {
        object Result1 = new EStreamError();
        return Result1;
      }

      public virtual object CreateInstance(string message)
      {
        object Result1 = new EStreamError(message);
        return Result1;
      }

      public virtual object CreateInstance(string message, System.Exception innerException)
      {
        object Result1 = new EStreamError(message, innerException);
        return Result1;
      }

      public static StreamErrorMetaclass Instance;
    }

  }

  /// <summary>
  /// Allows thread-safe access to a persistent list.
  /// </summary>

  [TUnitName("Elrevia.Vcl.Classes")]
  public class TThreadList
  {
    /// <summary>
    /// LockList hands out this same list, so any caller that touches it must keep the lock until it
    /// calls UnlockList.
    /// </summary>
    internal TList FList;
    /// <summary>
    /// Starts as dupIgnore, so by default an item already in the list is skipped without an error.
    /// </summary>
    internal TDuplicates FDuplicates;

    public TThreadList()
      : base()
    {
      this.FList = new TList();
      this.FDuplicates = TDuplicates.dupIgnore;
    }

    /// <summary>
    /// Holds the lock across both the search and the add, so two threads cannot both pass the
    /// IndexOf test and add the same item. With dupAccept the search is skipped, with dupIgnore a
    /// duplicate is dropped silently, and with dupError TList.Error is called with the
    /// SDuplicateItem message.
    /// </summary>
    public void Add(object Item)
    {
      // LockList is called before the try, so if entering fails nothing is unlocked. The finally
      // block releases the lock even when the add or the error path throws.
      this.LockList();
      try
      {
        if (((this.Duplicates == TDuplicates.dupAccept) || (this.FList.IndexOf(Item) == -1)))
        {
          this.FList.Add(Item);
        }
        else if ((this.Duplicates == TDuplicates.dupError))
        {
          TList.Error(Elrevia.Delphi.Units.System.AsClassReference(this.FList) as TList.fw, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateItem"), (int)(Item));
        }
      }
      finally
      {
        this.UnlockList();
      }
    }

    /// <summary>
    /// Removes all items from the list.
    /// </summary>
    public void Clear()
    {
      // Clearing under the lock keeps other threads from seeing a half-cleared list.
      this.LockList();
      try
      {
        this.FList.Clear();
      }
      finally
      {
        this.UnlockList();
      }
    }

    /// <summary>
    /// Locks the list to allow thread-safe access to it.
    /// </summary>
    /// <returns>
    /// An object of type TList.
    /// </returns>
    public TList LockList()
    {
      // Enters the monitor of this TThreadList object, so any other code that locks on the same
      // object contends with it too. Monitor is re-entrant, so a thread that holds the lock can
      // still call Add, Clear or Remove. Each LockList still needs its own UnlockList.
      System.Threading.Monitor.Enter(this);
      TList Result1 = this.FList;
      return Result1;
    }

    /// <summary>
    /// Removes the specified object from the list.
    /// </summary>
    /// <param name="Item">
    /// The item to remove from the list.
    /// </param>
    public void Remove(object Item)
    {
      this.LockList();
      try
      {
        this.FList.Remove(Item);
      }
      finally
      {
        this.UnlockList();
      }
    }

    /// <summary>
    /// Unlocks the list, thus allowing others access to the list.
    /// </summary>
    public void UnlockList()
    {
      // Must run on the thread that called LockList; Monitor.Exit throws
      // SynchronizationLockException when the calling thread does not hold the lock.
      System.Threading.Monitor.Exit(this);
    }

    /// <summary>
    /// Determines how many repeat copies of the same object, if any, can be
    /// added to a list.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TDuplicates Duplicates
    {
      get
      {
        TDuplicates Result1 = this.FDuplicates;
        return Result1;
      }
      set
      {
        this.FDuplicates = value;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// Returns the type of the object.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Returns the class identifier of the receiver.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string ClassName(TThreadList.ThreadListMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    /// <summary>
    /// Determines if the type of a given object is the one specified.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool ClassNameIs(TThreadList.ThreadListMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    /// <summary>
    /// Returns the immediate base class of a class.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TThreadList.ThreadListMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static Type ClassInfo(TThreadList.ThreadListMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    /// <summary>
    /// Returns True if a given class inherits from a give class type.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static bool InheritsFrom(TThreadList.ThreadListMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static System.Reflection.MemberInfo MethodAddress(TThreadList.ThreadListMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    /// <summary>
    /// Given a specific method instance, returns the name of the method.
    /// </summary>
    [TMethodAttribute(TMethodKind.mkClassFunction)]
    public static string MethodName(TThreadList.ThreadListMetaclass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Dispatches a message to an object’s message handling method.
    /// </summary>
    /// <param name="Message">
    /// The message to dispatch to the appropriate message handling method.
    /// </param>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Runs the Classes unit's type initializer before TThreadList is used.
    /// </summary>
    static TThreadList()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }

  /// <summary>
  /// Class reference for TThreadList, with a factory for its parameterless constructor.
  /// </summary>
  [ComVisible(false)]
  [CLSCompliant(false)]
    public class ThreadListMetaclass : Elrevia.Delphi.ClassReference
    {
      static ThreadListMetaclass()
      {
        // Instance is assigned before TThreadList's static constructor is run.
        ThreadListMetaclass.Instance = new ThreadListMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TThreadList).TypeHandle);
      }

      public ThreadListMetaclass()
      {
        this.FInstanceTypeHandle = typeof(TThreadList).TypeHandle;
      }

      public virtual object CreateInstance()
      {
        object Result1 = new TThreadList();
        return Result1;
      }

      public static ThreadListMetaclass Instance;
    }

  }

  #endregion
}
