/*
 * Copies a themed set of dialog files, or one chosen dialog file, into the current project's
 * folder and registers them with the project. FormShow fills the theme list from the subfolders of
 * the program's dialogs folder, then calls AutoClick so the enabled controls match the chosen
 * mode. OKClick copies each picked .dfm with its .miaf and optional .baggage companions. It then
 * updates the shared DialogFiles and SupportFiles lists in the mui unit and passes them to the
 * project.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace madddialog {
    [Elrevia.Delphi.TUnitName("madddialog")]
    public class TAddDialog : TForm {
        public TBitBtn OK;
        public TBitBtn BitBtn2;
        public TLabel Label1;
        public TRadioButton Auto;
        public TRadioButton Manual;
        public TEdit SingleDialog;
        public TButton BrowseSingleDialog;
        public TComboBox Themes;
        public TOpenDialog OpenDialog;
        
        /* Event Handlers */
        public void FormShow(object Sender) {
            int d, f;
            TStringList Directories;
            
            Directories = mUtils.Units.mUtils.FindAllFilesEx(
                mUtils.Units.mUtils.EXEDIR+"dialogs\\*.*",false,true);
            Themes.Items.Clear();
            // d runs from 1 to Count and indexes with d-1; f is raised by one so the do-while
            // stops after the last entry, and the loop is skipped when Count is 0. With 3 entries
            // f becomes 4 and d visits 1, 2, 3.
            d=1; f=Directories.Count; if (f>=d) { f++; do {
                // The search can return entries that are not folders, so only directories become
                // theme names, shown by their last path segment.
                if (SysUtils.DirectoryExists(Directories[d-1]))
                    Themes.Items.Add(SysUtils.ExtractFileName(Directories[d-1]));
                d++;} while (d!=f);}
            Directories.Free();
            Themes.ItemIndex = (0);
            
            //Update State
            AutoClick(this);
        }
        
        public void BrowseSingleDialogClick(object Sender) {
            if (OpenDialog.Execute())
                SingleDialog.Text = OpenDialog.FileName;
        }
        
        public void AutoClick(object Sender) {
            // Themes are usable only in automatic mode, and the single-file edit and its browse
            // button only in manual mode.
            Themes.Enabled = Auto.Checked;
            
            SingleDialog.Enabled = Manual.Checked;
            BrowseSingleDialog.Enabled = Manual.Checked;
        }
        
        /// <summary>
        /// In manual mode a file that does not exist ends the method before anything is copied or
        /// marked dirty.
        /// </summary>
        public void OKClick(object Sender) {
            String LocalPath;
            Text fp = null;
            
            int d, f;
            TStringList Picked;
            
            //Path
            if (mui.Units.mui.CurrentProjectName!=null && mui.Units.mui.CurrentProjectName!="")
                LocalPath = mUtils.Units.mUtils.AssertDir(
                    SysUtils.ExtractFilePath(mui.Units.mui.CurrentProjectName));
            else
                LocalPath = mUtils.Units.mUtils.EXEDIR;
            
            //Picked
            if (Auto.Checked)
                Picked = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR+"dialogs\\"+Themes.Text+"\\*.*",false,false);
            else if (SysUtils.FileExists(SingleDialog.Text)) {
                Picked = new TStringList();
                Picked.Add(SingleDialog.Text);
            } else return;
            
            d=1; f=Picked.Count; if (f>=d) { f++; do {
                // Only .dfm files, matched case-insensitively, drive the copy, so Welcome.DFM
                // qualifies; other files are copied only as companions of a .dfm.
                if ((SysUtils.ExtractFileExt(Picked[d-1]) ?? "").ToLower().Equals(".dfm")) {
                    // The false argument lets CopyFile overwrite a file of the same name already
                    // in the destination.
                    Windows.CopyFile(Picked[d-1],
                        LocalPath+SysUtils.ExtractFileName(Picked[d-1]),false);
                    Windows.CopyFile(Picked[d-1]+".miaf",LocalPath+SysUtils.ExtractFileName(Picked[d-1])+".miaf",false);
                    if (SysUtils.FileExists(Picked[d-1]+".baggage")) {
                        String Baggage;

                        Elrevia.Delphi.Units.System.AssignFile(ref fp, Picked[d-1]+".baggage");
                        Elrevia.Delphi.Units.System.Reset(fp);
                        Baggage = fp.ReadWideString();
                        fp.ReadLn();
                        Elrevia.Delphi.Units.System.CloseFile(fp);
                        // A bare name such as logo.bmp is resolved against the .dfm's own folder.
                        if (String.IsNullOrEmpty(SysUtils.ExtractFilePath(Baggage)))
                            Baggage = mUtils.Units.mUtils.AssertDir(
                                SysUtils.ExtractFilePath(Picked[d-1]))+Baggage;
                        Windows.CopyFile(Baggage,
                            LocalPath+SysUtils.ExtractFileName(Baggage),false);
                        // A new .baggage is written beside the copied .dfm, pointing at the copied
                        // support file in LocalPath.
                        Elrevia.Delphi.Units.System.AssignFile(ref fp, LocalPath+SysUtils.ExtractFileName(Picked[d-1])+".baggage");
                        Elrevia.Delphi.Units.System.Rewrite(fp);
                        fp.WriteWideString(LocalPath+SysUtils.ExtractFileName(Baggage),0);
                        fp.WriteLn();
                        Elrevia.Delphi.Units.System.CloseFile(fp);
                        mui.Units.mui.SupportFiles.Add(SysUtils.ExtractFileName(Baggage));
                        mproject.Units.mproject.Project.SetSupport(mui.Units.mui.SupportFiles);
                    }
                    // Both the .dfm name and its .miaf name are listed for every copied dialog.
                    mui.Units.mui.DialogFiles.Add(SysUtils.ExtractFileName(Picked[d-1]));
                    mui.Units.mui.DialogFiles.Add(SysUtils.ExtractFileName(Picked[d-1])+".miaf");
                }
                d++;} while (d!=f);}
            Picked.Free();
            // Dirty and SetDialogs are applied once after the loop, even when the theme folder
            // held no .dfm.
            mui.Units.mui.Dirty=true;
            mproject.Units.mproject.Project.SetDialogs(mui.Units.mui.DialogFiles);
        }
        
        public void FormCreate(object Sender) {
            // Browsing starts in the same dialogs folder that FormShow scans for themes.
            OpenDialog.InitialDir = mUtils.Units.mUtils.EXEDIR+"dialogs\\";
        }
        
        /// <summary>
        /// Forces the unit's class constructor so unit-level setup runs before this form is used.
        /// </summary>
        static TAddDialog() {
            RuntimeHelpers.RunClassConstructor(typeof(madddialog.Units.madddialog).TypeHandle);
        }
        
        public TAddDialog(Component AOwner) 
            : base(AOwner)  {
        }
        
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TAddDialog(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(apq))] apq CreateStyle)
            : base(AOwner,Dummy,CreateStyle)  {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : po
        {
            public static MetaClass Instance;

            public MetaClass()
                : base()
            {
                // Metaclass record letting the VCL create TAddDialog through its virtual constructors.
                this.FInstanceTypeHandle = typeof(madddialog.TAddDialog).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }
            
            static MetaClass()
            {
                // Creates the shared record first, then forces the form's static constructor,
                // which runs the unit's class constructor.
                Instance = new MetaClass();
                RuntimeHelpers.RunClassConstructor (typeof(madddialog.TAddDialog).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object form = new TAddDialog(AOwner);
                return form;
            }
            
            public override object __n031d950c2947446590b0e203(Component AOwner, int Dummy, apq CreateStyle)
            {
                object form = new TAddDialog(AOwner, Dummy, CreateStyle);
                return form;
            }
        }
    }
}
