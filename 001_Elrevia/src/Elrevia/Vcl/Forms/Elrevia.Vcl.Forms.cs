// The declarations under FLAT_REPEATS repeat those of flat Elrevia.Vcl (001 Vcl.Forms.cs, SysUtils.cs),
// which are built; they stay out.
namespace Elrevia.Vcl.Forms {
	using System;
	using System.ComponentModel;
	
	public interface IDesignerHook : Elrevia.Vcl.Classes.IDesignerNotify
	{
		[Browsable(false)]
		TCustomForm Form
		{
			get;
			set;
		}
		
		[Browsable(false)]
		bool IsControl
		{
			get;
			set;
		}
		
		bool IsDesignMsg(TControl Sender, ref Elrevia.Vcl.Messages.TMessage Message);
		void PaintGrid();
		void PaintMenu();
		void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName);
		string UniqueName([System.Runtime.InteropServices.In] string BaseName);
		System.ComponentModel.Component GetRoot();
	}
	
	public interface IMDIForm
	{
		TFormStyle GetFormStyle();
		
		[Browsable(false)]
		TForm ActiveMDIChild
		{
			get;
		}
		
		[Browsable(false)]
		int MDIChildCount
		{
			get;
		}
		
		[Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("MDIChildren")]
		TForm this[int I]
		{
			get;
		}
		
	}
	
	public interface IOleForm
	{
		void OnDestroy();
		void OnResize();
	}
	
	public enum TActiveFormBorderStyle : byte
	{
		afbNone,
		afbSingle,
		afbSunken,
		afbRaised
	}

#if FLAT_REPEATS
	public enum TBorderIcon : byte
	{
		biSystemMenu,
		biMinimize,
		biMaximize,
		biHelp
	}

	[Flags]
	[Serializable]
	public enum TBorderIcons : byte
	{
		biSystemMenu = 0x1,
		biMinimize = 0x2,
		biMaximize = 0x4,
		biHelp = 0x8
	}

	/// <summary>
	/// A subrange of TFormBorderStyle that only covers its first two values, so the member values
	/// must stay tied to that enum.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TUnsignedSubrange(0u, 1u, typeof(TFormBorderStyle))]
	public enum TBorderStyle : byte
	{
		bsNone = TFormBorderStyle.bsNone,
		bsSingle = TFormBorderStyle.bsSingle
	}

	public enum TCloseAction : byte
	{
		caNone,
		caHide,
		caFree,
		caMinimize
	}

	/// <summary>
	/// Action is by reference; the handler picks what happens to the form, whether it is hidden,
	/// freed, minimized or left open.
	/// </summary>
	public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
	/// <summary>
	/// Setting CanClose to false cancels the close.
	/// </summary>
	public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);

	public enum TDefaultMonitor : byte
	{
		dmDesktop,
		dmPrimary,
		dmMainForm,
		dmActiveForm
	}

	public delegate void TExceptionEvent(Object Sender, System.Exception E);
#endif

	public enum TFormBorderStyle : byte
	{
		bsNone,
		bsSingle,
		bsSizeable,
		bsDialog,
		bsToolWindow,
		bsSizeToolWin
	}
}
