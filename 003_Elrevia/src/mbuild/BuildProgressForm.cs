/*
 * A modal progress dialog that checks the output folder, summarises the current project's build
 * settings and starts a TBuildThread. FormShow reads the project from static state in mautomate,
 * writes the resolved folder back to mautomate.thBuildToFolder, copies the layout and compression
 * profile into mbuildthread statics, resets mbuildthread's Finished, Cancelled and Success flags,
 * then creates the thread and enables Timer. TimerTimer polls those flags until Finished is set,
 * CancelClick sets Cancelled, and CancelTimer closes the dialog when setup fails. Console mode,
 * taken from mbuild.IsConsole, swaps message boxes for text output and closes the dialog after a
 * failed build.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mbuild
{

    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    [TUnitName("mbuild")]
    public class TBuild : TForm
    {
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class MetaClass : Elrevia.Vcl.TForm.FormMetaclass
        {
            public static TBuild.MetaClass Instance;

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBuild).TypeHandle;
                FClassParent = Elrevia.Vcl.TForm.FormMetaclass.FormPrototype;
            }

            static MetaClass()
            {
                Instance = new TBuild.MetaClass();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBuild).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                object Result = new TBuild(AOwner);
                return Result;
            }

            public override object CreateNewInstance(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(ReservedOption))] ReservedOption d)
            {
                object Result = new TBuild(AOwner, Dummy, d);
                return Result;
            }
        }
        public TBitBtn Cancel;
        public Elrevia.Vcl.TGroupBox GroupBox1;
        public Elrevia.Vcl.TMemo Settings;
        public Elrevia.Vcl.TMemo Output;
        public Elrevia.Vcl.TTimer Timer;
        public Elrevia.Vcl.TTimer CancelTimer;
        public void FormShow(object Sender)
        {
            // EDesc starts null; a BuildLayout outside 0 to 2 leaves it null, and string
            // concatenation treats null as empty, so the line then reads just "Deployment Type: ",
            // or " [debug build]" alone after the label for a debug build.
            string Error, EDesc = default;
            try
            {
                Output.SetFocus();
                // Kind is set before ModalResult so that mrNone is the value that remains, leaving
                // the button's click to CancelClick instead of closing the dialog.
                Cancel.Kind = TBitBtnKind.bkCancel;
                Cancel.ModalResult = TModalResult.mrNone;
                // Error stays empty unless a check below fails; it is only acted on after the try
                // block, so the settings summary is still built after a folder error.
                Error = "";
                Settings.Lines.Clear();
                Settings.Lines.Add("Building Project: " + mautomate.Units.mautomate.thProjectStruct.Name);
                // Attempt to set the ebuild folder.
                if (!mautomate.Units.mautomate.thProjectStruct.BuildInFolder)
                {
                    mautomate.Units.mautomate.thBuildToFolder = mautomate.Units.mautomate.thProjectStruct.BuildCustomFolder;
                }
                else if (string.Compare(mautomate.Units.mautomate.thCurrentProjectName, "", StringComparison.Ordinal) == 0)
                {
                    mautomate.Units.mautomate.thBuildToFolder = mUtils.Units.mUtils.EXEDIR;
                }
                else
                {
                    mautomate.Units.mautomate.thBuildToFolder = mUtils.Units.mUtils.PROJDIR;
                }
                if (string.Compare(mautomate.Units.mautomate.thBuildToFolder, "", StringComparison.Ordinal) == 0)
                {
                    Error = "Please choose a valid build folder";
                }
                else if (!SysUtils.DirectoryExists(mautomate.Units.mautomate.thBuildToFolder))
                {
                    // Build folder doesn't exist - try creating it.
                    SysUtils.ForceDirectories(mautomate.Units.mautomate.thBuildToFolder);
                    // Existence is checked again after ForceDirectories, and that check alone
                    // decides whether creation failed.
                    if (!SysUtils.DirectoryExists(mautomate.Units.mautomate.thBuildToFolder))
                    {
                        Error = "Unable to create build folder";
                    }
                }
                // The final path is AssertDir's result plus Release and a layout subfolder:
                // BuildLayout 1 gives the folder followed by Release\Single\, and a layout outside
                // 0 to 2 stops at Release\.
                mautomate.Units.mautomate.thBuildToFolder = mUtils.Units.mUtils.AssertDir(mautomate.Units.mautomate.thBuildToFolder) + "Release\\";
                if (mautomate.Units.mautomate.thProjectStruct.BuildLayout == 0)
                {
                    mautomate.Units.mautomate.thBuildToFolder = mautomate.Units.mautomate.thBuildToFolder + "Uncompressed\\";
                }
                if (mautomate.Units.mautomate.thProjectStruct.BuildLayout == 1)
                {
                    mautomate.Units.mautomate.thBuildToFolder = mautomate.Units.mautomate.thBuildToFolder + "Single\\";
                }
                if (mautomate.Units.mautomate.thProjectStruct.BuildLayout == 2)
                {
                    mautomate.Units.mautomate.thBuildToFolder = mautomate.Units.mautomate.thBuildToFolder + "Web\\";
                }
                Settings.Lines.Add("Output Folder: " + mautomate.Units.mautomate.thBuildToFolder);
                if (mautomate.Units.mautomate.thProjectStruct.BuildLayout == 0)
                {
                    EDesc = "Uncompressed Directory Layout";
                }
                if (mautomate.Units.mautomate.thProjectStruct.BuildLayout == 1)
                {
                    EDesc = "Compressed Single Self Installing EXE";
                }
                if (mautomate.Units.mautomate.thProjectStruct.BuildLayout == 2)
                {
                    EDesc = "Compressed Web-Based EXE";
                }
                if (mautomate.Units.mautomate.thProjectStruct.BuildDebug)
                {
                    EDesc = EDesc + " [debug build]";
                }
                // Layout number and compression profile are handed over through mbuildthread
                // statics, both written before the thread is created further down.
                mbuildthread.Units.mbuildthread.BuildForm = mautomate.Units.mautomate.thProjectStruct.BuildLayout;
                Settings.Lines.Add("Deployment Type: " + EDesc);
                if (mautomate.Units.mautomate.thProjectStruct.aSign)
                {
                    EDesc = "Enabled";
                }
                else
                {
                    EDesc = "Disabled";
                }
                Settings.Lines.Add("Code Signing: " + EDesc);
                mbuildthread.Units.mbuildthread.CompressionProfile = mautomate.Units.mautomate.thProjectStruct.CompressProfile;
                Settings.Lines.Add("Compression Profile: " + mautomate.Units.mautomate.thProjectStruct.CompressProfile);
                if (string.Compare(mautomate.Units.mautomate.thProjectStruct.Conditionals, "", StringComparison.Ordinal) != 0)
                {
                    Settings.Lines.Add("Compiler Variables: " + mautomate.Units.mautomate.thProjectStruct.Conditionals);
                }
            }
            catch (Exception E)
            {
                Error = "Error during build: " + E.Message;
            }

            // On a setup error the thread is never created; the message goes to a stop-icon
            // message box, or to standard output in console mode, and closing is left to
            // CancelTimer's first tick rather than done inside FormShow.
            if (string.Compare(Error, "", StringComparison.Ordinal) != 0)
            {
                if (!mbuild.Units.mbuild.IsConsole)
                {
                    Elrevia.Vcl.Units.Forms.Application.MessageBox(Error, Elrevia.Vcl.Units.Forms.Application.Title, (int)(Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONSTOP));
                }
                else
                {
                    // Console Build
                    Elrevia.Delphi.TextOutput.Output.WriteWideString("ERROR: " + Error, 0).WriteLn();
                    Elrevia.Delphi.TextOutput.Output.WriteLn();
                }

                CancelTimer.Enabled = true;
                return;
            }
            Cancel.Kind = TBitBtnKind.bkCancel;
            Output.Lines.Clear();
            // Flags are reset before the thread exists, so values left by an earlier build cannot
            // make TimerTimer report this one as finished on its first tick.
            mbuildthread.Units.mbuildthread.Finished = false;
            mbuildthread.Units.mbuildthread.Cancelled = false;
            mbuildthread.Units.mbuildthread.Success = false;
            Cancel.Enabled = true;
            // Create the build thread
            mbuild.Units.mbuild.BuildThread = new mbuildthread.TBuildThread(false);
            // Polling starts only after the thread object has been stored in mbuild.BuildThread.
            Timer.Enabled = true;
        }

        public void TimerTimer(object Sender)
        {
            // Timer runs one tick at a time: it is disabled on entry and re-enabled only while
            // Finished is still false, so handling never overlaps and stops once the build ends.
            Timer.Enabled = false;
            if (mbuildthread.Units.mbuildthread.Finished)
            {
                if (mbuildthread.Units.mbuildthread.Success)
                {
                    // SND_ASYNC makes PlaySound return at once, so the dialog closes without
                    // waiting for the sound; the file is looked up in the audio folder under
                    // EXEDIR.
                    Elrevia.Vcl.Units.MMSystem.PlaySound(mUtils.Units.mUtils.EXEDIR + "audio\\build_successful.wav", 0, (uint)(Elrevia.Vcl.Units.MMSystem.SND_FILENAME | Elrevia.Vcl.Units.MMSystem.SND_ASYNC));
                    ModalResult = TModalResult.mrOk;
                }
                else
                {
                    Elrevia.Vcl.Units.MMSystem.PlaySound(mUtils.Units.mUtils.EXEDIR + "audio\\build_errors.wav", 0, (uint)(Elrevia.Vcl.Units.MMSystem.SND_FILENAME | Elrevia.Vcl.Units.MMSystem.SND_ASYNC));
                    // On failure the button becomes Close and is re-enabled, since CancelClick may
                    // have disabled it; a GUI build stays open for the user, while a console build
                    // closes with mrCancel at once.
                    Cancel.Kind = TBitBtnKind.bkClose;
                    Cancel.Enabled = true;
                    if (mbuild.Units.mbuild.IsConsole)
                    {
                        ModalResult = TModalResult.mrCancel;
                    }
                }
            }
            else
            {
                Timer.Enabled = true;
            }
        }

        public void CancelClick(object Sender)
        {
            // Close kind is set only after a failed build, so then the click just closes;
            // otherwise it sets the shared Cancelled flag and disables the button until TimerTimer
            // sees the build finish.
            if (Cancel.Kind == TBitBtnKind.bkClose)
            {
                ModalResult = TModalResult.mrCancel;
            }
            else
            {
                mbuildthread.Units.mbuildthread.Cancelled = true;
                Cancel.Enabled = false;
                Cancel.Caption = "Wait";
            }
        }

        public void CancelTimerTimer(object Sender)
        {
            // Disabled first so it fires only once, then closes the dialog with mrCancel after a
            // setup error.
            CancelTimer.Enabled = false;
            ModalResult = TModalResult.mrCancel;
        }

        static TBuild()
        {
            // Runs the mbuild unit's static constructor before TBuild is first used.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
        }
        
        public TBuild(Component AOwner) : base(AOwner)
        {
        }
        
        /// <summary>
        /// CreateNew constructor, reached through MetaClass.CreateNewInstance; its arguments pass
        /// unchanged to TForm's.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TBuild(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(ReservedOption))] ReservedOption d) : base(AOwner, Dummy, d)
        {
        }
    }
}
