using System;
using System.IO;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
    public class AppUnitsTests
    {
        [Fact]
        public void DirectoriesGainAndLoseOneTrailingBackslash()
        {
            Assert.Equal(@"C:\Setup\", mUtils.Units.mUtils.AssertDir(@"C:\Setup"));
            Assert.Equal(@"C:\Setup\", mUtils.Units.mUtils.AssertDir(@"C:\Setup\"));
            Assert.Equal("", mUtils.Units.mUtils.AssertDir(""));
            Assert.Equal(@"C:\Setup", mUtils.Units.mUtils.DeAssertDir(@"C:\Setup\"));
            Assert.Equal("", mUtils.Units.mUtils.DeAssertDir(""));
            Assert.Equal("a.txt", mUtils.Units.mUtils.ExtractFileNameOnly(@"C:\Setup\a.txt.txt"));
            Assert.Equal("readme", mUtils.Units.mUtils.ExtractFileNameOnly(@"C:\Setup\readme"));
        }

        [Fact]
        public void FontSurvivesItsTextForm()
        {
            TFont Font = new TFont();
            Font.Name = "Arial";
            Font.Size = 12;
            Font.Style = TFontStyles.fsBold | TFontStyles.fsItalic;
            Font.Color = TColor.clRed;
            string Text = mUtils.Units.mUtils.FontToString(Font);
            Assert.Equal("\"Arial\", 12, [Bold|Italic], [clRed]", Text);
            TFont Back = new TFont();
            Back.Style = TFontStyles.fsUnderline;
            mUtils.Units.mUtils.StringToFont(Text, Back);
            Assert.Equal("Arial", Back.Name);
            Assert.Equal(12, Back.Size);
            Assert.Equal(TFontStyles.fsBold | TFontStyles.fsItalic, Back.Style);
            Assert.Equal(TColor.clRed, Back.Color);
        }

        [Fact]
        public void FindAllFilesExListsMatchesInSubfolders()
        {
            string Root = Path.Combine(Path.GetTempPath(), "h9-find");
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Path.Combine(Root, "sub"));
            File.WriteAllText(Path.Combine(Root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(Root, "b.log"), "b");
            File.WriteAllText(Path.Combine(Root, "sub", "c.txt"), "c");
            TStringList Flat = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(Root) + "*.txt", false, false);
            TStringList Deep = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(Root) + "*.txt", true, true);
            Assert.Equal(new[] { "a.txt" }, Names(Flat));
            Assert.Equal(new[] { "a.txt", "c.txt", "sub" }, Names(Deep));
            mUtils.Units.mUtils.WipeFolder(Root, true);
            Assert.Empty(Directory.GetFileSystemEntries(Root));
            Directory.Delete(Root);
        }

        static string[] Names(TStringList L)
        {
            string[] R = new string[L.Count];
            for (int i = 0; i < L.Count; i++) R[i] = Path.GetFileName(L[i].Replace('\\', '/'));
            Array.Sort(R, StringComparer.Ordinal);
            return R;
        }

        [Fact]
        public void SpecialFolderComesFromTheSystemInfoLibrary()
        {
            string Documents = "";
            uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(5, ref Documents);
            Assert.Equal(Environment.GetEnvironmentVariable("HOME") + "/Documents/", Documents);
        }
    }
}
