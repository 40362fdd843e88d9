/*
 * Reads and writes the text form of component layouts. TReader walks headers, properties and
 * nested objects through a TParser over the stream. It creates components by class name, sets
 * properties by reflection through TPropAccess, binds events to methods of the root, and resolves
 * component references in a fixup pass once the root is read. Properties it cannot set directly
 * are offered to the target's DefineProperties, where FPropName marks the property being looked
 * for. TWriter writes values as CRLF lines into a text buffer and flushes it to the stream as
 * ASCII.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>Delphi's TFiler: the stream, root and ancestor shared by TReader and TWriter.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public abstract class TFiler : IDisposable
  {
    /// <summary>
    /// The filers read or write this stream, but neither Dispose frees it.
    /// </summary>
    internal TStream FStream;
    /// <summary>
    /// For TWriter, the number of pending characters beyond which Put flushes; the reading code
    /// does not use it.
    /// </summary>
    internal int FBufSize;
    internal Component FRoot;
    /// <summary>
    /// Set only by ReadRootComponent; there is no setter.
    /// </summary>
    internal Component FLookupRoot;
    internal MarshalByRefObject FAncestor;
    internal bool FIgnoreChildren;

    protected TFiler(TStream Stream, int BufSize)
    {
      FStream = Stream;
      FBufSize = BufSize;
    }

    public abstract void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);

    public abstract void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData);

    public virtual void FlushBuffer() { }

    [Browsable(false)]
    public Component Root { get { return FRoot; } set { FRoot = value; } }

    [Browsable(false)]
    public Component LookupRoot { get { return FLookupRoot; } }

    [Browsable(false)]
    public MarshalByRefObject Ancestor { get { return FAncestor; } set { FAncestor = value; } }

    [Browsable(false)]
    public bool IgnoreChildren { get { return FIgnoreChildren; } set { FIgnoreChildren = value; } }

    public virtual void Dispose() { }

  }

  /// <summary>
  /// Delphi's TReader over the text form of a component layout (DFM text), read by the copy's
  /// TParser: `object Name: TClass` … `end`, properties `Caption = 'x'`, `Font.Style = [fsBold]`,
  /// `Items.Strings = ('a' 'b')`, `OnClick = Button1Click`, collections `&lt; item … end &gt;`.
  /// Components are made by class name (the root's field types, then the registered classes, then
  /// the program's types), properties are set by name through reflection, events are bound to the
  /// root's methods by name, and component references are fixed up once the root is read.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TReader : TFiler
  {
    /// <summary>
    /// Created on first access through Parser.
    /// </summary>
    internal TParser FParser;
    /// <summary>
    /// The owner given to newly created components; ReadData changes it for each nesting level and
    /// restores it afterwards.
    /// </summary>
    internal Component FOwner;
    internal Component FParent;
    /// <summary>
    /// The property ReadPropValue is asking DefineProperties about; DefineProperty and
    /// DefineBinaryProperty clear it to "" once a handler has consumed the value.
    /// </summary>
    internal string FPropName;
    /// <summary>
    /// Every component read under the current root, with the root first.
    /// </summary>
    internal List<Component> FLoaded;
    /// <summary>
    /// Pairs of a setter and a referenced component name, applied after the whole root is read, so
    /// references to components defined later in the text still resolve.
    /// </summary>
    internal List<KeyValuePair<Action<object>, string>> FFixups;
    /// <summary>
    /// Holds a single handler, because adding to OnError replaces it.
    /// </summary>
    internal TReaderError FOnError;

    public TReader(TStream Stream, int BufSize) : base(Stream, BufSize) { }

    internal TParser Parser
    {
      get
      {
        // The parser reads FStream directly, with null as its second argument.
        if (FParser == null)
          FParser = new TParser(FStream, null);
        return FParser;
      }
    }

    /// <summary>Reads the DFM text of Root (a form, frame or data module) into Root.</summary>
    public static Component ReadComponentResText([In] string DfmText, Component Root)
    {
      TStringStream Stream = new TStringStream(DfmText);
      TReader Reader = new TReader(Stream, 4096);
      try
      {
        return Reader.ReadRootComponent(Root);
      }
      finally
      {
        // The reader is freed even when reading throws.
        Reader.Free();
      }
    }

    public Component ReadRootComponent(Component Root)
    {
      bool IsInherited;
      string Name, ClassName;
      ReadHeader(out IsInherited, out Name, out ClassName);
      if (Root == null)
        Root = (Component)CreateComponent(FindComponentClass(ClassName), null);
      FRoot = Root;
      FLookupRoot = Root;
      FOwner = Root;
      FLoaded = new List<Component>();
      FFixups = new List<KeyValuePair<Action<object>, string>>();
      TComponentHelper.Include(Root, TComponentState.csLoading | TComponentState.csReading);
      // The name is applied only for object or inline headers that carry a different name;
      // FindUniqueName adds _1, _2 and so on when another component of the owner already uses it.
      if (!IsInherited && Name != "" && TComponentHelper.get_Name(Root) != Name)
        Virtuals.SetName(Root, FindUniqueName(Root, Name));
      FLoaded.Add(Root);
      try
      {
        // The root's ReadState reads the body; csReading is cleared only when that succeeds.
        Virtuals.ReadState(Root, this);
        TComponentHelper.Exclude(Root, TComponentState.csReading);
        foreach (KeyValuePair<Action<object>, string> F in FFixups)
        {
          // References are looked up among the root's components, a name equal to the root's own
          // resolves to the root, and names that find nothing leave the property unset.
          Component C = TComponentHelper.FindComponent(Root, F.Value);
          if (C == null && string.Equals(F.Value, TComponentHelper.get_Name(Root), StringComparison.OrdinalIgnoreCase))
            C = Root;
          if (C != null)
            F.Key(C);
        }
        // Inside InitInheritedComponent, the components join the shared list without duplicates,
        // Loaded is left to NotifyLoaded there, and the state flags stay set until then.
        if (GlobalLoaded != null)
        {
          foreach (Component C in FLoaded)
            if (!GlobalLoaded.Contains(C))
              GlobalLoaded.Add(C);
          return Root;
        }
        NotifyLoaded(FLoaded);
      }
      finally
      {
        // Outside that nesting, the flags are cleared even after a failure; on success
        // NotifyLoaded has already cleared them.
        if (GlobalLoaded == null)
          foreach (Component C in FLoaded)
            TComponentHelper.Exclude(C, TComponentState.csLoading | TComponentState.csReading);
      }
      return Root;
    }

    /// <summary>While set (InitInheritedComponent reading several layout levels), Loaded waits for the last level.</summary>
    [ThreadStatic]
    internal static List<Component> GlobalLoaded;

    internal static void NotifyLoaded(List<Component> Loaded)
    {
      try
      {
        foreach (Component C in Loaded)
        {
          // Loaded runs in read order, root first, and each component's flags are cleared right
          // after its own Loaded.
          Virtuals.Loaded(C);
          TComponentHelper.Exclude(C, TComponentState.csLoading | TComponentState.csReading);
        }
      }
      finally
      {
        // If a Loaded handler throws, the flags of every component, including those not yet
        // notified, are still cleared before the exception propagates.
        foreach (Component C in Loaded)
          TComponentHelper.Exclude(C, TComponentState.csLoading | TComponentState.csReading);
      }
    }

    static string FindUniqueName(Component Root, string Name)
    {
      Component Owner = TComponentHelper.get_Owner(Root);
      if (Owner == null)
        return Name;
      string Result = Name;
      // The loop stops when the name is free or is held by Root itself: with "Form1" taken, it
      // tries "Form1_1" and then "Form1_2".
      for (int I = 1; TComponentHelper.FindComponent(Owner, Result) != null && TComponentHelper.FindComponent(Owner, Result) != Root; I++)
        Result = Name + "_" + I;
      return Result;
    }

    void ReadHeader(out bool IsInherited, out string Name, out string ClassName)
    {
      TParser P = Parser;
      // Accepts headers starting with inherited or inline; anything else must be object, or
      // CheckTokenSymbol fails.
      IsInherited = P.TokenSymbolIs("inherited");
      if (!IsInherited && !P.TokenSymbolIs("inline"))
        P.CheckTokenSymbol("object");
      P.NextToken();
      Name = "";
      P.CheckToken(TParser.toSymbol);
      ClassName = P.TokenString();
      P.NextToken();
      // For "object Button1: TButton", Button1 moves into Name and ClassName becomes TButton; for
      // "object TButton", Name stays "".
      if (P.Token == ':')
      {
        Name = ClassName;
        P.NextToken();
        P.CheckToken(TParser.toSymbol);
        ClassName = P.TokenString();
        P.NextToken();
      }
      // A bracketed suffix such as "[2]" is skipped: the opener, one token, then the closer.
      if (P.Token == '[')
      {
        P.NextToken();
        P.NextToken();
        P.CheckToken(']');
        P.NextToken();
      }
    }

    bool AtComponentHeader()
    {
      return Parser.TokenSymbolIs("object") || Parser.TokenSymbolIs("inherited") || Parser.TokenSymbolIs("inline");
    }

    /// <summary>Reads one nested `object Name: TClass … end` owned by Owner, inside Parent.</summary>
    public Component ReadComponent(Component Component)
    {
      bool IsInherited;
      string Name, ClassName;
      ReadHeader(out IsInherited, out Name, out ClassName);
      Component Result = Component;
      if (Result == null && Name != "")
        Result = TComponentHelper.FindComponent(FOwner, Name);
      // A new component is made when none is found, or for a plain object header when no component
      // was passed, even if one of that name already exists.
      if (Result == null || !IsInherited && Component == null)
      {
        Result = (Component)CreateComponent(FindComponentClass(ClassName), FOwner);
        TComponentHelper.Include(Result, TComponentState.csLoading | TComponentState.csReading);
        if (Name != "")
          Virtuals.SetName(Result, Name);
      }
      // The flags are set again so that a found or passed component is also marked as loading.
      TComponentHelper.Include(Result, TComponentState.csLoading | TComponentState.csReading);
      object HasParent;
      // The parent is set only when HasParent can be called, returns true, and a parent is known.
      if (Virtuals.Call(Result, "HasParent", new object[0], out HasParent) && HasParent is bool && (bool)HasParent && FParent != null)
        Virtuals.Call(Result, "SetParentComponent", new object[] { FParent });
      Virtuals.ReadState(Result, this);
      TComponentHelper.Exclude(Result, TComponentState.csReading);
      // FLoaded is null when ReadComponent is used outside ReadRootComponent, and then the
      // component is not collected.
      if (FLoaded != null && !FLoaded.Contains(Result))
        FLoaded.Add(Result);
      return Result;
    }

    /// <summary>A component class by name: a field type of the root, a registered class, or a program type.</summary>
    public Type FindComponentClass([In] string ClassName)
    {
      // Field types of the root's class chain come first, so a field declared as TButton makes
      // "TButton" resolve to that type even when it is not registered.
      if (FRoot != null)
        for (Type T = FRoot.GetType(); T != null && T != typeof(Component); T = T.BaseType)
          foreach (FieldInfo F in T.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            if (string.Equals(F.FieldType.Name, ClassName, StringComparison.OrdinalIgnoreCase) && typeof(Component).IsAssignableFrom(F.FieldType))
              return F.FieldType;
      // Next come classes registered in active groups, and then any concrete Component subclass of
      // that simple name.
      ClassReference C = Elrevia.Vcl.Classes.Unit.GetClass(ClassName);
      if (C != null)
        return C.InstanceType();
      Type Result = Elrevia.Vcl.Classes.Unit.FindTypeByName(ClassName, typeof(Component));
      if (Result == null)
        throw new EClassNotFound(string.Format("Class {0} not found", ClassName));
      return Result;
    }

    /// <summary>Makes an instance through its (AOwner) constructor, or a parameterless one, and gives it to AOwner.</summary>
    internal static object CreateComponent(Type T, Component AOwner)
    {
      object Result;
      // The constructor taking (Component) is preferred, and non-public constructors are accepted
      // as well.
      ConstructorInfo Ctor = T.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Component) }, null);
      try
      {
        if (Ctor != null)
          Result = Ctor.Invoke(new object[] { AOwner });
        else
          Result = Activator.CreateInstance(T, true);
      }
      catch (TargetInvocationException E)
      {
        // Rethrows the constructor's own exception with its stack trace instead of the
        // TargetInvocationException wrapper; the bare throw is never reached, but it lets the
        // catch block end without assigning Result.
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw();
        throw;
      }
      Component C = Result as Component;
      // When the constructor did not already place the component under AOwner, it is inserted
      // there explicitly.
      if (C != null && AOwner != null && TComponentHelper.get_Owner(C) != AOwner)
        TComponentHelper.InsertComponent(AOwner, C);
      return Result;
    }

    /// <summary>TComponent.ReadState's work: the properties of Instance, then its child components, then `end`.</summary>
    public void ReadData(Component Instance)
    {
      TParser P = Parser;
      // Properties must come before child objects: once a child header is seen, only further
      // children and then end are accepted.
      while (!P.TokenSymbolIs("end") && !AtComponentHeader())
        ReadProperty(Instance);
      Component SavedParent = FParent, SavedOwner = FOwner;
      // The child parent and owner come from the instance, with FRoot as the owner when it
      // supplies none; both are restored even when a child fails to read.
      FParent = new TComponentHelper { FInstance = Instance }.GetChildParent();
      FOwner = new TComponentHelper { FInstance = Instance }.GetChildOwner() ?? FRoot;
      try
      {
        while (AtComponentHeader())
          ReadComponent(null);
      }
      finally
      {
        FParent = SavedParent;
        FOwner = SavedOwner;
      }
      P.CheckTokenSymbol("end");
      P.NextToken();
    }

    /// <summary>Reads `Name.Path = value` and sets it on Instance.</summary>
    public void ReadProperty(object Instance)
    {
      TParser P = Parser;
      // Reads a dotted path such as "Font.Style".
      string Path = P.TokenComponentIdent();
      P.NextToken();
      P.CheckToken('=');
      P.NextToken();
      try
      {
        string[] Parts = Path.Split('.');
        object Target = Instance;
        // Every part but the last is followed: for "Font.Style", Target becomes Instance.Font, and
        // Style is then set on it.
        for (int I = 0; I < Parts.Length - 1; I++)
        {
          TPropAccess A = TPropAccess.Find(Target.GetType(), Parts[I]);
          // PropertyError always throws, so A is non-null and readable past this check.
          if (A == null || !A.CanRead)
            PropertyError(Target, Parts[I]);
          Target = A.GetValue(Target);
          if (Target == null)
            PropertyError(Instance, Path);
        }
        ReadPropValue(Target, Parts[Parts.Length - 1]);
      }
      catch (Exception E)
      {
        // Errors already wrapped by a nested ReadProperty (collection items) pass through
        // unchanged, so only the innermost error carries the location.
        if (E is EReadError && E.Message.StartsWith("Error reading"))
          throw;
        bool Handled = false;
        string Message = string.Format("Error reading {0}.{1} (line {2}): {3}", TComponentHelper.get_Name(Instance as Component), Path, P.SourceLine, E.Message);
        // A handler may set Handled to skip the bad value and go on; SkipValue then consumes from
        // the current token, which may lie partway through the value.
        if (FOnError != null)
          FOnError(this, Message, ref Handled);
        if (!Handled)
          throw new EReadError(Message, E);
        SkipValue();
      }
    }

    void PropertyError(object Instance, string Name)
    {
      // Always throws; Instance is not used.
      throw new EReadError(string.Format("Property {0} does not exist", Name));
    }

    void ReadPropValue(object Target, string Name)
    {
      TParser P = Parser;
      TPropAccess A = TPropAccess.Find(Target.GetType(), Name);
      // The current value is fetched first, so collections and string lists can be filled in
      // place, even when their property has no setter.
      object Current = A != null && A.CanRead ? A.GetValue(Target) : null;
      if (P.Token == '<' && Current is TCollection)
      {
        ReadCollection((TCollection)Current);
        return;
      }
      if (A == null || !A.CanWrite)
      {
        FPropName = Name;
        Virtuals.DefinePropertiesOf(Target, this);
        if (FPropName == "")
          return;
        FPropName = "";
        // Otherwise a read-only TStrings followed by "(" is filled in place, and anything else is
        // an error.
        if (P.Token == '(' && Current is TStrings)
        {
          ((TStrings)Current).ReadData(this);
          return;
        }
        PropertyError(Target, Name);
      }
      // Past this point A is non-null and writable.
      Type T = A.PropType;
      if (P.Token == '(' && typeof(TStrings).IsAssignableFrom(T) && Current != null)
      {
        ((TStrings)Current).ReadData(this);
        return;
      }
      if (typeof(Delegate).IsAssignableFrom(T) && P.Token == TParser.toSymbol && !P.TokenSymbolIs("nil"))
      {
        A.SetValue(Target, FindMethod(T, ReadIdent()));
        return;
      }
      if (!T.IsValueType && T != typeof(string) && P.Token == TParser.toSymbol && !P.TokenSymbolIs("nil"))
      {
        string RefName = ReadIdent();
        TPropAccess Access = A;
        object Obj = Target;
        FFixups.Add(new KeyValuePair<Action<object>, string>(C => { if (Access.PropType.IsInstanceOfType(C)) Access.SetValue(Obj, C); }, RefName));
        return;
      }
      // Everything else is a literal, converted to the property's type.
      A.SetValue(Target, ReadValueAs(T));
    }

    Delegate FindMethod(Type DelegateType, string MethodName)
    {
      object Target = FRoot;
      // Methods are matched by case-insensitive name and parameter count, from the root's class
      // down through its bases; CreateDelegate with false returns null on a signature mismatch, so
      // the search goes on.
      int Count = DelegateType.GetMethod("Invoke").GetParameters().Length;
      for (Type T = Target.GetType(); T != null; T = T.BaseType)
        foreach (MethodInfo M in T.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
          if (string.Equals(M.Name, MethodName, StringComparison.OrdinalIgnoreCase) && M.GetParameters().Length == Count)
          {
            Delegate D = Delegate.CreateDelegate(DelegateType, Target, M, false);
            if (D != null)
              return D;
          }
      throw new EReadError(string.Format("Invalid property value: method {0} not found in {1}", MethodName, Target.GetType().Name));
    }

    /// <summary>Reads the next value converted to T (numbers, strings, chars, booleans, enums, sets, idents).</summary>
    public object ReadValueAs(Type T)
    {
      TParser P = Parser;
      if (P.TokenSymbolIs("nil"))
      {
        P.NextToken();
        return null;
      }
      // The set opener is left in place for ReadSet.
      if (P.Token == '[')
        return ReadSet(T);
      if (P.Token == TParser.toString || P.Token == TParser.toWString)
      {
        string S = ReadString();
        if (T == typeof(char))
          return S.Length > 0 ? S[0] : '\0';
        return ConvertTo(S, T);
      }
      if (P.Token == TParser.toInteger || P.Token == TParser.toFloat || P.Token == '-')
        return ConvertTo(P.Token == TParser.toFloat ? (object)ReadFloat() : ReadInt64(), T);
      if (P.Token == TParser.toSymbol)
      {
        string Ident = ReadIdent();
        // For non-enum types, True and False become booleans before conversion, so an int property
        // gets 1 or 0; for enum types they are looked up as member names.
        if (string.Equals(Ident, "True", StringComparison.OrdinalIgnoreCase) && !T.IsEnum)
          return ConvertTo(true, T);
        if (string.Equals(Ident, "False", StringComparison.OrdinalIgnoreCase) && !T.IsEnum)
          return ConvertTo(false, T);
        object V = IdentValue(T, Ident);
        if (V == null)
          throw new EReadError(string.Format("Invalid property value {0}", Ident));
        return V;
      }
      throw new EReadError(string.Format("Invalid property value at '{0}'", P.Token));
    }

    static object IdentValue(Type T, string Ident)
    {
      // Nullable types are unwrapped, so an int? property takes the same identifiers as int.
      Type U = Nullable.GetUnderlyingType(T) ?? T;
      if (U.IsEnum)
        foreach (string N in Enum.GetNames(U))
          if (string.Equals(N, Ident, StringComparison.OrdinalIgnoreCase))
            return Enum.Parse(U, N);
      // A public static field of the type itself is tried next, first by exact name and then
      // case-insensitively, and only when its value fits the type.
      FieldInfo Own = U.GetField(Ident, BindingFlags.Public | BindingFlags.Static);
      if (Own == null)
        foreach (FieldInfo F in U.GetFields(BindingFlags.Public | BindingFlags.Static))
          if (Own == null && string.Equals(F.Name, Ident, StringComparison.OrdinalIgnoreCase))
            Own = F;
      if (Own != null && U.IsAssignableFrom(Own.FieldType))
        return Own.GetValue(null);
      int I = 0;
      // Then the identifier maps registered for the type, and lastly the unit constants.
      if (Elrevia.Vcl.Classes.Unit.IdentToIntOf(U, Ident, ref I))
        return ConvertTo(I, T);
      object Const = Elrevia.Vcl.Classes.Unit.FindUnitConst(Ident);
      // Enum constants are passed through Int64 so ConvertTo can map them onto another enum or
      // integer type.
      if (Const != null && (U.IsInstanceOfType(Const) || Const is IConvertible && (U.IsPrimitive || U.IsEnum)))
        return ConvertTo(Const is Enum ? Convert.ToInt64(Const) : Const, T);
      return null;
    }

    object ReadSet(Type T)
    {
      TParser P = Parser;
      P.CheckToken('[');
      P.NextToken();
      long Bits = 0;
      Type Element = null;
      // The element type comes from TSetElementTypeAttribute; if there are several, the last one
      // wins.
      foreach (object A in T.GetCustomAttributes(typeof(TSetElementTypeAttribute), false))
        Element = ((TSetElementTypeAttribute)A).ElementType;
      while (P.Token != ']')
      {
        string Ident = ReadIdent();
        // For an enum type each value is ORed in directly, so [fsBold, fsItalic] with values 1 and
        // 2 gives 3; otherwise an element's ordinal becomes a bit, so ordinal 3 gives 1 << 3 = 8.
        object V = T.IsEnum ? IdentValue(T, Ident) : null;
        if (V != null)
          Bits |= Convert.ToInt64(V);
        else if (Element != null && IdentValue(Element, Ident) != null)
          Bits |= 1L << (int)Convert.ToInt64(IdentValue(Element, Ident));
        else
          throw new EReadError(string.Format("Invalid property value {0}", Ident));
        // Commas are optional separators, and "[]" gives 0.
        if (P.Token == ',')
          P.NextToken();
      }
      P.NextToken();
      return T.IsEnum ? Enum.ToObject(T, Bits) : ConvertTo(Bits, T);
    }

    /// <summary>Converts a read number, string or boolean to T (enums by ordinal, and types with an implicit conversion).</summary>
    internal static object ConvertTo(object Value, Type T)
    {
      Type U = Nullable.GetUnderlyingType(T) ?? T;
      // A value already of the type, or a target of object, is returned unchanged.
      if (U == typeof(object) || U.IsInstanceOfType(Value))
        return Value;
      if (U.IsEnum)
        return Enum.ToObject(U, Convert.ToInt64(Value));
      // A number converts to true when nonzero; strings go on to ChangeType, which parses "True"
      // and "False".
      if (U == typeof(bool) && !(Value is string))
        return Convert.ToInt64(Value) != 0;
      // The invariant culture keeps "1.5" independent of the machine's locale.
      if (Value is IConvertible && (U.IsPrimitive || U == typeof(decimal) || U == typeof(string)))
        return Convert.ChangeType(Value, U, CultureInfo.InvariantCulture);
      // Last comes a public static conversion operator returning the type; for example, a double
      // read for a TDateTime property goes through TDateTime's implicit conversion from double,
      // and a long first passes through ChangeType to double.
      foreach (MethodInfo M in U.GetMethods(BindingFlags.Static | BindingFlags.Public))
        if ((M.Name == "op_Implicit" || M.Name == "op_Explicit") && M.ReturnType == U)
        {
          Type From = M.GetParameters()[0].ParameterType;
          if (From.IsInstanceOfType(Value) || (Value is IConvertible && From.IsPrimitive))
            return M.Invoke(null, new[] { From.IsInstanceOfType(Value) ? Value : Convert.ChangeType(Value, From, CultureInfo.InvariantCulture) });
        }
      throw new EReadError(string.Format("Invalid property value {0} for {1}", Value, U.Name));
    }

    // ---- value reading (also used by DefineProperties readers) ----
    public TValueType NextValue()
    {
      // Only looks at the current token; nothing is consumed.
      TParser P = Parser;
      switch (P.Token)
      {
        case '(': return TValueType.vaList;
        case '<': return TValueType.vaCollection;
        case '[': return TValueType.vaSet;
        case '{': return TValueType.vaBinary;
        case TParser.toString: return TValueType.vaString;
        case TParser.toWString: return TValueType.vaWString;
        case TParser.toInteger: return TValueType.vaInt32;
        case TParser.toFloat: return TValueType.vaExtended;
        case TParser.toSymbol:
          if (P.TokenSymbolIs("True")) return TValueType.vaTrue;
          if (P.TokenSymbolIs("False")) return TValueType.vaFalse;
          if (P.TokenSymbolIs("nil")) return TValueType.vaNil;
          return TValueType.vaIdent;
      }
      // Any other token, such as '-' or the end of input, gives vaNull.
      return TValueType.vaNull;
    }

    /// <summary>The type of the next value; a list, collection or set opener is consumed.</summary>
    public TValueType ReadValue()
    {
      TValueType Result = NextValue();
      // Only list and collection openers are consumed; a set or binary opener stays in place for
      // ReadSet or HexToBinary.
      if (Result == TValueType.vaList || Result == TValueType.vaCollection)
        Parser.NextToken();
      return Result;
    }

    public bool EndOfList()
    {
      TParser P = Parser;
      return P.Token == ')' || P.Token == '>' || P.Token == TParser.toEOF || P.TokenSymbolIs("end");
    }

    public void ReadListBegin()
    {
      Parser.CheckToken('(');
      Parser.NextToken();
    }

    public void ReadListEnd()
    {
      TParser P = Parser;
      // Either ')' or '>' closes a list; anything else fails the check for ')'.
      if (P.Token != ')' && P.Token != '>')
        P.CheckToken(')');
      P.NextToken();
    }

    public string ReadString()
    {
      TParser P = Parser;
      if (P.Token != TParser.toWString)
        P.CheckToken(TParser.toString);
      StringBuilder S = new StringBuilder(P.TokenWideString());
      P.NextToken();
      // Pieces joined with '+' are concatenated: 'ab' + 'cd' gives "abcd".
      while (P.Token == '+')
      {
        P.NextToken();
        if (P.Token != TParser.toWString)
          P.CheckToken(TParser.toString);
        S.Append(P.TokenWideString());
        P.NextToken();
      }
      return S.ToString();
    }

    public string ReadWideString() { return ReadString(); }

    public long ReadInt64()
    {
      TParser P = Parser;
      bool Negative = false;
      if (P.Token == '-')
      {
        Negative = true;
        P.NextToken();
      }
      P.CheckToken(TParser.toInteger);
      string S = P.TokenString();
      // A "$" prefix means hex, so $FF is 255; the sign is applied after parsing, so "-$10" is
      // -16.
      long Result = S.StartsWith("$") ? long.Parse(S.Substring(1), NumberStyles.HexNumber) : long.Parse(S, CultureInfo.InvariantCulture);
      P.NextToken();
      return Negative ? -Result : Result;
    }

    /// <summary>
    /// In the default unchecked context the cast keeps the low 32 bits, so $FFFFFFFF gives -1.
    /// </summary>
    public int ReadInteger() { return (int)ReadInt64(); }

    public double ReadFloat()
    {
      TParser P = Parser;
      // Integers and negative numbers are read through ReadInt64 and widened to double.
      if (P.Token == TParser.toInteger || P.Token == '-')
        return ReadInt64();
      P.CheckToken(TParser.toFloat);
      string S = P.TokenString();
      // A nonzero FloatType means a type suffix character follows the digits, and it is removed
      // before parsing.
      if (P.FloatType != '\0')
        S = S.Substring(0, S.Length - 1);
      double Result = double.Parse(S, CultureInfo.InvariantCulture);
      P.NextToken();
      return Result;
    }

    public bool ReadBoolean()
    {
      string S = ReadIdent();
      // Any identifier other than True, in any case, gives false.
      return string.Equals(S, "True", StringComparison.OrdinalIgnoreCase);
    }

    public string ReadIdent()
    {
      TParser P = Parser;
      P.CheckToken(TParser.toSymbol);
      string Result = P.TokenString();
      P.NextToken();
      return Result;
    }

    /// <summary>Skips one value of any kind.</summary>
    public void SkipValue()
    {
      TParser P = Parser;
      switch (NextValue())
      {
        case TValueType.vaList:
          ReadListBegin();
          while (!EndOfList()) SkipValue();
          ReadListEnd();
          break;
        case TValueType.vaCollection:
          // Tokens are skipped up to and including the next '>'.
          P.NextToken();
          while (P.Token != '>' && P.Token != TParser.toEOF)
            P.NextToken();
          P.NextToken();
          break;
        case TValueType.vaSet:
          while (P.Token != ']' && P.Token != TParser.toEOF) P.NextToken();
          P.NextToken();
          break;
        case TValueType.vaBinary:
          // The bytes are decoded into a throwaway stream.
          P.HexToBinary(new TMemoryStream());
          P.NextToken();
          break;
        case TValueType.vaString:
        case TValueType.vaWString:
          ReadString();
          break;
        default:
          // A plain value is one token, after an optional minus sign.
          if (P.Token == '-') P.NextToken();
          P.NextToken();
          break;
      }
    }

    /// <summary>Reads `&lt; item … end … &gt;` into Collection (after Clear); the opener may already be consumed by ReadValue.</summary>
    public void ReadCollection(TCollection Collection)
    {
      TParser P = Parser;
      if (P.Token == '<')
        P.NextToken();
      // BeginUpdate brackets the clear and the adds, and EndUpdate runs even on failure.
      Collection.BeginUpdate();
      try
      {
        // Existing items are removed, so the text replaces the collection's contents.
        Collection.Clear();
        while (P.Token != '>')
        {
          P.CheckTokenSymbol("item");
          P.NextToken();
          // An item index such as "item [2]" is skipped.
          if (P.Token == '[')
          {
            while (P.Token != ']') P.NextToken();
            P.NextToken();
          }
          TCollectionItem Item = Collection.Add();
          while (!P.TokenSymbolIs("end"))
            ReadProperty(Item);
          P.NextToken();
        }
        P.NextToken();
      }
      finally
      {
        Collection.EndUpdate();
      }
    }

    public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
    {
      // Only the property ReadPropValue is looking for is handled; ReadData must consume the
      // value, and clearing FPropName tells ReadPropValue it was taken.
      if (ReadData != null && string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase))
      {
        ReadData(this);
        FPropName = "";
      }
    }

    public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
    {
      if (ReadData != null && string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase))
      {
        TMemoryStream Stream = new TMemoryStream();
        try
        {
          // The {…} hex value is decoded into a memory stream and rewound for ReadData; the stream
          // is freed afterwards.
          Parser.HexToBinary(Stream);
          Parser.NextToken();
          Stream.Position = 0;
          ReadData(Stream);
        }
        finally
        {
          Stream.Free();
        }
        FPropName = "";
      }
    }

    [Browsable(false)]
    public Component Owner { get { return FOwner; } set { FOwner = value; } }

    [Browsable(false)]
    public Component Parent { get { return FParent; } set { FParent = value; } }

    /// <summary>
    /// Adding replaces any earlier handler; removing clears it only when the same delegate is
    /// given.
    /// </summary>
    public event TReaderError OnError { add { FOnError = value; } remove { if (ReferenceEquals(FOnError, value)) FOnError = null; } }

    public override void Dispose()
    {
      // Only the parser is disposed; the stream is left to its owner.
      if (FParser != null)
        FParser.Dispose();
      FParser = null;
    }
  }

  /// <summary>
  /// Delphi's TWriter, writing the same text form that TReader reads: values, lists and
  /// collections (each item's own read/write properties).
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TWriter : TFiler
  {
    /// <summary>
    /// Pending output, flushed once it grows past FBufSize and again on Dispose.
    /// </summary>
    internal StringBuilder FText = new StringBuilder();

    public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize) { }

    void Put(string S)
    {
      // Each keyword or value goes on its own CRLF line.
      FText.Append(S).Append("\r\n");
      if (FText.Length > FBufSize)
        FlushBuffer();
    }

    public override void FlushBuffer()
    {
      if (FText.Length > 0)
      {
        // Quote writes non-ASCII characters of strings as #n, so string values survive the ASCII
        // encoding.
        byte[] B = Encoding.ASCII.GetBytes(FText.ToString());
        FStream.WriteBuffer(B, B.Length);
        FText.Length = 0;
      }
    }

    /// <summary>A quoted string; control and non-ASCII characters as #n.</summary>
    internal static string Quote(string S)
    {
      if (string.IsNullOrEmpty(S))
        return "''";
      StringBuilder Result = new StringBuilder();
      bool InQuote = false;
      foreach (char C in S)
      {
        // Printable ASCII (32 to 126) goes inside quotes and anything else goes outside as #code:
        // "a\tb" gives 'a'#9'b', and "it's" gives 'it''s'.
        bool Plain = C >= ' ' && C < 127;
        if (Plain != InQuote)
        {
          Result.Append('\'');
          InQuote = Plain;
        }
        if (Plain)
          Result.Append(C == '\'' ? "''" : C.ToString());
        else
          Result.Append('#').Append((int)C);
      }
      if (InQuote)
        Result.Append('\'');
      return Result.ToString();
    }

    public void WriteString([In] string Value) { Put(Quote(Value)); }

    public void WriteWideString([In] string Value) { WriteString(Value); }

    public void WriteChar(char Value) { WriteString(Value.ToString()); }

    public void WriteInteger(long Value) { Put(Value.ToString(CultureInfo.InvariantCulture)); }

    public void WriteInteger(int Value) { WriteInteger((long)Value); }

    /// <summary>
    /// At least one decimal is kept, so 2 becomes "2.0" and 0.25 stays "0.25".
    /// </summary>
    public void WriteFloat(double Value) { Put(Value.ToString("0.0###############", CultureInfo.InvariantCulture)); }

    public void WriteBoolean(bool Value) { Put(Value ? "True" : "False"); }

    public void WriteListBegin() { Put("("); }

    public void WriteListEnd() { Put(")"); }

    /// <summary>Writes a value of a property type TReader reads back (strings, numbers, booleans, enums, sets).</summary>
    internal void WriteValue(object Value)
    {
      // The order of tests matters: strings, chars, booleans and floats must be caught before the
      // integer fallback.
      if (Value == null) Put("nil");
      else if (Value is string) WriteString((string)Value);
      else if (Value is char) WriteChar((char)Value);
      else if (Value is bool) WriteBoolean((bool)Value);
      else if (Value is double || Value is float || Value is decimal) WriteFloat(Convert.ToDouble(Value));
      else if (Value is Enum)
      {
        Type T = Value.GetType();
        // A flags value becomes the set of every nonzero member it fully contains: 3, with members
        // A = 1, B = 2 and AB = 3, gives [A, B, AB].
        if (T.IsDefined(typeof(FlagsAttribute), false))
        {
          List<string> Names = new List<string>();
          long Bits = Convert.ToInt64(Value);
          foreach (object V in Enum.GetValues(T))
          {
            long B = Convert.ToInt64(V);
            if (B != 0 && (Bits & B) == B)
              Names.Add(Enum.GetName(T, V));
          }
          Put("[" + string.Join(", ", Names.ToArray()) + "]");
        }
        else if (Enum.IsDefined(T, Value)) Put(Value.ToString());
        else WriteInteger(Convert.ToInt64(Value));
      }
      else WriteInteger(Convert.ToInt64(Value));
    }

    internal static bool IsSimple(Type T)
    {
      return T.IsPrimitive || T.IsEnum || T == typeof(string) || T == typeof(decimal);
    }

    public void WriteProperties(object Instance, Type Stop)
    {
      // Derived classes' properties are written before base ones, and the walk stops before Stop
      // or object.
      for (Type T = Instance.GetType(); T != null && T != Stop && T != typeof(object); T = T.BaseType)
        foreach (PropertyInfo P in T.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
          if (P.CanRead && P.CanWrite && P.GetIndexParameters().Length == 0 && IsSimple(P.PropertyType))
          {
            Put(P.Name + " =");
            WriteValue(P.GetValue(Instance, null));
          }
    }

    public void WriteCollection(TCollection Value)
    {
      // The same `< item … end >` form that ReadCollection reads.
      Put("<");
      if (Value != null)
        for (int I = 0; I < Value.Count; I++)
        {
          Put("item");
          // Stopping at TCollectionItem writes only the properties declared by its descendants.
          WriteProperties(Value.get_Items(I), typeof(TCollectionItem));
          Put("end");
        }
      Put(">");
    }

    public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
    {
      if (HasData && WriteData != null)
      {
        Put(Name + " =");
        WriteData(this);
      }
    }

    public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
    {
      if (HasData && WriteData != null)
      {
        TMemoryStream Stream = new TMemoryStream();
        WriteData(Stream);
        StringBuilder S = new StringBuilder("{");
        // Two uppercase hex digits per byte: the bytes 0x0A and 0xFF give {0AFF}.
        for (int I = 0; I < Stream.Size; I++)
          S.Append(Stream.Memory[I].ToString("X2"));
        Put(Name + " = " + S.Append('}'));
        Stream.Free();
      }
    }

    public override void Dispose()
    {
      FlushBuffer();
    }
  }

  /// <summary>Get/set access to a property by name: a property, an event, a get_X/set_X pair or a field.</summary>
  internal class TPropAccess
  {
    public Type PropType;
    PropertyInfo FProp;
    FieldInfo FField;
    MethodInfo FGetter, FSetter;
    EventInfo FEvent;

    /// <summary>
    /// An event-only member can be written but not read.
    /// </summary>
    public bool CanRead { get { return FGetter != null || FField != null; } }

    public bool CanWrite { get { return FSetter != null || FField != null || FEvent != null; } }

    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    public static TPropAccess Find(Type T, string Name)
    {
      TPropAccess A = new TPropAccess();
      // The class chain is walked from T, stopping before object; earlier levels take precedence.
      for (Type C = T; C != null && C != typeof(object); C = C.BaseType)
      {
        foreach (PropertyInfo P in C.GetProperties(Flags))
          if (A.FProp == null && P.GetIndexParameters().Length == 0 && string.Equals(P.Name, Name, StringComparison.OrdinalIgnoreCase))
          {
            A.FProp = P;
            A.PropType = P.PropertyType;
          }
        if (A.FProp != null)
        {
          if (A.FGetter == null) A.FGetter = A.FProp.GetGetMethod(true);
          if (A.FSetter == null) A.FSetter = A.FProp.GetSetMethod(true);
        }
        foreach (MethodInfo M in C.GetMethods(Flags))
        {
          // Explicit set_X or get_X methods fill an accessor that is still missing, but only when
          // their type agrees with PropType once it is known.
          if (A.FSetter == null && M.GetParameters().Length == 1 && string.Equals(M.Name, "set_" + Name, StringComparison.OrdinalIgnoreCase)
              && (A.PropType == null || M.GetParameters()[0].ParameterType == A.PropType))
          {
            A.FSetter = M;
            A.PropType = A.PropType ?? M.GetParameters()[0].ParameterType;
          }
          if (A.FGetter == null && M.GetParameters().Length == 0 && string.Equals(M.Name, "get_" + Name, StringComparison.OrdinalIgnoreCase)
              && (A.PropType == null || M.ReturnType == A.PropType))
          {
            A.FGetter = M;
            A.PropType = A.PropType ?? M.ReturnType;
          }
        }
        // An event is used only when no setter has been found.
        if (A.FEvent == null && A.FSetter == null)
          foreach (EventInfo E in C.GetEvents(Flags))
            if (string.Equals(E.Name, Name, StringComparison.OrdinalIgnoreCase))
            {
              A.FEvent = E;
              A.PropType = A.PropType ?? E.EventHandlerType;
            }
        // A public field is used only when nothing else has fixed the type.
        if (A.PropType == null)
          foreach (FieldInfo F in C.GetFields(Flags))
            if (string.Equals(F.Name, Name, StringComparison.OrdinalIgnoreCase) && F.IsPublic)
            {
              A.FField = F;
              A.PropType = F.FieldType;
            }
        // The walk ends once both a getter and a way to write are found; otherwise base classes
        // may supply the missing accessor.
        if (A.FGetter != null && A.CanWrite)
          break;
      }
      // Returns null when no member of that name exists at any level.
      return A.PropType == null ? null : A;
    }

    public object GetValue(object Instance)
    {
      // A getter returning null falls through to the field, which gives null when there is none.
      return Invoke(FGetter, Instance, new object[0]) ?? (FField != null ? FField.GetValue(Instance) : null);
    }

    public void SetValue(object Instance, object Value)
    {
      // A setter comes first, then the event's add method (which adds a handler rather than
      // replacing one), then the field.
      if (FSetter != null)
        Invoke(FSetter, Instance, new[] { Value });
      else if (FEvent != null)
        Invoke(FEvent.GetAddMethod(true), Instance, new[] { Value });
      else if (FField != null)
        FField.SetValue(Instance, Value);
    }

    static object Invoke(MethodInfo M, object Instance, object[] Args)
    {
      if (M == null)
        return null;
      try
      {
        return M.Invoke(Instance, Args);
      }
      catch (TargetInvocationException E)
      {
        // Rethrows the accessor's own exception instead of the reflection wrapper.
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw();
        throw;
      }
    }
  }

  /// <summary>
  /// Deriving from EFilerError means that catching EFilerError also catches failed class lookups.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EClassNotFound : EFilerError
  {
    public EClassNotFound() { }
    public EClassNotFound(string message) : base(message) { }
    public EClassNotFound(string message, Exception innerException) : base(message, innerException) { }
  }
}
