global using TTextCase = Elrevia.Vcl.FileCtrl.TTextCase;
global using TFileType = Elrevia.Vcl.FileCtrl.TFileType;
global using TFileAttr = Elrevia.Vcl.FileCtrl.TFileAttr;
global using TSelectDirOpt = Elrevia.Vcl.FileCtrl.TSelectDirOpt;
global using TSelectDirOpts = Elrevia.Vcl.FileCtrl.TSelectDirOpts;
global using TSelectDirExtOpt = Elrevia.Vcl.FileCtrl.TSelectDirExtOpt;
global using TSelectDirExtOpts = Elrevia.Vcl.FileCtrl.TSelectDirExtOpts;

// The FileCtrl unit under its Elrevia.Vcl.FileCtrl.Unit spelling: the copy's members are in
// Elrevia.Vcl.Units.FileCtrl (001 Units/FileCtrl.cs).
namespace Elrevia.Vcl.FileCtrl
{
  public class Unit : Elrevia.Vcl.Units.FileCtrl
  {
    /// <summary>DrawText flags of TAlignment (taLeftJustify, taRightJustify, taCenter).</summary>
    internal static readonly ushort[] Alignments = { 0 /*DT_LEFT*/, 2 /*DT_RIGHT*/, 1 /*DT_CENTER*/ };

    /// <summary>Splits an edited path into its drive (the current one when it names none; #0 on a
    /// file system without drive letters), its
    /// directory without the drive, and a file part (a mask or a name that is no directory),
    /// relative paths taken from the current directory ("[dir]" as shown by a file list too).</summary>
    internal static void ProcessPath(string EditText, ref char Drive, ref string DirPart, ref string FilePart)
    {
      string SaveDir = System.IO.Directory.GetCurrentDirectory();
      Drive = SaveDir.Length > 1 && SaveDir[1] == ':' ? SaveDir[0] : '\0';
      string P = EditText ?? "";
      if (P.Length >= 2 && P[0] == '[' && P[P.Length - 1] == ']') P = P.Substring(1, P.Length - 2);
      if (P.Length >= 2 && P[1] == ':') Drive = P[0];
      string Full = System.IO.Path.GetFullPath(P.Length == 0 ? "." : P);
      FilePart = "";
      if (!System.IO.Directory.Exists(Full))
      {
        FilePart = System.IO.Path.GetFileName(Full);
        Full = System.IO.Path.GetDirectoryName(Full) ?? Full;
      }
      DirPart = Full.Length >= 2 && Full[1] == ':' ? Full.Substring(2) : Full;
    }
  }
}

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;

  /// <summary>A drop-down list of file filters ("Text files|*.txt|All|*.*"); choosing one sets
  /// the Mask of its FileList.</summary>
  [TUnitName("Elrevia.Vcl.FileCtrl")]
  public class TFilterComboBox : Elrevia.Vcl.StdCtrls.TCustomComboBox
  {
    internal string FFilter = "All files (*.*)|*.*";
    internal TFileListBox FFileList;
    internal TStringList MaskList = new TStringList();

    public TFilterComboBox(Component AOwner) : base(AOwner) { SetStyle(TComboBoxStyle.csDropDownList); }

    /// <summary>Description|mask pairs, separated by '|'.</summary>
    public string Filter { get => FFilter; set { FFilter = value ?? ""; BuildList(); } }
    /// <summary>The mask of the chosen filter ("*.*" when none is chosen).</summary>
    public string Mask => ItemIndex >= 0 && ItemIndex < MaskList.Count ? MaskList.get_Strings(ItemIndex) : "*.*";
    public TFileListBox FileList
    {
      get => FFileList;
      set
      {
        if (FFileList != null) FFileList.FFilterCombo = null;
        FFileList = value;
        if (value != null) { value.FFilterCombo = this; TComponentHelper.FreeNotification(value, this); value.set_Mask(Mask); }
      }
    }

    internal void BuildList()
    {
      MaskList.Clear();
      Items.Clear();
      string[] Parts = FFilter.Split('|');
      for (int I = 0; I + 1 < Parts.Length; I += 2) { Items.Add(Parts[I]); MaskList.Add(Parts[I + 1]); }
      if (Items.Count > 0) ItemIndex = 0;
      Change();
    }

    protected internal override void CreateWnd() { base.CreateWnd(); BuildList(); }

    protected internal override void Change()
    {
      base.Change();
      if (FFileList != null) FFileList.set_Mask(Mask);
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FFileList) FFileList = null;
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTFilterComboBox : Elrevia.Vcl.StdCtrls.TCustomComboBox.Class
    {
      public static new MetaTFilterComboBox Instance = new MetaTFilterComboBox();
      public MetaTFilterComboBox() { FInstanceTypeHandle = typeof(TFilterComboBox).TypeHandle; FClassParent = Elrevia.Vcl.StdCtrls.TCustomComboBox.Class.TheClass; }
      public override object __CreateInstance(Component AOwner) => new TFilterComboBox(AOwner);
    }
  }
}
