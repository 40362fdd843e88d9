/*
 * Provides an exit action that accepts any target and, when the application has a main form,
 * issues a help command and then closes that form. The nested meta class creates instances for a
 * given owner, and the redeclared properties and events forward to TCustomAction while exposing
 * them to designers.
 */
#pragma warning disable 1591, 169, 219, 695, 693, 168, 675, 162
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.StdActns {
	public  class TFileExit : TCustomAction
	{
		/// <summary>
		/// Returning true for every target lets the action run no matter which control or object it
		/// is asked to handle.
		/// </summary>
		public 
		override bool HandlesTarget(System.Object Target)
		{
			bool __result = default(bool);
			__result = true;
			return __result;
		}
		
		public 
		override void ExecuteTarget(System.Object Target)
		{
			// Without a main form nothing happens: no help command is sent and no form is closed.
			if (Elrevia.Vcl.Forms.Unit.Application.MainForm != null)
			{
				// The help command is sent before Close, while the main form still exists.
				Elrevia.Vcl.Forms.Unit.Application.HelpCommand(2, 0);
				Elrevia.Vcl.Forms.Unit.Application.MainForm.Close();
			}
		}
		
		/// <summary>
		/// Meta class for TFileExit; its parent link comes from a static member of its base meta
		/// class rather than from a search-action meta instance.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTFileExit : TCustomAction.lg 
		{
			/// <summary>
			/// One shared instance, built by the static constructor below.
			/// </summary>
			public static TFileExit.MetaTFileExit Instance;
			public MetaTFileExit()
			{
				base.FInstanceTypeHandle = typeof(TFileExit).TypeHandle;
				base.FClassParent = TCustomAction.lg.bct;
			}
			
			/// <summary>
			/// Sets Instance, then forces TFileExit's static constructor so the Unit initialization
			/// also runs.
			/// </summary>
			static MetaTFileExit()
			{
				Instance = new TFileExit.MetaTFileExit();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileExit).TypeHandle);
			}
			
			
			/// <summary>
			/// Builds a new TFileExit for the given owner.
			/// </summary>
			public 
			override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				System.Object __result = default(System.Object);
				__result = new TFileExit(AOwner);
				return __result;
			}
		}
		
		// Properties and events
		[Browsable(true)]
		public new System.String Caption
		{
			get
			{
				return base.Caption;
			}
			[param:In]
			set
			{
				base.Caption = value;
			}
		}
		
		/// <summary>
		/// The redeclared properties only forward to TCustomAction; Browsable(true) exposes them to
		/// designers, and DefaultValue marks the value that designers treat as the default.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((System.Int16)(-1))]
		public new System.Boolean Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public new Elrevia.Vcl.Classes.THelpContext HelpContext
		{
			get
			{
				return base.HelpContext;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		
		[Browsable(true)]
		public new System.String HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param:In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)0)]
		public new Elrevia.Vcl.Classes.THelpType HelpType
		{
			get
			{
				return base.HelpType;
			}
			set
			{
				base.HelpType = value;
			}
		}
		
		[Browsable(true)]
		public new System.String Hint
		{
			get
			{
				return base.Hint;
			}
			[param:In]
			set
			{
				base.Hint = value;
			}
		}
		
		[Elrevia.Vcl.TImageIndex]
		[Browsable(true)]
		[DefaultValue(-1)]
		public new System.Int32 ImageIndex
		{
			[return:Elrevia.Vcl.TImageIndex]
			get
			{
				return base.ImageIndex;
			}
			[param:Elrevia.Vcl.TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)0)]
		public new Elrevia.Vcl.TShortCut ShortCut
		{
			get
			{
				return base.ShortCut;
			}
			set
			{
				base.ShortCut = value;
			}
		}
		
		[SpecialName]
		public new TShortCutList get_SecondaryShortCuts()
		{
			return base.SecondaryShortCuts;
		}
		
		[SpecialName]
		public new void set_SecondaryShortCuts([In] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}
		
		public new bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)(-1))]
		public new System.Boolean Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		/// <summary>
		/// Only OnHint and OnUpdate are republished here, and their accessors lock on the instance
		/// through Synchronized.
		/// </summary>
		public new event ActnList.THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new ActnList.THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(ActnList.THintEvent Value)
		{
			base.set_OnHint(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUpdate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUpdate -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}
		
		/// <summary>
		/// Makes sure Unit's class constructor has run before TFileExit is first used.
		/// </summary>
		static TFileExit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TFileExit(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
	}
}
