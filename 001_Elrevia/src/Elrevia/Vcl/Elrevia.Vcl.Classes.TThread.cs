/*
 * Starts a TThread on a new managed thread and records its Windows thread ID before the creating
 * thread goes on. TWin32Thread.Initialize builds a TWin32ThreadRunner, starts a Thread on the
 * runner's ThreadProc and waits on the runner's FSignal. The runner's Initialize stores
 * GetCurrentThreadId in FThreadID and then sets that signal. Only after the wait does Initialize
 * suspend a thread that was created suspended and close the event.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl {
	[TUnitName("Elrevia.Vcl.Classes")]
	public abstract class TWin32Thread : TThread {
		internal int FThreadID; //Integer; 
		
		protected internal override void Initialize() {
			var Runner = new TWin32ThreadRunner(this);
			FHandle = new Thread(Runner.ThreadProc);
			FStarted = true;
			FHandle.Start();
			// Waiting before Close keeps the event open until Set has run, and FThreadID is set by
			// the time the wait ends.
			Runner.FSignal.WaitOne();
			if (FCreateSuspended) {
				Suspend();
			}
			Runner.FSignal.Close();
		}
		
		[Browsable(false)]
		public int ThreadID => FThreadID;

		static TWin32Thread() {
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}
		
		public TWin32Thread(bool CreateSuspended) : base(CreateSuspended) {
		}

		[ComVisible(false), CLSCompliant(false)]
		public class MetaTWin32Thread : TThread.abt {
			public static MetaTWin32Thread Instance = new MetaTWin32Thread();

			public MetaTWin32Thread() {
				FInstanceTypeHandle = typeof(TWin32Thread).TypeHandle;
				FClassParent = TThread.abt.cbw;
			}

			static MetaTWin32Thread() {
				RuntimeHelpers.RunClassConstructor(typeof(TWin32Thread).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(bool CreateSuspended) {
				var result = Activator.CreateInstance(typeof(TWin32Thread), CreateSuspended);
				return result;
			}
		}
	}
	[TUnitName("Elrevia.Vcl.Classes")]
	internal class TWin32ThreadRunner : TThreadRunner {
		/// <summary>
		/// Starts unset; it is set once the thread ID has been stored.
		/// </summary>
		internal ManualResetEvent FSignal;

		public TWin32ThreadRunner(TThread AThread) : base(AThread) {
			FSignal = new ManualResetEvent(false);
		}
		
		public override void Initialize() {
			// The ID is stored before Set, so the thread waiting on FSignal sees it.
			if (FThread is TWin32Thread ThreadObj) ThreadObj.FThreadID = (int)Windows.GetCurrentThreadId();
			FSignal.Set();
		}

		static TWin32ThreadRunner() {
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		protected internal class MetaTWin32ThreadRunner : TThreadRunner.abu {
			public static MetaTWin32ThreadRunner Instance = new MetaTWin32ThreadRunner();

			public MetaTWin32ThreadRunner() {
				FInstanceTypeHandle = typeof(TWin32ThreadRunner).TypeHandle;
				FClassParent = TThreadRunner.abu.cbx;
			}

			static MetaTWin32ThreadRunner() {
				RuntimeHelpers.RunClassConstructor(typeof(TWin32ThreadRunner).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(TThread AThread) {
				var result = new TWin32ThreadRunner(AThread);
				return result;
			}
		}
	}
}
