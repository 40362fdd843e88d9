/*
 * Publishes an action list component built on TCustomActionList. Each property and event
 * redeclared with new forwards straight to the base member, so the class adds no state of its own;
 * the attributes mark the members as browsable and give their default values. The event accessors
 * and the explicit get_/set_ methods carry MethodImplOptions.Synchronized, so they run under a
 * lock on this instance. The nested MetaTActionList builds its single Instance in its static
 * constructor and can create TActionList objects for a given owner.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Clipbrd;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnList
{
	public class TActionList : TCustomActionList
	{
		/// <summary>
		/// Redeclared only to carry Browsable(true); reads and writes go to the base Images
		/// property unchanged.
		/// </summary>
		[Browsable(true)]
		public new TCustomImageList Images
		{
			get
			{
				return base.Images;
			}
			set
			{
				base.Images = value;
			}
		}

		/// <summary>
		/// DefaultValue is given as a short zero; the state itself lives in the base State
		/// property.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TActionListState State
		{
			get
			{
				return base.State;
			}
			[param: In]
			set
			{
				base.State = value;
			}
		}

		/// <summary>
		/// Synchronized on an instance method locks this object for the call, so these accessors
		/// serialize with the event add and remove below.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnChange()
		{
			return base.get_OnChange();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChange(TNotifyEvent Value)
		{
			base.set_OnChange(Value);
		}

		/// <summary>
		/// Add and remove delegate to the base event; whether handlers combine or replace is
		/// decided there.
		/// </summary>
		public new event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnChange -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TActionEvent get_OnExecute()
		{
			return base.get_OnExecute();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExecute(TActionEvent Value)
		{
			base.set_OnExecute(Value);
		}

		public new event TActionEvent OnExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExecute -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnStateChange()
		{
			return base.get_OnStateChange();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStateChange(TNotifyEvent Value)
		{
			base.set_OnStateChange(Value);
		}

		public new event TNotifyEvent OnStateChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStateChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStateChange -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TActionEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TActionEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TActionEvent OnUpdate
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
		/// Class descriptor for TActionList: the constructor records TActionList's type handle and
		/// stores TCustomActionList.li.bcv in FClassParent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTActionList : TCustomActionList.li
		{
			public static TActionList.MetaTActionList Instance;

			public MetaTActionList()
			{
				FInstanceTypeHandle = typeof(TActionList).TypeHandle;
				FClassParent = TCustomActionList.li.bcv;
			}

			/// <summary>
			/// Creates the shared Instance first, then forces TActionList's static constructor, so
			/// the component class is initialized whenever the descriptor is.
			/// </summary>
			static MetaTActionList()
			{
				TActionList.MetaTActionList.Instance = new TActionList.MetaTActionList();
				RuntimeHelpers.RunClassConstructor(typeof(TActionList).TypeHandle);
			}

			/// <summary>
			/// Factory entry: builds a new TActionList owned by AOwner and returns it as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				TActionList tActionList = new TActionList(AOwner);
				return tActionList;
			}
		}

		/// <summary>
		/// Runs the Unit type's static constructor before TActionList is first used, so its
		/// initialization comes before any instance exists.
		/// </summary>
		static TActionList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TActionList(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
