/*
 * Runs work on a managed System.Threading.Thread behind a Delphi-style TThread. The constructor
 * calls Initialize, which wraps TThreadRunner.ThreadProc in the thread. That proc calls Execute,
 * keeps any exception in FFatalException, raises OnTerminate through Synchronize, sets FFinished,
 * signals SyncEvent, and frees the object if asked to. Suspend and Resume keep a count under a
 * monitor on the instance. Synchronize and Queue post TSyncProc entries to Unit.SyncList under
 * Unit.ThreadLock. WaitFor on the main thread keeps servicing that list so that a worker blocked
 * in Synchronize can finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Classes
{
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  public abstract partial class TThread : IDisposable
  {
    internal System.Threading.Thread FHandle;
    internal bool FCreateSuspended;
    /// <summary>
    /// True once Start has been called. Resume uses it to choose Thread.Start for the first run and
    /// Thread.Resume after that.
    /// </summary>
    internal bool FStarted;
    /// <summary>
    /// Number of outstanding Suspend calls. Resume starts or resumes the thread only when this
    /// drops to 0, and a thread created suspended starts at 1.
    /// </summary>
    internal int FSuspendCount;
    internal bool FTerminated;
    internal bool FSuspended;
    internal bool FFreeOnTerminate;
    /// <summary>
    /// Set by the runner after DoTerminate. Dispose terminates and waits only for a started thread
    /// that has not yet set it.
    /// </summary>
    internal bool FFinished;
    internal int FReturnValue;
    internal TNotifyEvent FOnTerminate;
    /// <summary>
    /// Record reused by every blocking Synchronize call on this instance. Queue builds its own
    /// local record instead.
    /// </summary>
    internal TSynchronizeRecord FSynchronize;
    /// <summary>
    /// Exception that escaped Execute, stored by the runner instead of being rethrown on the worker
    /// thread.
    /// </summary>
    internal object FFatalException;
    protected internal abstract void Execute();

    /// <summary>
    /// Wraps an exception or any other object in an EThread. Its message is the SThreadError
    /// resource formatted with that object's message or text. A null argument does nothing.
    /// </summary>
    internal void ThreadError(object O)
    {
      if (O != null)
      {
        string s2;
        if (O is Exception)
          s2 = (O as Exception).Message;
        else
          s2 = O.ToString();
        throw EThread.CreateFmt(EThread.mi.akm, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SThreadError"), new object[] { s2 });
      }
    }

    internal void CallOnTerminate()
    {
      if ((object) FOnTerminate != null)
        FOnTerminate(this);
    }

    /// <summary>
    /// Maps the managed priority back to TThreadPriority. It scans Unit.Priorities from tpLowest
    /// upward until an entry matches or the next enum value is undefined. With no match the result
    /// stays tpNormal. Any failure, such as a null FHandle after Dispose, is rethrown as EThread.
    /// </summary>
    internal TThreadPriority GetPriority()
    {
      TThreadPriority Result = default(TThreadPriority);
      System.Threading.ThreadPriority priority;
      try
      {
        priority = FHandle.Priority;
        Result = TThreadPriority.tpNormal;
        {
          TThreadPriority temp0 = TThreadPriority.tpLowest;
          
          do
          {
            if (Unit.Priorities[(int) temp0] == priority)
            {
              
              Result = temp0;
              break;
            }
            
            // Steps through the byte-sized enum. The loop ends when the value passes the last
            // defined member.
            temp0 = (TThreadPriority)((byte) temp0 + 1);
          }
          while (Enum.IsDefined(typeof(TThreadPriority), temp0));
        }
      }
      catch (Exception e)
      {
        Elrevia.Delphi.System.Unit.anv = e;
        ThreadError(e);
        Elrevia.Delphi.System.Unit.anv = null;
      }
      return Result;
    }

    internal void SetPriority(TThreadPriority Value)
    {
      try
      {
        // Priorities is indexed by the enum's ordinal, so it needs an entry for every
        // TThreadPriority member.
        FHandle.Priority = Unit.Priorities[(int) Value];
      }
      catch (Exception e)
      {
        Elrevia.Delphi.System.Unit.anv = e;
        ThreadError(e);
        Elrevia.Delphi.System.Unit.anv = null;
      }
    }

    internal void SetSuspended(bool Value)
    {
      
      // Suspend or Resume is called only when the state changes, so setting the same value twice
      // does not change the suspend count.
      if (Value != FSuspended)
      {
        if (Value)
          Suspend();
        else
          Resume();
      }
    }

    /// <summary>
    /// Core of Synchronize and Queue. On the main thread it runs the method at once. On any other
    /// thread it appends a TSyncProc to SyncList and wakes the main thread. A blocking call
    /// (QueueEvent false) then waits on a ManualResetEvent and rethrows any exception recorded in
    /// the entry's record. A queued call returns at once.
    /// </summary>
    internal static void Synchronize(TThread.Meta Self, TSynchronizeRecord ASyncRec, [DefaultParameterValue(false)] bool QueueEvent)
    {
      TSyncProc SyncProc = new TSyncProc();
      
      if (System.Threading.Thread.CurrentThread.Equals(Elrevia.Delphi.System.Unit.MainThread()))
      {
        ASyncRec.FMethod();
      }
      else
      {
        // A null Signal is what marks an entry as queued, and RemoveQueuedEvents deletes only such
        // entries.
        if (!QueueEvent)
          SyncProc.Signal = new System.Threading.ManualResetEvent(false);
        else
          SyncProc.Signal = null;
        
        try
        {
          // Locks are taken in the order ThreadLock, then SyncList. RemoveQueuedEvents also takes
          // ThreadLock, so it cannot run between the add and the wake-up.
          System.Threading.Monitor.Enter(Unit.ThreadLock);
          try
          {
            SyncProc.Queued = QueueEvent;
            
            if (Unit.SyncList == null)
              Unit.SyncList = new TList();
            SyncProc.SyncRec = ASyncRec;
            System.Threading.Monitor.Enter(Unit.SyncList);
            try
            {
              Unit.SyncList.Add(SyncProc);
            }
            finally
            {
              System.Threading.Monitor.Exit(Unit.SyncList);
            }
            
            Unit.SignalSyncEvent();
            
            // WakeMainThread is an optional hook and is skipped when unassigned.
            if (Unit.WakeMainThread != null)
              Unit.WakeMainThread(SyncProc.SyncRec.FThread);
            
            if (!QueueEvent)
            {
              // ThreadLock is released during the wait so the main thread can take it. It is
              // entered again afterwards so that the outer finally's Exit stays balanced.
              System.Threading.Monitor.Exit(Unit.ThreadLock);
              try
              {
                ((System.Threading.WaitHandle) SyncProc.Signal).WaitOne();
              }
              finally
              {
                System.Threading.Monitor.Enter(Unit.ThreadLock);
              }
            }
          }
          finally
          {
            System.Threading.Monitor.Exit(Unit.ThreadLock);
          }
        }
        finally
        {
          // Only blocking calls created an event, and it is closed even if posting failed.
          if (!QueueEvent)
            ((System.Threading.WaitHandle) SyncProc.Signal).Close();
        }
        
        // Only blocking calls pass the method's exception back to the calling thread.
        if (!QueueEvent && SyncProc.SyncRec.FSynchronizeException != null)
          throw (Exception) SyncProc.SyncRec.FSynchronizeException;
      }
    }

    /// <summary>
    /// Called from the constructor. A thread not created suspended starts at once. Otherwise the
    /// count is set to 1, so the first Resume starts it.
    /// </summary>
    protected internal virtual void Initialize()
    {
      TThreadRunner runner = new TThreadRunner(this);
      FHandle = new System.Threading.Thread(runner.ThreadProc);
      
      if (!FCreateSuspended)
      {
        
        FStarted = true;
        FHandle.Start();
      }
      else
      {
        
        FSuspendCount = 1;
      }
    }

    /// <summary>
    /// OnTerminate runs through blocking Synchronize while the worker waits. With no handler,
    /// nothing is posted.
    /// </summary>
    protected internal virtual void DoTerminate()
    {
      if ((object) FOnTerminate != null)
        Synchronize(new TThreadMethod(CallOnTerminate));
    }

    /// <summary>
    /// Posts without waiting. It uses a local copy of the record, so FSynchronize is left alone.
    /// </summary>
    protected internal void Queue(TThreadMethod AMethod)
    {
      TSynchronizeRecord sync;
      sync.FThread = this;
      sync.FSynchronizeException = null;
      sync.FMethod = AMethod;
      TThread.Synchronize(Elrevia.Delphi.System.Unit.ClassOf(this) as TThread.Meta, sync, true);
    }

    /// <summary>
    /// From the main thread this just calls Method. From any other thread it blocks until the
    /// posted entry's signal is set, then rethrows any exception recorded for it.
    /// </summary>
    protected internal void Synchronize(TThreadMethod Method)
    {
      FSynchronize.FThread = this;
      FSynchronize.FSynchronizeException = null;
      FSynchronize.FMethod = Method;
      TThread.Synchronize(Elrevia.Delphi.System.Unit.ClassOf(this) as TThread.Meta, FSynchronize, false);
    }

    /// <summary>
    /// Class reference for TThread. The static constructor sets Instance and forces TThread's type
    /// initializer to run, and Create builds an instance by reflection, passing the CreateSuspended
    /// flag.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class Meta : ClassReference
    {
      public Meta ()
      {
        this.FInstanceTypeHandle = typeof(TThread).TypeHandle;
      }
      static Meta ()
      {
        Meta.Instance = new TThread.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TThread).TypeHandle);
      }
      public static TThread.Meta Instance;
      public virtual object Create(bool CreateSuspended)
      {
        return Activator.CreateInstance(typeof(TThread), CreateSuspended);
      }
    } // TThread.Meta

    protected internal int ReturnValue
    {
      get
      {
        return FReturnValue;
      }
      set
      {
        FReturnValue = value;
      }
    }

    protected internal bool Terminated
    {
      get
      {
        return FTerminated;
      }
    }

    /// <summary>
    /// FSuspended starts out equal to CreateSuspended, because Initialize starts the thread right
    /// away only when the flag is false.
    /// </summary>
    public TThread(bool CreateSuspended)
    {
      FSuspended = CreateSuspended;
      FCreateSuspended = CreateSuspended;
      Initialize();
    }

    /// <summary>
    /// Makes a second Dispose call do nothing.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// A started, unfinished thread is asked to terminate and is joined before cleanup. After that,
    /// its still-queued events are dropped, the handle is released and the fatal exception is
    /// freed.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        
        if ((object) FHandle != null && FStarted && !FFinished)
        {
          Terminate();
          
          // A suspended thread is resumed until its suspend count reaches zero so WaitFor can
          // return.
          while (FSuspendCount > 0)
            Resume();
          WaitFor();
        }
        
        RemoveQueuedEvents(Elrevia.Delphi.System.Unit.ClassOf(this) as TThread.Meta, this, null);
        FHandle = null;
        TObjectHelper.Free(FFatalException);
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Example: a thread created suspended has a count of 1, so one Resume drops it to 0 and calls
    /// Start. After two Suspend calls on a running thread, only the second Resume calls
    /// Thread.Resume. With a count of 0, Resume does nothing.
    /// </summary>
    public void Resume()
    {
      
      if (FSuspendCount > 0)
      {
        
        System.Threading.Monitor.Enter(this);
        try
        {
          FSuspendCount--;
          
          if (FSuspendCount == 0)
          {
            
            if (!FStarted)
              FHandle.Start();
            else
              FHandle.Resume();
            FStarted = true;
            FSuspended = false;
          }
        }
        finally
        {
          System.Threading.Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// FSuspended is set before suspending, and the count is raised only after Thread.Suspend
    /// succeeds. If that call throws, for example on a thread that has not started, FSuspended is
    /// restored and the error is rethrown as EThread.
    /// </summary>
    public void Suspend()
    {
      bool oldSuspended;
      oldSuspended = FSuspended;
      
      try
      {
        System.Threading.Monitor.Enter(this);
        try
        {
          FSuspended = true;
          
          FHandle.Suspend();
          FSuspendCount++;
        }
        finally
        {
          System.Threading.Monitor.Exit(this);
        }
      }
      catch (Exception e)
      {
        Elrevia.Delphi.System.Unit.anv = e;
        FSuspended = oldSuspended;
        ThreadError(e);
        Elrevia.Delphi.System.Unit.anv = null;
      }
    }

    /// <summary>
    /// Only sets the flag, so Execute must poll Terminated to stop. A thread terminated before it
    /// runs skips Execute entirely.
    /// </summary>
    public void Terminate()
    {
      FTerminated = true;
    }

    /// <summary>
    /// Waits with no time limit and returns the thread's ReturnValue as an unsigned value.
    /// </summary>
    public uint WaitFor()
    {
      uint Result;
      Result = default(uint);
      WaitFor(-1, ref Result);
      return Result;
    }

    /// <summary>
    /// Returns true once the thread has finished and copies FReturnValue into ReturnValue. On
    /// timeout it returns false and leaves ReturnValue unchanged. A TimeOut of -1 means no limit,
    /// as it does for Thread.Join.
    /// </summary>
    public bool WaitFor(int TimeOut, ref uint ReturnValue)
    {
      bool Result = false;
      
      try
      {
        
        // An unbounded wait on the main thread must keep servicing SyncList, because a worker
        // blocked in Synchronize would otherwise never finish. Each round joins for 500 ms, then
        // waits up to 500 ms on SyncEvent and runs CheckSynchronize when the event fires.
        if (TimeOut == -1 && System.Threading.Thread.CurrentThread.Equals(Elrevia.Delphi.System.Unit.MainThread()))
        {
          
          while (true)
          {
            Result = FHandle.Join(500);
            
            if (Result)
            {
              ReturnValue = (uint) FReturnValue;
              Elrevia.Delphi.System.Unit.anv = null;
              return Result;
            }

            if (((System.Threading.WaitHandle) Unit.SyncEvent).WaitOne(500, true))
              Unit.CheckSynchronize(0);
          }
        }
        Result = FHandle.Join(TimeOut);
        
        if (Result)
          ReturnValue = (uint) FReturnValue;
      }
      catch (Exception e)
      {
        Elrevia.Delphi.System.Unit.anv = e;
        ThreadError(e);
        Elrevia.Delphi.System.Unit.anv = null;
      }
      return Result;
    }

    /// <summary>
    /// With a thread, the entry is tagged with that thread. With null, nothing ties the entry to a
    /// thread, so only a RemoveQueuedEvents call that matches by method can remove it.
    /// </summary>
    public static void Queue(TThread.Meta Self, TThread AThread, TThreadMethod AMethod)
    {
      
      if (AThread != null)
        AThread.Queue(AMethod);
      else
      {
        TSynchronizeRecord sync;
        sync.FThread = null;
        sync.FSynchronizeException = null;
        sync.FMethod = AMethod;
        TThread.Synchronize(Self, sync, true);
      }
    }

    /// <summary>
    /// Deletes pending queued entries that belong to AThread or whose method equals AMethod. Either
    /// argument may be null, in which case only the other one matches. Blocking entries are kept
    /// because their callers are waiting on them.
    /// </summary>
    public static void RemoveQueuedEvents(TThread.Meta Self, TThread AThread, TThreadMethod AMethod)
    {
      System.Threading.Monitor.Enter(Unit.ThreadLock);
      try
      {
        
        if (Unit.SyncList != null)
        {
          // Walks backwards so that Delete(i) never shifts an entry not yet visited.
          for (int i = Unit.SyncList.Count - 1; i >= 0; i--)
          {
            TSyncProc item = (TSyncProc)Unit.SyncList[i];
            
            if (item.Signal == null)
            {
              
              if ((AThread != null && (item.SyncRec.FThread == AThread)) || (AMethod != null && AMethod.Equals(item.SyncRec.FMethod)))
                Unit.SyncList.Delete(i);
            }
          }
        }
      }
      finally
      {
        System.Threading.Monitor.Exit(Unit.ThreadLock);
      }
    }

    public static void StaticQueue(TThread.Meta Self, TThread AThread, TThreadMethod AMethod)
    {
      TThread.Queue(Self, AThread, AMethod);
    }

    [Browsable(false)]
    public object FatalException
    {
      get
      {
        return FFatalException;
      }
    }

    /// <summary>
    /// The runner reads this once, before OnTerminate runs, to decide whether to free the object.
    /// </summary>
    [Browsable(false)]
    public bool FreeOnTerminate
    {
      get
      {
        return FFreeOnTerminate;
      }
      set
      {
        FFreeOnTerminate = value;
      }
    }

    [Browsable(false)]
    public System.Threading.Thread Handle
    {
      get
      {
        return FHandle;
      }
    }

    [Browsable(false)]
    public TThreadPriority Priority
    {
      get
      {
        return GetPriority();
      }
      set
      {
        SetPriority(value);
      }
    }

    [Browsable(false)]
    public bool Suspended
    {
      get
      {
        return FSuspended;
      }
      set
      {
        SetSuspended(value);
      }
    }

    /// <summary>
    /// The getter and setter lock on the instance, like the event accessors that call them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnTerminate()
    {
      return FOnTerminate;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTerminate(TNotifyEvent Value)
    {
      FOnTerminate = Value;
    }

    /// <summary>
    /// Holds a single handler. Add replaces any existing one, and remove clears it only when given
    /// the same delegate instance, so a new delegate for the same method is not removed.
    /// </summary>
    [Browsable(false)]
    public event TNotifyEvent OnTerminate
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnTerminate(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.ReferenceEquals(get_OnTerminate(), value))
          set_OnTerminate(null);
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
      return ;
    }

    [return: TAliasType(typeof(global::Elrevia.Delphi.TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TThread.Meta Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TThread.Meta Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasType(typeof(global::Elrevia.Delphi.TClass))]
    public static ClassReference ClassParent(TThread.Meta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static global::System.Type ClassInfo(TThread.Meta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TThread.Meta Self, e AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static global::System.Reflection.MemberInfo MethodAddress(TThread.Meta Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TThread.Meta Self, global::System.Reflection.MemberInfo ACode)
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
      return ;
    }

    /// <summary>
    /// Forces the Classes unit's type initializer to run first, because Priorities, SyncList and
    /// ThreadLock used above are its statics.
    /// </summary>
    static TThread ()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
    }
  } // TThread

  internal partial class TThreadRunner
  {
    /// <summary>
    /// The thread whose Execute this runner drives. ThreadProc is the delegate handed to the
    /// managed thread.
    /// </summary>
    public TThread FThread;
    public TThreadRunner(TThread AThread)
    {
      FThread = AThread;
    }

    /// <summary>
    /// Body of the managed thread. Execute is skipped if Terminate was called before the thread
    /// ran. An exception from Initialize or Execute is kept in FFatalException rather than escaping
    /// the thread.
    /// </summary>
    public void ThreadProc()
    {
      bool doFree;
      
      try
      {
        
        if (!FThread.Terminated)
        {
          
          try
          {
            Initialize();
            FThread.Execute();
          }
          catch (Exception e)
          {
            Elrevia.Delphi.System.Unit.anv = e;
            FThread.FFatalException = e;
            Elrevia.Delphi.System.Unit.anv = null;
          }
        }
      }
      finally
      {
        // FreeOnTerminate is read before OnTerminate runs. FFinished is set and SyncEvent signaled
        // afterwards, so a main-thread WaitFor loop wakes up.
        doFree = FThread.FFreeOnTerminate;
        FThread.DoTerminate();
        FThread.FFinished = true;
        Unit.SignalSyncEvent();
        
        if (doFree)
          FThread.Free();
      }
    }

    [CLSCompliant(false), ComVisible(false)]
    protected internal class Meta : ClassReference
    {
      public Meta ()
      {
        this.FInstanceTypeHandle = typeof(TThreadRunner).TypeHandle;
      }
      static Meta ()
      {
        Meta.Instance = new TThreadRunner.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TThreadRunner).TypeHandle);
      }
      public static TThreadRunner.Meta Instance;
      public virtual object Create(TThread AThread)
      {
        return new TThreadRunner(AThread);
      }
    } // TThreadRunner.Meta

    /// <summary>
    /// Empty hook, run on the worker thread just before Execute.
    /// </summary>
    public virtual void Initialize()
    {
    }

    public void Free()
    {
      TObjectHelper.Free(this);
      return ;
    }

    [return: TAliasType(typeof(global::Elrevia.Delphi.TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TThreadRunner.Meta Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TThreadRunner.Meta Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasType(typeof(global::Elrevia.Delphi.TClass))]
    public static ClassReference ClassParent(TThreadRunner.Meta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static global::System.Type ClassInfo(TThreadRunner.Meta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TThreadRunner.Meta Self, e AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static global::System.Reflection.MemberInfo MethodAddress(TThreadRunner.Meta Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TThreadRunner.Meta Self, global::System.Reflection.MemberInfo ACode)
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
      return ;
    }

    static TThreadRunner ()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
    }
  } // TThreadRunner
} // Elrevia.Vcl.Classes
