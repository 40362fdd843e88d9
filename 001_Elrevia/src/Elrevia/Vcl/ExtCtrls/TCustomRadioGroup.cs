/*
 * A radio group control that keeps one generated radio button per string in its item list, lays
 * the buttons out in columns and tracks which one is selected. Edits to the list reach
 * ItemsChange, which clamps the selection and calls UpdateButtons. UpdateButtons resizes the
 * button list, copies the captions, rechecks the selected button and calls ArrangeButtons to
 * position everything. While state is being read, FReading holds off clamping and layout, and
 * ReadState then rebuilds the buttons once. FUpdating stops a check made in code from being
 * handled as a click.
 */
namespace Elrevia.Vcl.ExtCtrls
{
	public class TCustomRadioGroup : global::Elrevia.Vcl.StdCtrls.TCustomGroupBox
	{
		//
		// Nested types
		//
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class ym : global::Elrevia.Vcl.StdCtrls.TCustomGroupBox.sk
		{

			//
			// Static Fields
			//
			public static global::Elrevia.Vcl.ExtCtrls.TCustomRadioGroup.ym bpd;

			//
			// Instance Methods
			//
			public override object __n44d8890f883820620ec58307(global::System.ComponentModel.Component AOwner)
			{
				// Creates the control for the given owner.
				return new global::Elrevia.Vcl.ExtCtrls.TCustomRadioGroup(AOwner);
			}

			//
			// Constructors
			//
			public ym()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.ExtCtrls.TCustomRadioGroup).TypeHandle;
				FClassParent = Elrevia.Vcl.StdCtrls.TCustomGroupBox.sk.bjk;
			}
			//
			// Static Constructors
			//
			static ym()
			{
				// Fills bpd with the single class-data instance, then forces TCustomRadioGroup's
				// static constructor to run.
				global::Elrevia.Vcl.ExtCtrls.TCustomRadioGroup.ym.bpd = new global::Elrevia.Vcl.ExtCtrls.TCustomRadioGroup.ym();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.TCustomRadioGroup).TypeHandle);
			}

		}

		//
		// Fields
		//
		internal global::Elrevia.Vcl.Classes.TList FButtons;

		/// <summary>
		/// Caption source, one button per string; its OnChange is wired to ItemsChange in the
		/// constructor.
		/// </summary>
		internal global::Elrevia.Vcl.Classes.TStrings FItems;

		/// <summary>
		/// -1 means no selection; otherwise an index into FButtons.
		/// </summary>
		internal int FItemIndex;

		/// <summary>
		/// Kept in the range 1 to 16 by SetColumns; starts at 1.
		/// </summary>
		internal int FColumns;

		/// <summary>
		/// True only while ReadState runs.
		/// </summary>
		internal bool FReading;

		/// <summary>
		/// True only while UpdateButtons checks the selected button, so ButtonClick ignores that
		/// check.
		/// </summary>
		internal bool FUpdating;

		//
		// Instance Properties
		//
		[global::System.ComponentModel.Browsable(false), global::System.Runtime.CompilerServices.IndexerName("Buttons")]
		public global::Elrevia.Vcl.StdCtrls.TRadioButton this[int Index]
		{
			get
			{
				return this.GetButtons(Index);
			}
		}

		protected internal int Columns
		{
			get
			{
				return FColumns;
			}
			set
			{
				this.SetColumns(value);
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
				this.SetItemIndex(value);
			}
		}

		protected internal global::Elrevia.Vcl.Classes.TStrings Items
		{
			get
			{
				return FItems;
			}
			set
			{
				this.SetItems(value);
			}
		}

		//
		// Instance methods
		//
		internal global::Elrevia.Vcl.StdCtrls.TRadioButton GetButtons(int Index)
		{
			return FButtons[Index] as Elrevia.Vcl.StdCtrls.TRadioButton;
		}

		internal void ArrangeButtons()
		{
			// Skipping the empty case also avoids dividing by zero when ButtonsPerCol is computed.
			if(FButtons.Count != 0 && !FReading)
			{
				// Text height is measured on a screen DC with the group's font selected; the old
				// font is restored before the DC is released.
				uint DC = global::Elrevia.Vcl.Windows.Unit.GetDC(0u);
				uint SaveFont = global::Elrevia.Vcl.Windows.Unit.SelectObject(DC, this.Font.Handle);
				global::Elrevia.Vcl.Windows.tagTEXTMETRIC Metrics;
				global::Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out Metrics);
				global::Elrevia.Vcl.Windows.Unit.SelectObject(DC, SaveFont);
				global::Elrevia.Vcl.Windows.Unit.ReleaseDC(0u, DC);
				// Example: 5 buttons in 2 columns give 3 per column; Width 210 gives ButtonWidth
				// 100; Height 100 with tmHeight 13 gives AvailableHeight 82, ButtonHeight 27 and
				// TopMargin 13+1+(82%3)/2 = 14.
				int ButtonsPerCol = (FButtons.Count + FColumns - 1) / FColumns;
				int ButtonWidth = (this.Width - 10) / FColumns;
				int AvailableHeight = this.Height - Metrics.tmHeight - 5;
				int ButtonHeight = AvailableHeight / ButtonsPerCol;
				int TopMargin = Metrics.tmHeight + 1 + AvailableHeight % ButtonsPerCol / 2;
				// All moves are batched, and the finally block makes sure the batch is ended even
				// if a move throws.
				int DeferHandle = global::Elrevia.Vcl.Windows.Unit.BeginDeferWindowPos(FButtons.Count);
				try
				{
					for(int I = 0; I < FButtons.Count; I++)
					{
						global::Elrevia.Vcl.ExtCtrls.TGroupButton Button = FButtons[I] as Elrevia.Vcl.ExtCtrls.TGroupButton;
						Button.BiDiMode = this.BiDiMode;
						// Buttons fill each column top to bottom; with 3 per column, I=4 lands in
						// column 1 at left 108 and row 1 at top 41.
						int ALeft = I / ButtonsPerCol * ButtonWidth + 8;
						if(Button.UseRightToLeftAlignment())
						{
							// Mirrors the column position for right-to-left layout.
							ALeft = this.ClientWidth - ALeft - ButtonWidth;
						}
						DeferHandle = global::Elrevia.Vcl.Windows.Unit.DeferWindowPos(DeferHandle, Button.Handle, 0u, ALeft, I % ButtonsPerCol * ButtonHeight + TopMargin, ButtonWidth, ButtonHeight, 20u);
						Button.Visible = true;
					}
				}
				finally
				{
					global::Elrevia.Vcl.Windows.Unit.EndDeferWindowPos(DeferHandle);
				}
			}
		}

		internal void ButtonClick(object Sender)
		{
			if(!FUpdating)
			{
				// The selection becomes the clicked button's position in FButtons before Changed
				// and Click are raised.
				FItemIndex = FButtons.IndexOf(Sender);
				this.Changed();
				this.Click();
			}
		}


		internal void ItemsChange(object Sender)
		{
			if(!FReading)
			{
				// Pulls the selection back when the list shrinks; an empty list gives -1.
				if(FItemIndex >= FItems.Count)
				{
					FItemIndex = FItems.Count - 1;
				}
				this.UpdateButtons();
			}
		}

		internal void SetButtonCount(int Value)
		{
			// These loops end only because constructing a TGroupButton adds it to FButtons and
			// Free removes it.
			while(FButtons.Count < Value)
			{
				new Elrevia.Vcl.ExtCtrls.TGroupButton(this, default);
			}
			while(FButtons.Count > Value)
			{
				(FButtons.Last() as Elrevia.Vcl.ExtCtrls.TGroupButton).Free();
			}
		}

		internal void SetColumns(int Value)
		{
			// Clamps the value, for example 0 becomes 1 and 20 becomes 16; layout is redone only
			// on a real change.
			if(Value < 1)
			{
				Value = 1;
			}
			if(Value > 16)
			{
				Value = 16;
			}
			if(FColumns != Value)
			{
				FColumns = Value;
				this.ArrangeButtons();
				((Elrevia.Vcl.Controls.TWinControl)this).Invalidate();
			}
		}

		internal void SetItemIndex(int Value)
		{
			// During reading the raw value is stored unchecked; the UpdateButtons call after
			// ReadState applies it.
			if(FReading)
			{
				FItemIndex = Value;
			}
			else
			{
				// Clamps to the range -1 to Count-1, so with no buttons any value becomes -1.
				if(Value < -1)
				{
					Value = -1;
				}
				if(Value >= FButtons.Count)
				{
					Value = FButtons.Count - 1;
				}
				if(FItemIndex != Value)
				{
					// Unchecks the old button before checking the new one.
					if(FItemIndex >= 0)
					{
						(FButtons[FItemIndex] as Elrevia.Vcl.ExtCtrls.TGroupButton).Checked = false;
					}
					FItemIndex = Value;
					if(FItemIndex >= 0)
					{
						(FButtons[FItemIndex] as Elrevia.Vcl.ExtCtrls.TGroupButton).Checked = true;
					}
				}
			}
		}

		internal void SetItems(global::Elrevia.Vcl.Classes.TStrings Value)
		{
			// Copies the contents into the existing list, so the list keeps its OnChange handler.
			FItems.Assign(Value);
		}

		internal void UpdateButtons()
		{
			// Button count is fixed first, so every index used for captions is valid.
			this.SetButtonCount(FItems.Count);
			for(int I = 0; I < FButtons.Count; I++)
			{
				(FButtons[I] as Elrevia.Vcl.ExtCtrls.TGroupButton).Caption = FItems.get_Strings(I);
			}
			if(FItemIndex >= 0)
			{
				FUpdating = true;
				(FButtons[FItemIndex] as Elrevia.Vcl.ExtCtrls.TGroupButton).Checked = true;
				FUpdating = false;
			}
			this.ArrangeButtons();
			((Elrevia.Vcl.Controls.TWinControl)this).Invalidate();
		}


		[global::Elrevia.Delphi.System.MessageMethod(45068)]
		public virtual void CMEnabledChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			// Applies the group's Enabled state to every button.
			base.CMEnabledChanged(ref Message);
			for(int I = 0; I < FButtons.Count; I++)
			{
				(FButtons[I] as Elrevia.Vcl.ExtCtrls.TGroupButton).Enabled = this.Enabled;
			}
		}

		[global::Elrevia.Delphi.System.MessageMethod(45070)]
		public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// The text height used for layout depends on the font.
			this.ArrangeButtons();
		}

		[global::Elrevia.Delphi.System.MessageMethod(5)]
		public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message)
		{
			base.WMSize(ref Message);
			// Button sizes are derived from Width and Height.
			this.ArrangeButtons();
		}

		protected internal virtual bool CanModify()
		{
			// Always true here; descendants may override it.
			return true;
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// Layout runs again once loading has finished.
			this.ArrangeButtons();
		}

		protected internal override void ReadState(global::Elrevia.Vcl.Classes.TReader Reader)
		{
			// Suppresses clamping and layout while properties arrive, then rebuilds the buttons
			// from the final Items and ItemIndex.
			FReading = true;
			base.ReadState(Reader);
			FReading = false;
			this.UpdateButtons();
		}


		//
		// Instance Constructors
		//
		public TCustomRadioGroup(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Sets the group's control style flags.
			this.ControlStyle = Elrevia.Vcl.Controls.TControlStyle.csSetCaption | Elrevia.Vcl.Controls.TControlStyle.csDoubleClicks | Elrevia.Vcl.Controls.TControlStyle.csParentBackground;
			FButtons = new global::Elrevia.Vcl.Classes.TList();
			FItems = new global::Elrevia.Vcl.Classes.TStringList();
			(FItems as global::Elrevia.Vcl.Classes.TStringList).set_OnChange(new global::Elrevia.Vcl.Classes.TNotifyEvent(this.ItemsChange));
			// Starts with no selection and a single column.
			FItemIndex = -1;
			FColumns = 1;
		}
		//
		// Static Constructors
		//
		static TCustomRadioGroup()
		{
			// Runs the ExtCtrls unit's static constructor first.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
		}

		//
		// Overrides
		//
		public override void Dispose()
		{
			if(!this.Disposed_)
			{
				// Buttons are freed first, and OnChange is cleared before the list is freed, so
				// ItemsChange cannot run on a half-disposed control; Disposed_ stops a second call
				// from repeating the work.
				this.SetButtonCount(0);
				(FItems as global::Elrevia.Vcl.Classes.TStringList).set_OnChange(null);
				FItems.Free();
				FButtons.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Does nothing; ArrangeButtons does its own right-to-left mirroring.
		/// </summary>
		public override void FlipChildren(bool AllLevels)
		{
		}

		/// <summary>
		/// Reports no children; the generated buttons are rebuilt from Items instead.
		/// </summary>
		protected internal override void GetChildren(global::Elrevia.Vcl.Classes.TGetChildProc Proc, global::System.ComponentModel.Component Root)
		{
		}

	}
}
