/*
 * Exercises the application units' helpers against real data: path helpers on fixed strings, the
 * font's text form in both directions, file searches and folder wiping in a temporary tree, and
 * the version reader against the runtime's own library. A last round trip goes through mautomate:
 * a script and a project are written to disk, then read back into its build-context globals, and
 * dialog baggage is saved into two output folders. Each test builds the folders it needs and
 * deletes them afterwards.
 */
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
            // AssertDir appends a backslash only when the path doesn't already end in one, so both
            // forms give one trailing backslash. An empty path stays empty rather than becoming a
            // root.
            Assert.Equal(@"C:\Setup\", mUtils.Units.mUtils.AssertDir(@"C:\Setup"));
            Assert.Equal(@"C:\Setup\", mUtils.Units.mUtils.AssertDir(@"C:\Setup\"));
            Assert.Equal("", mUtils.Units.mUtils.AssertDir(""));
            Assert.Equal(@"C:\Setup", mUtils.Units.mUtils.DeAssertDir(@"C:\Setup\"));
            Assert.Equal("", mUtils.Units.mUtils.DeAssertDir(""));
            // Only the last extension is cut, so "a.txt.txt" keeps "a.txt". A name with no dot
            // comes back whole, and in both cases the folder is dropped.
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
            // The text form is the quoted name, the size, the styles joined by | inside brackets,
            // and the colour name inside brackets.
            string Text = mUtils.Units.mUtils.FontToString(Font);
            Assert.Equal("\"Arial\", 12, [Bold|Italic], [clRed]", Text);
            TFont Back = new TFont();
            // Back starts with a style that isn't in the text. The assertion below then shows that
            // StringToFont replaces the whole style set; if it added to it, Underline would
            // survive.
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
            string Root = Path.Combine(Path.GetTempPath(), "ElreviaFind");
            // A tree left by an earlier failed run would add entries and break the exact lists
            // compared below.
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Path.Combine(Root, "sub"));
            File.WriteAllText(Path.Combine(Root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(Root, "b.log"), "b");
            File.WriteAllText(Path.Combine(Root, "sub", "c.txt"), "c");
            TStringList Flat = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(Root) + "*.txt", false, false);
            // With both flags clear, only the top-level match a.txt comes back, and b.log never
            // matches the mask. With both set, the search also descends into sub and lists sub
            // itself, giving three names.
            TStringList Deep = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(Root) + "*.txt", true, true);
            Assert.Equal(new[] { "a.txt" }, Names(Flat));
            Assert.Equal(new[] { "a.txt", "c.txt", "sub" }, Names(Deep));
            // WipeFolder empties Root but keeps the folder, which is why Root can still be listed
            // and then deleted.
            mUtils.Units.mUtils.WipeFolder(Root, true);
            Assert.Empty(Directory.GetFileSystemEntries(Root));
            Directory.Delete(Root);
        }

        [Fact]
        public void FileVersionIsReadFromTheVersionResource()
        {
            // mscorlib's code holds the version block's signature ahead of its version resource.
            string Lib = typeof(object).Assembly.Location;
            var V = System.Diagnostics.FileVersionInfo.GetVersionInfo(Lib);
            int A = 0, B = 0, C = 0, D = 0, PA = 0, PB = 0;
            // The library path is turned into a drive-prefixed, backslash-separated path before
            // GetFileVersion gets it. Its six outputs must equal the file and product parts that
            // FileVersionInfo reads from the same file.
            uMIASysInfo.Units.uMIASysInfo.GetFileVersion("C:" + Lib.Replace('/', '\\'), ref A, ref B, ref C, ref D, ref PA, ref PB);
            Assert.Equal(new[] { V.FileMajorPart, V.FileMinorPart, V.FileBuildPart, V.FilePrivatePart, V.ProductMajorPart, V.ProductMinorPart }, new[] { A, B, C, D, PA, PB });
        }

        /// <summary>
        /// Reduces a listing to sorted bare names, so the checks depend neither on search order nor
        /// on the folder prefix.
        /// </summary>
        static string[] Names(TStringList L)
        {
            string[] R = new string[L.Count];
            // Backslashes become slashes first because Path.GetFileName on Unix splits only at
            // '/', and the listing may use backslashes.
            for (int i = 0; i < L.Count; i++) R[i] = Path.GetFileName(L[i].Replace('\\', '/'));
            Array.Sort(R, StringComparer.Ordinal);
            return R;
        }

        [Fact]
        public void ProjectAndScriptWrittenByMautomateAreReadBack()
        {
            string Root = Path.Combine(Path.GetTempPath(), "ElreviaAuto"), Src = Path.Combine(Root, "src"), Out = Path.Combine(Root, "out");
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Src); Directory.CreateDirectory(Out);
            string Script = Path.Combine(Src, "setup.mia"), Support = Path.Combine(Src, "readme.txt");
            File.WriteAllText(Support, "x");
            // The script is started before any command is emitted; the two emitted commands give
            // the line count of 2.
            mautomate.Units.mautomate.InitializeScript();
            mautomate.Units.mautomate.EmitAddCommand("Set Variable", "APPDIR,C:\\App");
            mautomate.Units.mautomate.EmitAddCommand("Comment", "");
            Assert.Equal(2, mautomate.Units.mautomate.GetTotalLines());
            mautomate.Units.mautomate.FinalizeScript(Script);
            mautomate.TProjectStruct P = default(mautomate.TProjectStruct);
            // Every field is given a known value, so the read-back checks compare against what was
            // set rather than defaults.
            P.BuildLayout = 2; P.CompressProfile = "Normal"; P.BuildInFolder = true; P.BuildCustomFolder = ""; P.Manufacturer = "Acme";
            P.Name = "Tool"; P.Code = "{C}"; P.UpgradeCode = "{U}"; P.Version = "1.2"; P.Language = "English"; P.Title = "T"; P.Subject = "S";
            P.Author = "A"; P.Comments = "C"; P.Revision = "{R}"; P.arPublisher = "Pub"; P.arContact = "Con"; P.arHelp = "H"; P.arUpdates = "Up";
            P.arComments = "AC"; P.BuildDebug = false; P.OutputFile = "setup.exe"; P.AutoIncrement = true; P.aSign = false; P.aCertificate = "";
            P.aKey = ""; P.aTimeStamp = "ts"; P.aInfo = ""; P.Conditionals = "PRO";
            mautomate.Units.mautomate.InitializeProject(P);
            mautomate.Units.mautomate.SetScriptFile(Script);
            mautomate.Units.mautomate.AddProjectSupport(Support);
            string Project = Path.Combine(Out, "tool.mpr");
            // Saving the project also copies the support file beside the project file, as the
            // readme.txt check in Out shows.
            mautomate.Units.mautomate.FinalizeProject(Project, 2);
            Assert.True(File.Exists(Path.Combine(Out, "readme.txt")));
            // Reading the project with the extra conditional "DEMO" puts it ahead of the project's
            // own "PRO", giving "DEMO,PRO".
            mautomate.Units.mautomate.InitializeBuildContext(Project, "DEMO");
            mautomate.TProjectStruct R = mautomate.Units.mautomate.thProjectStruct;
            Assert.Equal(2, R.BuildLayout);
            Assert.True(R.BuildInFolder);
            Assert.True(R.AutoIncrement);
            Assert.False(R.BuildDebug);
            Assert.Equal("Acme", R.Manufacturer);
            Assert.Equal("setup.exe", R.OutputFile);
            Assert.Equal("ts", R.aTimeStamp);
            Assert.Equal("DEMO,PRO", R.Conditionals);
            Assert.Equal("readme.txt", mautomate.Units.mautomate.thSupportFiles.CommaText);
            // The first type is quoted in CommaText because it holds a space.
            Assert.Equal("\"Set Variable\",Comment", mautomate.Units.mautomate.thScriptTypes.CommaText);
            Assert.Equal(2, mautomate.Units.mautomate.thScriptReferences.Count);
            // thGlobal holds the first command's reference followed by its parameters, split at
            // the comma: the reference, "APPDIR", "C:\App".
            Assert.Equal(mautomate.Units.mautomate.thScriptReferences[0] + ",APPDIR,C:\\App", mautomate.Units.mautomate.thGlobal.CommaText);
            mautomate.Units.mautomate.FinalizeBuildContext();
            // A dialog whose .baggage names a file in another folder: each save gets the file and a
            // .baggage with its bare name, and the source .baggage is left as it was.
            string Dialog = Path.Combine(Src, "welcome.dfm"), Logo = Path.Combine(Root, "logo.bmp");
            File.WriteAllText(Dialog, "d"); File.WriteAllText(Logo, "l"); File.WriteAllText(Dialog + ".baggage", Logo + "\n");
            // Each output gets a fresh project holding the dialog. Saving twice shows that the
            // first save leaves the source .baggage untouched, so the second save still finds the
            // logo through its full path.
            foreach (string Again in new[] { Path.Combine(Root, "out1"), Path.Combine(Root, "out2") })
            {
                Directory.CreateDirectory(Again);
                mautomate.Units.mautomate.InitializeProject(P);
                mautomate.Units.mautomate.SetScriptFile(Script);
                mautomate.Units.mautomate.AddProjectDialog(Dialog);
                mautomate.Units.mautomate.FinalizeProject(Path.Combine(Again, "tool.mpr"), 2);
                Assert.True(File.Exists(Path.Combine(Again, "logo.bmp")), Again);
                // In each output folder the .baggage names the copied file by its bare name.
                Assert.Equal("logo.bmp", File.ReadAllLines(Path.Combine(Again, "welcome.dfm.baggage"))[0]);
            }
            Assert.Equal(Logo, File.ReadAllLines(Dialog + ".baggage")[0]);
            Directory.Delete(Root, true);
        }
    }
}
