/*
 * Checks the ported Delphi runtime routines against behaviour a test can pin down: ini files read
 * back after reopening, registry values under the current user, backslash path splitting,
 * FindFirst masks, file routines given C: paths, and Format's width, precision and index
 * specifiers. Each test creates and then removes its own temp file, folder or registry key.
 */
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.IniFiles;
using Xunit;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace Elrevia.Tests
{
  public class RtlTests
  {
    [Fact]
    public void IniFileValuesSurviveReopening()
    {
      string FileName = Path.Combine(Path.GetTempPath(), "ElreviaRtlTest.ini");
      // File.Delete does nothing when the file is absent, so the first run starts clean without a
      // check.
      File.Delete(FileName);
      TIniFile Ini = new TIniFile(FileName);
      Ini.WriteString("Project", "Title", "Setup One");
      Ini.WriteInteger("Project", "Version", 3);
      Ini.WriteBool("Options", "Compress", true);
      Ini.WriteString("Options", "Temp", "x");
      // Temp is written and then deleted, so Options keeps only Compress.
      Ini.DeleteKey("Options", "Temp");

      // A second instance sees the values only through the file, which is what makes this a
      // reopening test.
      TIniFile Again = new TIniFile(FileName);
      TStringList Sections = new TStringList(), Keys = new TStringList(), Values = new TStringList();
      Again.ReadSections(Sections);
      // The lowercase name still finds the Project section, so section names match without regard
      // to case.
      Again.ReadSection("project", Keys);
      Again.ReadSectionValues("Options", Values);
      Assert.Equal("Project,Options", Sections.CommaText);
      Assert.Equal("Title,Version", Keys.CommaText);
      // WriteBool stored true as 1.
      Assert.Equal("Compress=1", Values.Text.Trim());
      Assert.Equal("Setup One", Again.ReadString("Project", "Title", ""));
      Assert.Equal(3, Again.ReadInteger("Project", "Version", 0));
      Assert.True(Again.ReadBool("Options", "Compress", false));
      // A missing key yields the default given.
      Assert.Equal("none", Again.ReadString("Project", "Missing", "none"));
      Again.EraseSection("Options");
      // A fresh TMemIniFile reads the file, confirming that the erase reached it.
      Assert.False(new TMemIniFile(FileName).SectionExists("Options"));
      File.Delete(FileName);
    }

    [Fact]
    public void RegistryValuesRoundTripUnderCurrentUser()
    {
      const string Key = "\\Software\\ElreviaRtlTest";
      TRegistry Reg = new TRegistry();
      Reg.RootKey = 0x80000001; // HKEY_CURRENT_USER
      // Passing true creates the key, along with Sub, when it is missing.
      Assert.True(Reg.OpenKey(Key + "\\Sub", true));
      Reg.WriteString("Name", "Value");
      Reg.WriteInteger("Count", 42);
      Reg.WriteBool("Flag", true);
      Reg.CloseKey();

      Assert.True(Reg.KeyExists(Key + "\\Sub"));
      Assert.True(Reg.OpenKeyReadOnly(Key + "\\Sub"));
      Assert.Equal("Value", Reg.ReadString("Name"));
      Assert.Equal(42, Reg.ReadInteger("Count"));
      Assert.True(Reg.ReadBool("Flag"));
      Assert.Equal(TRegDataType.rdInteger, Reg.GetDataType("Count"));
      TStringList Names = new TStringList();
      Reg.GetValueNames(Names);
      // Sorted because the test does not rely on the order in which value names come back.
      Names.Sort();
      Assert.Equal("Count,Flag,Name", Names.CommaText);
      Reg.CloseKey();

      // Deleting the parent key also removes Sub, so neither exists afterwards.
      Assert.True(Reg.DeleteKey(Key));
      Assert.False(Reg.KeyExists(Key));
    }

    [Fact]
    public void PathRoutinesSplitBackslashPaths()
    {
      Assert.Equal("C:\\Program Files\\App\\", SysUtils.ExtractFilePath("C:\\Program Files\\App\\setup.exe"));
      Assert.Equal("setup.exe", SysUtils.ExtractFileName("C:\\Program Files\\App\\setup.exe"));
      // The dot in the folder name App.dir is not taken as an extension; a file name without a dot
      // has none.
      Assert.Equal(".exe", SysUtils.ExtractFileExt("C:\\App.dir\\setup.exe"));
      Assert.Equal("", SysUtils.ExtractFileExt("C:\\App.dir\\setup"));
      Assert.Equal("C:\\App.dir\\setup.ini", SysUtils.ChangeFileExt("C:\\App.dir\\setup.exe", ".ini"));
      // ChangeFileExt appends the extension when the name has none.
      Assert.Equal("C:\\App.dir\\setup.ini", SysUtils.ChangeFileExt("C:\\App.dir\\setup", ".ini"));
      Assert.Equal("C:\\Temp\\", SysUtils.IncludeTrailingPathDelimiter("C:\\Temp"));
      Assert.Equal("C:\\Temp\\", SysUtils.IncludeTrailingPathDelimiter("C:\\Temp\\"));
      // The drive comes back without a trailing delimiter.
      Assert.Equal("C:", SysUtils.ExtractFileDrive("C:\\Temp\\a.txt"));
    }

    [Fact]
    public void FindFirstListsWhatTheMaskMatches()
    {
      string Dir = Path.Combine(Path.GetTempPath(), "rtl-findfirst");
      Directory.CreateDirectory(Dir);
      File.WriteAllText(Path.Combine(Dir, "a.txt"), "");
      File.WriteAllText(Path.Combine(Dir, "b.ini"), "");
      Elrevia.Vcl.SysUtils.TSearchRec F = new Elrevia.Vcl.SysUtils.TSearchRec();
      string Found = "";
      // FindFirst and FindNext return 0 while a match is found; only a.txt fits *.txt, so b.ini is
      // skipped.
      for (int R = SysUtils.FindFirst(Dir + "\\*.txt", 0x3F, ref F); R == 0; R = SysUtils.FindNext(ref F)) Found += F.Name + ";";
      // Closed before the folder is deleted.
      SysUtils.FindClose(ref F);
      Directory.Delete(Dir, true);
      Assert.Equal("a.txt;", Found);
    }

    [Fact]
    public void FileRoutinesTakePathsOnDriveC()
    {
      // Off Windows the drive C: is this machine's root.
      string Dir = Path.Combine(Path.GetTempPath(), "rtl-drivec"), C = "C:" + Dir.Replace('/', '\\');
      // C is Dir with a C: prefix and backslashes, e.g. /tmp/rtl-drivec becomes C:\tmp\rtl-drivec.
      Assert.True(SysUtils.ForceDirectories(C + "\\sub"));
      Assert.True(SysUtils.DirectoryExists(C + "\\sub"));
      TStringList L = new TStringList();
      L.Add("one");
      L.SaveToFile(C + "\\sub\\a.txt");
      Assert.True(SysUtils.FileExists(C + "\\sub\\a.txt"));
      Assert.True(SysUtils.RenameFile(C + "\\sub\\a.txt", C + "\\sub\\b.txt"));
      // Read back through the native path to show that the C: path reached the same file.
      Assert.Equal("one", File.ReadAllText(Dir + "/sub/b.txt").Trim());
      // ExpandFileName turns the native path back into the C: form.
      Assert.Equal(C + "\\sub\\b.txt", SysUtils.ExpandFileName(Dir + "/sub/b.txt"));
      Assert.True(SysUtils.DeleteFile(C + "\\sub\\b.txt"));
      Assert.True(SysUtils.RemoveDir(C + "\\sub"));
      Directory.Delete(Dir);
    }

    [Fact]
    public void FormatTakesWidthPrecisionAndIndex()
    {
      // Width 5 pads on the left, a minus pads on the right, and precision on %d pads with zeros
      // to three digits.
      Assert.Equal("[   42|42   |007]", SysUtils.Format("[%5d|%-5d|%.3d]", 42, 42, 7));
      // %x prints upper-case hex and precision pads it to 8 digits; the decimal separator is
      // swapped for a dot so the check holds under any locale.
      Assert.Equal("3.14 FF 0000FFFF", SysUtils.Format("%.2f %x %.8x", 3.14159, 255, 65535).Replace(SysUtils.DecimalSeparator, "."));
      // %1:s takes "b", %0:s takes "a", and the plain %s goes on from the last index used, so it
      // takes "b" again.
      Assert.Equal("b a b", SysUtils.Format("%1:s %0:s %s", "a", "b"));
      // * reads the width 5 from the arguments; precision on %s cuts "abc" to "ab".
      Assert.Equal("  abc|ab", SysUtils.Format("%*s|%.2s", 5, "abc", "abc"));
      // %n groups thousands and keeps two decimals.
      Assert.Equal("1,234.50", SysUtils.Format("%n", 1234.5).Replace(SysUtils.ThousandSeparator, ",").Replace(SysUtils.DecimalSeparator, "."));
      Assert.Equal("100%", SysUtils.Format("%d%%", 100));
    }
  }
}
