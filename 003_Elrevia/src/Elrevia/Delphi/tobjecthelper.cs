/*
 * Supplies TObject-style behaviour for any .NET object as static methods, with the class
 * registered as a class helper for object. Instance-level operations take the object as Self, and
 * class-level ones take a ClassReference and read its type through InstanceType. Dispatch finds a
 * handler by message ID through per-type TMethodMap tables cached in the unit's shared MethodMaps,
 * and falls back to a DefaultHandler. The helper's instance methods apply the statics to
 * FInstance, the helped object held by TClassHelperBase.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Elrevia.Delphi.Units;
using System.Reflection;


namespace Elrevia.Delphi
{
  [CLSCompliant(false)]
  [TClassHelper(typeof(object))]
  [ComVisible(false)]
  public class TObjectHelper : TClassHelperBase
  {
    [TMethod(32u)]
    public static void Free(object Self)
    {
      // Null and non-disposable objects are ignored. For a disposable object, BeforeFree runs
      // first, then the optional VCLFreeNotify hook, then Dispose.
      if (Self != null)
      {
        if (Self is IDisposable)
        {
          IFreeNotify FreeNotify = Self as IFreeNotify;
          if (FreeNotify != null)
          {
            FreeNotify.BeforeFree();
            FreeNotify = null;
          }

          if (Elrevia.Delphi.Units.System.VCLFreeNotify != null)
          {
            Elrevia.Delphi.Units.System.VCLFreeNotify(Self);
          }

          ((IDisposable)Self).Dispose();
        }
      }
    }

    [TMethod(32u)]
    public static ClassReference ClassType(object Self)
    {
      // Gets the object's class reference through ClassOf, takes its Type via ClassInfo, and
      // returns ClassTypeInternal's reference for that type's handle.
      ClassReference Result = Elrevia.Delphi.Units.System.ClassTypeInternal(ClassInfo(Elrevia.Delphi.Units.System.ClassOf(Self)).TypeHandle);
      return Result;
    }

    [TMethod(36u)]
    public static string ClassName(ClassReference Self)
    {
      Type ClassType = Self.InstanceType();
      string Result = ClassType.Name;
      // With traditional names on, object reads as "TObject" and Guid as "TGUID". A registered
      // VCLGetClassName hook then receives the type and that name and returns the final name.
      if (Elrevia.Delphi.Units.System.TraditionalClassNames)
      {
        if (ClassType.Equals(typeof(object)))
        {
          Result = "TObject";
        }
        else if (ClassType.Equals(typeof(Guid)))
        {
          Result = "TGUID";
        }

        if (Elrevia.Delphi.Units.System.VCLGetClassName != null)
          Result = Elrevia.Delphi.Units.System.VCLGetClassName(ClassType, Result);
      }
      return Result;
    }

    [TMethod(36u)]
    public static bool ClassNameIs(ClassReference Self, [In]string Name)
    {
      // The comparison ignores case, so ClassNameIs(Self, "tobject") is true when ClassName
      // returns "TObject".
      bool Result = string.Compare(ClassName(Self), Name, true) == 0;
      return Result;
    }

    [TMethod(36u)]
    public static ClassReference ClassParent(ClassReference Self)
    {
      ClassReference Result = Self.ClassParent();
      return Result;
    }

    [TMethod(36u)]
    public static Type ClassInfo(ClassReference Self)
    {
      Type Result = Self.InstanceType();
      return Result;
    }

    [TMethod(36u)]
    public static bool InheritsFrom(ClassReference Self, ClassReference AClass)
    {
      bool Result = false;

      if (Self != null && AClass != null)
      {
        Type SelfClass = ClassInfo(Self);
        Type IfaceClass = ClassInfo(AClass);

        // IsAssignableFrom treats a class as inheriting from itself and from any interface it
        // implements. A null on either side gives false.
        Result = IfaceClass.IsAssignableFrom(SelfClass);
      }

      return Result;
    }

    [TMethod(36u)]
    public static MemberInfo MethodAddress(ClassReference Self, [In]string AName)
    {
      MemberInfo MethodInfo;
      // A registered ProxySystemSupport answers first. Only when it is absent or returns false
      // does reflection search the public and non-public instance methods, and a null or empty
      // name gives null.
      if (Elrevia.Delphi.Units.System.ProxySystemSupport == null || !Elrevia.Delphi.Units.System.ProxySystemSupport.GetMethodAddress(Self, AName, out MethodInfo))
      {
        if ((AName != null ? AName.Length : 0) > 0)
        {
          MethodInfo = Self.InstanceType().GetMethod(AName, BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }
        else
        {
          MethodInfo = null;
        }
      }
      return MethodInfo;
    }

    [TMethod(36u)]
    public static string MethodName(ClassReference Self, MemberInfo ACode)
    {
      string Result;
      // The name is returned only for a non-null ACode whose name is non-empty and whose declaring
      // type is exactly Self's type, so an inherited method gives the empty string.
      if ((ACode == null || Elrevia.Delphi.Units.System.StrComp(ACode.Name, "") == 0 || ACode.DeclaringType == null || !ACode.DeclaringType.Equals(ClassInfo(Self))))
      {
        Result = "";
      }
      else
      {
        Result = ACode.Name;
      }
      return Result;
    }

    [TMethod(32u)]
    public static object FieldAddress(object Self, [In]string AName)
    {
      object Result;
      if ((AName != null ? AName.Length : 0) > 0)
      {
        Result = Self.GetType().GetField(AName);
      }
      else
      {
        Result = null;
      }
      return Result;
    }

    [TMethod(32u)]
    public static void Dispatch(object Self, ref object Message)
    {
      // One argument array is reused, and reflection writes a by-ref parameter's final value back
      // into it, which is how a handler's changes reach Message.
      object[] Params = new object[1];

      object Msg = Message;
      int ID = Elrevia.Delphi.Units.System.GetMessageID(Msg);
      // The walk starts at the runtime type and climbs BaseType until it reaches null, so a
      // derived class's handler for an ID wins over a base class's handler.
      Type Start = Self.GetType();
      MethodInfo Default = null;
      if (Start != null)
      {
        do
        {
          // The shared cache is created on first dispatch and keyed by type handle, so later
          // dispatches reuse each type's map.
          if (Elrevia.Delphi.Units.System.MethodMaps == null)
          {
            Elrevia.Delphi.Units.System.MethodMaps = new Hashtable();
          }
          TMethodMap Map = (TMethodMap)Elrevia.Delphi.Units.System.MethodMaps[Start.TypeHandle];
          if (Map == null)
          {
            Map = new TMethodMap(Start);
            Elrevia.Delphi.Units.System.MethodMaps[Start.TypeHandle] = Map;
          }
          MethodInfo MI = Map[ID];
          if (MI != null)
          {
            Type ParamType = MI.GetParameters()[0].ParameterType;
            if (ParamType.IsByRef)
            {
              ParamType = ParamType.GetElementType();
            }
            bool DoCopy = false;
            if (ParamType.IsInstanceOfType(Msg))
            {
              Params[0] = Msg;
            }
            else
            {
              DoCopy = true;
              // When the message is not already of the parameter type, Convert.ChangeType builds a
              // converted copy, and DoCopy keeps that copy from replacing the caller's Message
              // afterwards.
              Params[0] = Convert.ChangeType(Msg, ParamType);
            }
            try
            {
              MI.Invoke(Self, Params);
            }
            catch (Exception e)
            {
              // The original exception is recorded in CurrentDelphiException, while the exception
              // thrown is the innermost one inside any TargetInvocationException wrappers.
              Elrevia.Delphi.Units.System.CurrentDelphiException = e;
              Exception e1 = e;
              while (e1 is TargetInvocationException && ((TargetInvocationException)e1).InnerException != null)
                e1 = ((TargetInvocationException)e1).InnerException;
              throw e1;
            }
            if (!DoCopy)
            {
              Message = Params[0];
            }
            return;
          }
          else
          {
            if (Default == null)
            {
              // Only the first DefaultHandler met is kept, which is the one from the most derived
              // type that declares a usable one.
              Default = Map.Default;
            }

            Start = Start.BaseType;
          }
        }
        while (Start != null);
      }
      // Reached only when no type in the chain had a handler for ID. The default handler gets the
      // unconverted message, and its result is always copied back.
      if (Default != null)
      {
        Params[0] = Msg;
        try
        {
          Default.Invoke(Self, Params);
        }
        catch (Exception e)
        {
          Elrevia.Delphi.Units.System.CurrentDelphiException = e;
          Exception e1 = e;
          while (e1 is TargetInvocationException && ((TargetInvocationException)e1).InnerException != null)
            e1 = ((TargetInvocationException)e1).InnerException;
          throw e1;
        }
        Message = Params[0];
      }
    }

    [TMethod(129u)]
    public void DispatchMessage(ref object Message)
    {
      Dispatch(FInstance, ref Message);
    }

    [TMethod(129u)]
    public object GetFieldAddress([In]string AName)
    {
      object Result = FieldAddress(FInstance, AName);
      return Result;
    }

    [TMethod(129u)]
    public ClassReference GetClassType()
    {
      ClassReference Result = ClassType(FInstance);
      return Result;
    }

    [TMethod(129u)]
    public void FreeInstance()
    {
      Free(FInstance);
    }
  }  // TObjectHelper


  [TUnitName("Elrevia.Delphi.System")]
  public class TClassHelperBase
  {
    public object FInstance;

    static TClassHelperBase()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class ClassHelperBaseFactory : ClassReference
    {
      public static ClassHelperBaseFactory Instance;

      public ClassHelperBaseFactory()
      {
        FInstanceTypeHandle = typeof(TClassHelperBase).TypeHandle;
      }

      static ClassHelperBaseFactory()
      {
        Instance = new ClassHelperBaseFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TClassHelperBase).TypeHandle);
      }

      public virtual object Create()
      {
        object Result = new TClassHelperBase();
        return Result;
      }
    }
  } // TClassHelperBase
} // Elrevia.Delphi
