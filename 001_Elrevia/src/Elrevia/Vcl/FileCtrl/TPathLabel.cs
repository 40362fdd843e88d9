/*
 * A single-line label that shows a path caption. When not transparent it fills its client area
 * with Color. It then draws the text returned by MinimizeName for the caption, its canvas and the
 * client width. The nested metaclass creates instances by class reference.
 */
namespace Elrevia.Vcl.FileCtrl
{
	using System;
	using System.ComponentModel;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Consts;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Windows;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Delphi;

	internal class TPathLabel : TCustomLabel
	{
		#region Methods

		protected internal override void Paint()
		{
			var _gsSelf = this;
			TCanvas vP1 = _gsSelf.Canvas;
			TRect R = _gsSelf.ClientRect;
			if (!_gsSelf.Transparent)
			{
				vP1.Brush.Color = _gsSelf.Color;
				vP1.Brush.Style = TBrushStyle.bsSolid;
				vP1.FillRect(R);
			}

			// The brush is made clear in both cases, so DrawText draws only the text over whatever
			// was filled or lies underneath.
			vP1.Brush.Style = TBrushStyle.bsClear;
			System.String S = Elrevia.Vcl.FileCtrl.Unit.MinimizeName(_gsSelf.Caption, _gsSelf.Canvas, R.Right - R.Left);
			// The flag word ORs 2048 with the Alignments entry at the Alignment ordinal, so the
			// order of TAlignment picks the entry. A null S is passed with length 0.
			Elrevia.Vcl.Windows.Unit.DrawText(_gsSelf.Canvas.Handle, S, S != null ? S.Length : 0, ref R, (uint)(2048 | Elrevia.Vcl.FileCtrl.Unit.Alignments[(int)_gsSelf.Alignment]));
		}
		#endregion

		#region Construction destruction

		/// <summary>
		/// AutoSize and WordWrap are off because the owner sets the bounds. ShowAccelChar is off so
		/// an '&amp;' in a path shows as text.
		/// </summary>
		public TPathLabel(Component AnOwner) : base(AnOwner)
		{
			var _gsSelf = this;
			_gsSelf.WordWrap = false;
			_gsSelf.AutoSize = false;
			_gsSelf.ShowAccelChar = false;
		}

		static TPathLabel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Redeclared with new only to attach designer attributes; the value is still stored by the
		/// base label.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TAlignment Alignment
		{
			get
			{
				return base.Alignment;
			}
			set
			{
				base.Alignment = value;
			}
		}


		public new bool Transparent
		{
			get => base.Transparent;
			set => base.Transparent = value;
		}

		public new bool stored_Transparent() => base.stored_Transparent();

		#endregion

		#region Nested types

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class MetaTPathLabel : TCustomLabel.rv
		{
			public static TPathLabel.MetaTPathLabel Instance;

			public MetaTPathLabel()
			{
				FInstanceTypeHandle = typeof(TPathLabel).TypeHandle;
				FClassParent = Elrevia.Vcl.TCustomLabel.rv.biv;
			}

			static MetaTPathLabel()
			{
				Instance = new TPathLabel.MetaTPathLabel();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPathLabel).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AnOwner)
			{
				return new TPathLabel(AnOwner);
			}
		}
		#endregion
	}
}
