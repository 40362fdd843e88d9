using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi.Units
{
  /// <summary>The unit class of Delphi's System unit: its routines and variables.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public partial class System
  {
    /// <summary>Per-type message maps of Dispatch, keyed by type handle.</summary>
    public static Hashtable MethodMaps;
    /// <summary>The exception that a Dispatch handler raised last.</summary>
    public static global::System.Exception CurrentDelphiException;
    public static TVCLFreeNotify VCLFreeNotify;
    public static TVCLGetClassName VCLGetClassName;
    public static TVCLInitLocaleOverride VCLInitLocaleOverride;
    public static bool TraditionalClassNames;
    public static IProxySystemSupport ProxySystemSupport;

    private static readonly Hashtable ClassRefs = new Hashtable();

    /// <summary>The class reference of a type: the most derived nested metaclass whose instance
    /// stands for it, or a plain ClassReference when the type has none.</summary>
    public static ClassReference ClassTypeInternal(global::System.RuntimeTypeHandle Handle)
    {
      if (Handle.Equals(typeof(object).TypeHandle))
        return ClassReference.Instance;
      ClassReference Result = (ClassReference)ClassRefs[Handle];
      if (Result != null)
        return Result;
      // The scan runs the metaclasses' class constructors, so it runs outside the lock.
      global::System.Type T = global::System.Type.GetTypeFromHandle(Handle);
      foreach (global::System.Type N in T.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
      {
        if (!typeof(ClassReference).IsAssignableFrom(N) || N.IsAbstract || N.ContainsGenericParameters)
          continue;
        RuntimeHelpers.RunClassConstructor(N.TypeHandle);
        foreach (FieldInfo F in N.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy))
        {
          ClassReference C = F.GetValue(null) as ClassReference;
          if (C != null && C.FInstanceTypeHandle.Equals(Handle) && (Result == null || Result.GetType().IsAssignableFrom(C.GetType())))
            Result = C;
        }
      }
      if (Result == null)
      {
        Result = new ClassReference();
        Result.FInstanceTypeHandle = Handle;
      }
      lock (ClassRefs)
      {
        if (ClassRefs[Handle] == null)
          ClassRefs[Handle] = Result;
        return (ClassReference)ClassRefs[Handle];
      }
    }

    /// <summary>The class reference of an object's class (null for null).</summary>
    public static ClassReference ClassOf(object AObject)
    {
      return AObject == null ? null : ClassTypeInternal(AObject.GetType().TypeHandle);
    }

    private static readonly Hashtable MessageIDMembers = new Hashtable();

    /// <summary>The id of a message: an int itself, else its Msg member, else its first integer
    /// field (the member found is cached per message type).</summary>
    public static int GetMessageID(object Message)
    {
      if (Message == null)
        return 0;
      if (Message is int || Message is uint || Message is short || Message is ushort)
        return global::System.Convert.ToInt32(Message);
      global::System.Type T = Message.GetType();
      MemberInfo M = (MemberInfo)MessageIDMembers[T];
      if (M == null && !MessageIDMembers.ContainsKey(T))
      {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
        M = (MemberInfo)T.GetField("Msg", Flags) ?? T.GetProperty("Msg", Flags);
        if (M == null)
          foreach (FieldInfo F in T.GetFields(Flags))
            if (F.FieldType == typeof(int) || F.FieldType == typeof(uint))
            {
              M = F;
              break;
            }
        lock (MessageIDMembers)
          MessageIDMembers[T] = M;
      }
      object V = M is FieldInfo ? ((FieldInfo)M).GetValue(Message) : M is PropertyInfo ? ((PropertyInfo)M).GetValue(Message, null) : null;
      return V == null ? 0 : unchecked((int)global::System.Convert.ToInt64(V));
    }

    /// <summary>Ordinal comparison: negative, zero or positive.</summary>
    public static int StrComp(string S1, string S2)
    {
      return string.CompareOrdinal(S1 ?? "", S2 ?? "");
    }

    /// <summary>Converts a small set from one layout (size in bytes, low ordinal) to another.</summary>
    public static ulong ConvertSet(ulong Value, int DstSize, int DstLow, int SrcSize, int SrcLow)
    {
      int Shift = DstLow - SrcLow;
      ulong V = Shift >= 0 ? Value >> Shift : Value << -Shift;
      return DstSize >= 8 ? V : V & ((1UL << (DstSize * 8)) - 1);
    }
  }
}

namespace Elrevia.Delphi.System
{
  /// <summary>The second spelling of the System unit class.</summary>
  public class Unit : Elrevia.Delphi.Units.System
  {
  }
}
