/*
 * Builds, for one type, a table from message IDs to the handler methods that the type declares
 * itself. It also keeps the type's own DefaultHandler when that method has a usable signature.
 * TObjectHelper.Dispatch creates one map per type, caches it by type handle and walks up the base
 * types, because each map holds only declared methods. Lookups go through the Items indexer. The
 * other members forward TObject-style calls to TObjectHelper, and the static class-level queries
 * take the nested MethodMapFactory as Self.
 */
using System;
using System.Collections;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi
{
  [TUnitName("Elrevia.Delphi.System")]
  internal class TMethodMap
  {
    /// <summary>
    /// Keys are boxed int IDs from MessageMethodAttribute, and values are the matching handler
    /// MethodInfo.
    /// </summary>
    internal Hashtable FMethods;
    internal MethodInfo FDefault;

    /// <summary>
    /// A Hashtable returns null for a missing key, and casting null to MethodInfo gives null, so an
    /// unknown ID yields null rather than throwing.
    /// </summary>
    internal MethodInfo GetItems(int Index)
    {
      MethodInfo Result = (MethodInfo)FMethods[Index];
      return Result;
    }

    public TMethodMap(Type ClassType)
    {
      FMethods = new global::System.Collections.Hashtable();
      // DeclaredOnly leaves out inherited methods, so handlers on base classes are found only
      // through the maps of those base types.
      MethodInfo[] Methods = ClassType.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
      for (int I = 0, STOP = (Methods != null ? Methods.Length : 0) - 1; I <= STOP; I++)
      {
        MethodInfo Method = Methods[I];
        object[] Attrs = Method.GetCustomAttributes(typeof(MessageMethodAttribute), false);
        if ((Attrs != null ? Attrs.Length : 0) > 0)
        {
          ParameterInfo[] Params = Method.GetParameters();
          // Only one-parameter methods qualify, because Dispatch always invokes with exactly one
          // argument. A tagged method with zero or two parameters is skipped without notice.
          if ((Params != null ? Params.Length : 0) == 1)
          {
            for (int A = 0, STOP1 = (Attrs != null ? Attrs.Length : 0) - 1; A <= STOP1; A++)
            {
              object Attr = Attrs[A];
              // Assigning through the indexer overwrites, so when two methods carry the same ID,
              // the one met later in GetMethods order replaces the earlier one.
              FMethods[((MessageMethodAttribute)Attr).ID] = Method;
            }
          }
        }
      }
      // Looks for a public instance DefaultHandler declared on this type and keeps it only if it
      // takes exactly one parameter; otherwise Default stays null.
      FDefault = ClassType.GetMethod("DefaultHandler", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
      if (FDefault != null)
      {
        ParameterInfo[] Params = FDefault.GetParameters();
        if ((Params != null ? Params.Length : 0) != 1)
        {
          FDefault = null;
        }
      }
    }

    [global::System.Runtime.CompilerServices.IndexerName("Items")]
    [BrowsableAttribute(false)]
    public MethodInfo this[int Index]
    {
      get { return GetItems(Index); }
    }

    [BrowsableAttribute(false)]
    public MethodInfo Default
    {
      get { return FDefault; }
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

    [TMethod(4u)]
    public static string ClassName(MethodMapFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(
      MethodMapFactory Self,
      [In]string Name
    )
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(MethodMapFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(MethodMapFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(
      MethodMapFactory Self,
      ClassReference AClass
    )
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(
      MethodMapFactory Self,
      [In]string AName
    )
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(
      MethodMapFactory Self,
      MemberInfo ACode
    )
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TMethodMap()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal class MethodMapFactory : ClassReference
    {
      public static MethodMapFactory Instance;

      public MethodMapFactory()
      {
        FInstanceTypeHandle = typeof(TMethodMap).TypeHandle;
      }

      static MethodMapFactory()
      {
        Instance = new MethodMapFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TMethodMap).TypeHandle);
      }

      /// <summary>
      /// Scans the type again on every call; Dispatch avoids repeated scans by keeping maps in the
      /// shared MethodMaps table.
      /// </summary>
      public virtual object Create(Type ClassType)
      {
        object Result = new TMethodMap(ClassType);
        return Result;
      }
    }
  }  // TMethodMap
}  // Elrevia.Delphi
