/*
 * Supplies Forms-unit types that join windows-style message handling to a Delphi-like object
 * model. ShowFlagsData holds a small static table filled after the Forms unit is initialized.
 * TObjectInstance turns a raw window-procedure call into a TMessage, hands it by reference to a
 * stored delegate and returns the Result the delegate left in it. TCustomFrame is a scrolling
 * windowed control: with no parent it uses the application's window as owner, it drops its handle
 * when first given a parent, and its constructor either loads an inherited component from
 * resources or falls back to a default size.
 */
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl {
	#region /* Type Constants */
	/// <summary>
	/// A one-byte struct with no instance fields; it exists only to hold the static table and its
	/// initialization order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
	internal struct ShowFlagsData {
		/// <summary>
		/// readonly fixes the array reference only; its elements can still be written.
		/// </summary>
		internal static readonly ushort[] ShowFlags;
		static ShowFlagsData() {
			// The Forms unit's class constructor runs before the table is built.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			ShowFlags = new ushort[] {151, 87};
		}
	}
	#endregion
	
	#region /* TObjectInstance */
	[TUnitName("Elrevia.Vcl.WinUtils")]
	internal  class TObjectInstance {
		#region /* Public Fields */
		/// <summary>
		/// Delegate that receives every message passed to WndProc. It must be non-null, since
		/// invoking a null delegate throws NullReferenceException.
		/// </summary>
		public  TWndMethod FWndMethod;
		#endregion
		
		#region /* Public Methods */
		/// <summary>
		/// Packs Msg, WParam and LParam into a TMessage and passes it by ref, so the delegate can
		/// set Result; that field is read back after the call and returned.
		/// </summary>
		public  int WndProc(uint Handle, uint Msg, int WParam, int LParam) {
			int Result;
			TMessage wp = new TMessage(Msg, WParam, LParam);
			FWndMethod(ref wp);
			Result = wp.Result;
			return Result;
		}
		/// <summary>
		/// Only stores the delegate; nothing is invoked until WndProc is called.
		/// </summary>
		public  TObjectInstance(TWndMethod WndMethod) : base() {
			FWndMethod = WndMethod;
		}
		/// <summary>
		/// Free and ClassType forward to TObjectHelper, which supplies the shared object behaviour.
		/// </summary>
		public  void Free() {
			TObjectHelper.Free(this);
		}
		public  ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		#endregion
		
		#region /* Classetipos não-publicadas */
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		protected internal class TObjectInstanceMetaclass : ClassReference {
			#region /* Instance of Volatile Class */
			/// <summary>
			/// Singleton set by the static constructor; the constructor below sets only the
			/// instance type handle.
			/// </summary>
			public static TObjectInstance.TObjectInstanceMetaclass Instance;
			#endregion
			
			#region /* Constructor */
			public TObjectInstanceMetaclass() {
				FInstanceTypeHandle = typeof(TObjectInstance).TypeHandle;
			}
			#endregion
			
			#region /* Class constructor */
			/// <summary>
			/// Creates the singleton, then forces TObjectInstance's class constructor and with it
			/// WinUtils unit initialization.
			/// </summary>
			static TObjectInstanceMetaclass() {
				Instance = new TObjectInstance.TObjectInstanceMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TObjectInstance).TypeHandle);
			}
			#endregion
			
			#region /* Constructors */
			/// <summary>
			/// Virtual constructor taking the delegate that the new instance will call.
			/// </summary>
			public virtual object CreateInstance(TWndMethod WndMethod) {
				return new TObjectInstance(WndMethod);
			}
			#endregion
		}
		#endregion
		#endregion
		
		#region /* Public Static Methods */
		/// <summary>
		/// Class-level queries take the metaclass as Self and forward to TObjectHelper.
		/// </summary>
		public static string ClassName(TObjectInstanceMetaclass Self) {
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(TObjectInstanceMetaclass Self, [In]  string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		public static ClassReference ClassParent(TObjectInstanceMetaclass Self) {
			return TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(TObjectInstanceMetaclass Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(TObjectInstanceMetaclass Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static System.Reflection.MemberInfo MethodAddress(TObjectInstanceMetaclass Self, [In]  string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(TObjectInstanceMetaclass Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		#endregion
		
		#region /* Public Methods */
		/// <summary>
		/// Instance-level field lookup and message dispatch, also forwarded to TObjectHelper.
		/// </summary>
		public  object FieldAddress([In]  string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public  void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
		
		#region /* Class constructor */
		/// <summary>
		/// Initializes the WinUtils unit, matching this class's TUnitName tag rather than the Forms
		/// unit.
		/// </summary>
		static TObjectInstance() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WinUtils).TypeHandle);
		}
		#endregion
	}
	#endregion
	
	#region /* TCustomFrame */
	[TUnitName("Elrevia.Vcl.Forms")]
	public  partial class TCustomFrame : TScrollingWinControl {
		#region /* Public Methods */
		/// <summary>
		/// A frame with no parent gets the application's window handle as WndParent, so its window
		/// still has an owner window.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params) {
			base.CreateParams(ref Params);
			if (Parent == null) {
				Params.WndParent = Elrevia.Vcl.Units.Forms.Application.Handle;
			}
		}
		/// <summary>
		/// A handle made while parentless was created under the application window. Destroying it
		/// before reparenting lets it be created again with parameters for the new parent.
		/// </summary>
		protected internal override void SetParent(TWinControl AParent) {
			if (Parent == null && HandleAllocated()) {
				DestroyHandle();
			}
			base.SetParent(AParent);
		}
		#endregion
		
		#region /* Classetipos não-publicadas */
		#region /* Constructor */
		public TCustomFrame(Component AOwner) : base(AOwner) {
			// Sets the frame's control styles: it accepts child controls, captures the mouse,
			// takes clicks and double-clicks, uses its caption setting and paints with the
			// parent's background.
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
			// A descendant class that is not a design instance must load its layout through
			// InitInheritedComponent. If that returns false, EResNotFound is thrown with the class
			// name put into the SResNotFound text.
			if (!object.Equals(ClassType(), TFrame.FrameMetaclass.Instance) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesignInstance) == 0) {
				if (!Elrevia.Vcl.Units.Classes.InitInheritedComponent(this, TFrame.FrameMetaclass.Instance)) {
					throw EResNotFound.CreateFmt(EResNotFound.ResNotFoundMetaclass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SResNotFound"), new object[] { TControl.ClassName(ClassType() as TCustomFrameMetaclass) } );
				}
			}
			else {
				// Only the exact TFrame class or a design instance reaches here, and it gets a 320
				// by 240 default size.
				Width = 320;
				Height = 240;
			}
		}
		#endregion
		#endregion
		
		#region /* Public Override Methods */
		/// <summary>
		/// When the frame itself is the streaming root, owned components whose HasParent is false
		/// are also passed to Proc. With ComponentCount 0, stop is -1 and the loop body never runs.
		/// </summary>
		protected internal override void GetChildren(TGetChildProc Proc, Component Root) {
			base.GetChildren(Proc, Root);
			if (Root == this)
			{
				Component C;
				for (int i = 0, stop = TComponentHelper.get_ComponentCount(this) - 1; i <= stop; i++) {
					C = TComponentHelper.get_Components(this, i);
					if (!(Elrevia.Delphi.Units.System.HelperCast(C, typeof(TComponentHelper)) as IParentedComponent).HasParent()) {
						Proc(C);
					}
				}
			}
		}
		#endregion

		#region /* Classetipos não-publicadas */
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class TCustomFrameMetaclass : TScrollingWinControl.ScrollingWinControlMetaclass {
			#region /* Instance of Volatile Class */
			/// <summary>
			/// Singleton used as TCustomFrame's class reference.
			/// </summary>
			public static TCustomFrame.TCustomFrameMetaclass Instance;
			#endregion
			
			#region /* Constructor */
			public TCustomFrameMetaclass() {
				FInstanceTypeHandle = typeof(TCustomFrame).TypeHandle;
				// The parent link goes to the TScrollingWinControl metaclass.
				FClassParent = TScrollingWinControl.ScrollingWinControlMetaclass.Instance;
			}
			#endregion
			
			#region /* Class constructor */
			/// <summary>
			/// Creates Instance before forcing TCustomFrame's class constructor.
			/// </summary>
			static TCustomFrameMetaclass() {
				Instance = new TCustomFrame.TCustomFrameMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomFrame).TypeHandle);
			}
			#endregion
			
			#region /* Constructors */
			/// <summary>
			/// Virtual constructor taking the owning component.
			/// </summary>
			public override object CreateInstance(Component AOwner) {
				return new TCustomFrame(AOwner);
			}
			#endregion
		}
		#endregion
		#endregion
		
		#region /* Class constructor */
		/// <summary>
		/// The Forms unit is initialized before TCustomFrame is used.
		/// </summary>
		static TCustomFrame() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
		}
		#endregion
	}
	#endregion
}
