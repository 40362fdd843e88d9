// StdActns' part of TBrowseForFolder (001 StdActns/TBrowseForFolder.cs, a partial class) that the
// copy lacks: the BrowseOptions setter and the BIF_ flag of each TBrowseForFolderOption.
namespace Elrevia.Vcl.StdActns
{
  public partial class TBrowseForFolder
  {
    internal void SetBrowseOptions(TBrowseOptions Value) { FBrowseOptions = Value; }
  }

  /// <summary>The StdActns unit under its Elrevia.Vcl.StdActns.Unit spelling (members in Units.StdActns).</summary>
  public class Unit : Elrevia.Vcl.Units.StdActns { }

  internal static class em
  {
    /// <summary>SHBrowseForFolder's BIF_ flag of each TBrowseForFolderOption, in its order.</summary>
    internal static readonly uint[] BrowseOptionsConsts =
    {
      0x1000 /*BIF_BROWSEFORCOMPUTER*/, 0x2000 /*BIF_BROWSEFORPRINTER*/, 0x4000 /*BIF_BROWSEINCLUDEFILES*/, 0x80 /*BIF_BROWSEINCLUDEURLS*/,
      0x2 /*BIF_DONTGOBELOWDOMAIN*/, 0x10 /*BIF_EDITBOX*/, 0x40 /*BIF_NEWDIALOGSTYLE*/, 0x200 /*BIF_NONEWFOLDERBUTTON*/,
      0x400 /*BIF_NOTRANSLATETARGETS*/, 0x8 /*BIF_RETURNFSANCESTORS*/, 0x1 /*BIF_RETURNONLYFSDIRS*/, 0x8000 /*BIF_SHAREABLE*/,
      0x4 /*BIF_STATUSTEXT*/, 0x100 /*BIF_UAHINT*/, 0x50 /*BIF_USENEWUI*/, 0x20 /*BIF_VALIDATE*/
    };
  }
}
