/*
 * Action that wraps a print dialog component: GetDialogClass names the TPrintDialog class
 * descriptor, and Dialog exposes the base FDialog cast back to TPrintDialog. There is no execute
 * override here, so running the dialog and raising accept or cancel events come from
 * TCommonDialogAction. The redeclared properties and events add only designer attributes and
 * forward to base members. The nested MetaTPrintDlg builds its single Instance in its static
 * constructor and can create TPrintDlg objects for an owner.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Clipbrd;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.ShlObj;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.StdActns
{
	public class TPrintDlg : TCommonDialogAction
	{
		/// <summary>
		/// The as cast yields null when FDialog is null or holds something other than a
		/// TPrintDialog, so callers of Dialog must allow for null.
		/// </summary>
		internal TPrintDialog GetDialog()
		{
			return FDialog as TPrintDialog;
		}

		/// <summary>
		/// Returns the shared TPrintDialog.TPrintDialogClass.Instance; the return attribute marks
		/// the result as a TCommonDialogClass alias.
		/// </summary>
		[return: TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.pz GetDialogClass()
		{
			return TPrintDialog.TPrintDialogClass.Instance;
		}

		[Browsable(true)]
		public new string Caption
		{
			get
			{
				return base.Caption;
			}
			[param: In]
			set
			{
				base.Caption = value;
			}
		}

		/// <summary>
		/// Read-only: the dialog object can be reached and configured through this property but
		/// never replaced.
		/// </summary>
		[Browsable(true)]
		public TPrintDialog Dialog
		{
			get
			{
				return GetDialog();
			}
		}

		/// <summary>
		/// Like the other redeclared members below, this changes only attributes; get and set go
		/// straight to the base property.
		/// </summary>
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool Enabled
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

		[DefaultValue(0)]
		[Browsable(true)]
		public new THelpContext HelpContext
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
		public new string HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param: In]
			set
			{
				base.HelpKeyword = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new THelpType HelpType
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
		public new string Hint
		{
			get
			{
				return base.Hint;
			}
			[param: In]
			set
			{
				base.Hint = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(-1)]
		[TImageIndex]
		public new int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				return base.ImageIndex;
			}
			[param: TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TShortCut ShortCut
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

		/// <summary>
		/// Exposed as a get_/set_ method pair; stored_SecondaryShortCuts passes on the base class's
		/// answer on whether the list is saved.
		/// </summary>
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

		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool Visible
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
		/// Synchronized: each call, including the event add and remove that follow, takes a lock on
		/// this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute()
		{
			return base.get_BeforeExecute();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}

		public new event TNotifyEvent BeforeExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeExecute -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept()
		{
			return base.get_OnAccept();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}

		public new event TNotifyEvent OnAccept
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnAccept += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAccept -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel()
		{
			return base.get_OnCancel();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}

		public new event TNotifyEvent OnCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCancel -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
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

		/// <summary>
		/// Here OnUpdate is typed TNotifyEvent and forwards to the base get_OnUpdate and
		/// set_OnUpdate.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TNotifyEvent OnUpdate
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

		/// <summary>
		/// Class descriptor for TPrintDlg: records its type handle, stores
		/// TCommonDialogAction.adf.btv in FClassParent and builds owned instances on request.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTPrintDlg : TCommonDialogAction.adf
		{
			public static TPrintDlg.MetaTPrintDlg Instance;

			public MetaTPrintDlg()
			{
				FInstanceTypeHandle = typeof(TPrintDlg).TypeHandle;
				FClassParent = TCommonDialogAction.adf.btv;
			}

			/// <summary>
			/// Builds the shared Instance first, then forces TPrintDlg's static constructor, so the
			/// class is initialized along with its descriptor.
			/// </summary>
			static MetaTPrintDlg()
			{
				TPrintDlg.MetaTPrintDlg.Instance = new TPrintDlg.MetaTPrintDlg();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintDlg).TypeHandle);
			}

			/// <summary>
			/// Factory entry: builds a new TPrintDlg owned by AOwner and returns it as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				TPrintDlg tPrintDlg = new TPrintDlg(AOwner);
				return tPrintDlg;
			}
		}

		/// <summary>
		/// Runs the Unit type's static constructor before TPrintDlg is first used.
		/// </summary>
		static TPrintDlg()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TPrintDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
