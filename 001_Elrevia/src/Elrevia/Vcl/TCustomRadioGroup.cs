/*
 * A Delphi-style radio group control that keeps an item list of strings and one radio button per
 * item, then lays the buttons out in columns inside the group box. A change to Items runs
 * ItemsChange and then UpdateButtons, which resizes the button list, copies the captions,
 * re-checks the selected button and calls ArrangeButtons. FItemIndex holds the selection, with -1
 * meaning none. While FReading is set, which happens during ReadState, layout and clamping are put
 * off until a single UpdateButtons call after loading. FUpdating stops ButtonClick from firing
 * Changed and Click while the code checks a button itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Classes;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public class TCustomRadioGroup : TCustomGroupBox
	{
		#region Fields
		/// <summary>
		/// SetColumns clamps the column count to between 1 and this value.
		/// </summary>
		private const int MaxCols = 16;

		/// <summary>
		/// Win32 SetWindowPos flags, passed to DeferWindowPos so that moving a button leaves its
		/// z-order and activation unchanged.
		/// </summary>
		private const uint SWP_NOZORDER = 0x0004;

		private const uint SWP_NOACTIVATE = 0x0010;

		internal TList FButtons = default(TList);

		internal TStrings FItems = default(TStrings);

		/// <summary>
		/// Starts at -1 in the constructor, meaning no button is selected.
		/// </summary>
		internal int FItemIndex = 0;

		internal int FColumns = 0;

		/// <summary>
		/// Set only for the span of ReadState.
		/// </summary>
		internal bool FReading = false;

		internal bool FUpdating = false;
		#endregion

		#region Construction
		static TCustomRadioGroup()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}

		public TCustomRadioGroup(Component AOwner) : base(AOwner)
		{
            ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
            FButtons = new TList();
            FItems = new TStringList();
            ((TStringList) FItems).set_OnChange(new TNotifyEvent(ItemsChange));
            FItemIndex = -1;
            FColumns = 1;
        }
		#endregion

		#region Destruction
		/// <summary>
		/// The buttons are freed before the lists. OnChange is detached first, so ItemsChange
		/// cannot run from the item list once it is being freed.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
                SetButtonCount(0);
				((TStringList) FItems).set_OnChange(null);
				FItems.Free();
				FButtons.Free();
				base.Dispose();
				Disposed_ = true;
			}

		}
		#endregion

        #region Methods
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class aiz : TCustomGroupBox.abc
        {
            public static aiz cjd;

            static aiz()
            {
                cjd = new aiz();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomRadioGroup).TypeHandle);
            }

            public aiz()
            {
                FInstanceTypeHandle = typeof(TCustomRadioGroup).TypeHandle;
                FClassParent = TCustomGroupBox.abc.cbe;
            }

            /// <summary>
            /// Builds a new TCustomRadioGroup owned by AOwner and returns it as an object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object result = default(object);
                result = new TCustomRadioGroup(AOwner);
                return result;
            }
        }

		public override void FlipChildren(bool AllLevels)
		{
		}
		#endregion

		#region Methods
		internal TRadioButton GetButtons(int Index)
		{
			TRadioButton result = default(TRadioButton);
			result = FButtons[Index] as TRadioButton;
			return result;
		}

		internal void ArrangeButtons()
		{
			if (FButtons.Count != 0 && !FReading)
			{
				TGroupButton button = default(TGroupButton);
				int left = 0;
				int top = 0;
				int i = 0;
				int w = 0;
				int nr_ = 0;
				int h = 0;
				int y = 0;
				uint DC = Elrevia.Vcl.Units.Windows.GetDC((uint) 0);
				uint SaveFont = Elrevia.Vcl.Units.Windows.SelectObject(DC, Font.Handle);
				tagTEXTMETRIC SysMetrics;
				Elrevia.Vcl.Units.Windows.GetTextMetrics(DC, out SysMetrics);
				Elrevia.Vcl.Units.Windows.SelectObject(DC, SaveFont);
				Elrevia.Vcl.Units.Windows.ReleaseDC((uint) 0, DC);
				// Ceiling division gives the number of rows. For example, 5 buttons in 2 columns
				// give (5+2-1)/2 = 3 rows, filled column by column.
				nr_ = ((FButtons.Count + FColumns) - 1) / FColumns;
				w = (Width - 10) / FColumns;
				// The space under the caption's text height is split evenly between the rows. With
				// Height 105 and tmHeight 13, h is 87, so y is 29, and top is 14 because the
				// remainder is 0 here.
				h = (Height - SysMetrics.tmHeight) - 5;
				y = h / nr_;
				top = SysMetrics.tmHeight + 1 + ((h % nr_) / 2);
				int info = Elrevia.Vcl.Units.Windows.BeginDeferWindowPos(FButtons.Count);
				try {
					int _1_to_ = FButtons.Count - 1;
					for (i = 0; i <= _1_to_; i++)
					{
						button = FButtons[i] as TGroupButton;
						button.BiDiMode = BiDiMode;
						// Index i goes in column i/nr_ and row i%nr_. With 3 rows and w = 100,
						// button 4 lands at left 108 and top 1*29+14 = 43.
						left = ((i / nr_) * w) + 8;
						if (button.UseRightToLeftAlignment())
						{
							// Mirrors the position for right-to-left layouts.
							left = (ClientWidth - left) - w;
						}
						info = Elrevia.Vcl.Units.Windows.DeferWindowPos(info, button.Handle, 0, left, ((i % nr_) * y) + top, w, y, SWP_NOACTIVATE | SWP_NOZORDER);
						button.Visible = true;
					}
				}
				finally {
					// Sits in finally, so the deferred moves are always committed or released,
					// even if positioning a button throws.
					Elrevia.Vcl.Units.Windows.EndDeferWindowPos(info);
				}
			}
		}

		internal void ButtonClick(object Sender)
		{
			if (!FUpdating)
			{
				// The selection comes from the clicked button's position in FButtons.
				FItemIndex = FButtons.IndexOf(Sender);
				// Function call
				Changed();
				// Function call
				Click();
			}
		}

		internal void ItemsChange(System.Object Sender)
		{
			if (!FReading)
			{
				if (FItemIndex >= FItems.Count)
				{
					// Keeps the selection in range when items are removed. Emptying the list
					// leaves -1.
					FItemIndex = FItems.Count - 1;
				}
				// Function call
				UpdateButtons();
			}
		}

		internal void SetButtonCount(int Value)
		{
			// The loop ends only once FButtons.Count reaches Value, so each new TGroupButton must
			// end up in FButtons. Likewise, Free must take the last button out of the list for the
			// second loop to end.
			while (FButtons.Count < Value)
			{
				TGroupButton o_ = new TGroupButton(this, 0);
			}
			while (FButtons.Count > Value)
			{
				(FButtons.Last() as TGroupButton).Free();
			}
		}

		internal void SetColumns(int Value)
		{
			if (Value < 1)
			{
				Value = 1;
			}
			if (Value > TCustomRadioGroup.MaxCols)
			{
				Value = TCustomRadioGroup.MaxCols;
			}
			if (FColumns != Value)
			{
				FColumns = Value;
				// Function call
				ArrangeButtons();
				// Function call
				Invalidate();
			}
		}

		internal void SetItemIndex(int Value)
		{
			if (FReading)
			{
				// While loading, the raw value is stored unclamped, because the buttons do not
				// exist yet. ReadState's UpdateButtons applies it afterwards.
				FItemIndex = Value;
			}
			else
			{
				if (Value < -1)
				{
					Value = -1;
				}
				// Clamps to the last button. With 3 buttons, a value of 7 becomes 2.
				if (Value >= FButtons.Count)
				{
					Value = FButtons.Count - 1;
				}
				if (FItemIndex != Value)
				{
					if (FItemIndex >= 0)
					{
						(FButtons[FItemIndex] as TGroupButton).Checked = false;
					}
					FItemIndex = Value;
					if (FItemIndex >= 0)
					{
						(FButtons[FItemIndex] as TGroupButton).Checked = true;
					}
				}
			}
		}

		internal void SetItems(TStrings Value)
		{
			FItems.Assign(Value);
		}

		internal void UpdateButtons()
		{
			// Function call
			SetButtonCount(FItems.Count);
			int i = 0;
			int _1_to_ = FButtons.Count - 1;
			for (i = 0; i <= _1_to_; i++)
			{
                (FButtons[i] as TGroupButton).Caption = FItems.get_Strings(i);
			}
			if (FItemIndex >= 0)
			{
				// The flag makes ButtonClick ignore any click that this programmatic check leads
				// to.
				FUpdating = true;
				(FButtons[FItemIndex] as TGroupButton).Checked = true;
				FUpdating = false;
			}
			// Function call
			ArrangeButtons();
			// Function call
			Invalidate();
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// Function call
			ArrangeButtons();
		}

		protected internal override void ReadState(TReader Reader)
		{
			// Suppresses layout, item-change handling and index clamping while the stored
			// properties are read back.
			FReading = true;
			base.ReadState(Reader);
			FReading = false;
			// Function call
			UpdateButtons();
		}

		protected internal virtual bool CanModify()
		{
			bool result = default(bool);
			result = true;
			return result;
		}

		[MessageMethod(45068)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			int i = 0;
			int _1_to_ = FButtons.Count - 1;
			for (i = 0; i <= _1_to_; i++)
			{
				(FButtons[i] as TGroupButton).Enabled = Enabled;
			}
		}

		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// Function call
			ArrangeButtons();
		}

		[MessageMethod(5)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			// Function call
			ArrangeButtons();
		}

		protected internal override void GetChildren(TGetChildProc Proc, Component Root)
		{
		}
		#endregion

		#region Fields
		protected internal int Columns
		{
			get
			{
				return FColumns;
			}
			set
			{
				SetColumns(value);
			}
		}


		protected internal int ItemIndex
		{
			get
			{
				return FItemIndex;
			}
			set
			{
				SetItemIndex(value);
			}
		}


		protected internal TStrings Items
		{
			get
			{
				return FItems;
			}
			set
			{
				SetItems(value);
			}
		}

        [IndexerName("Buttons")]
        [Browsable(false)]
		public TRadioButton this[int Index]
		{
			get
			{
				return GetButtons(Index);
			}
		}
		#endregion
	}
}
