/*
 * Drives a settings form whose tree nodes select notebook pages by caption. FormShow syncs the
 * build-folder controls, ensures a tree node is selected, and rebuilds the language list from
 * translation files in the program's trans folder. Compiler variables live in the Conditional list
 * view as a caption with one sub-item holding the default. Adding and editing reuse the shared
 * CompilerVariable dialog and accept its result only when ShowModal returns 1, which is mrOk.
 * Compression profiles of type *.7ZIP are read and edited through ZalnoZa.Units.Codex, and
 * RefreshProfiles reloads them into the Profiles list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Delphi;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace moptions {
    [Elrevia.Delphi.TUnitName("moptions")]
    public class TOptions : TForm {
        public TTreeView Tree;
        public TNotebook Notebook;
        public TBitBtn BitBtn1;
        public TBitBtn BitBtn2;
        public TGroupBox GroupBox1;
        public TLabel Label1;
        public TLabel Label2;
        public TLabel Label3;
        public TImage Image1;
        public TImage Image2;
        public TGroupBox GroupBox2;
        public TLabel Label4;
        public TListBox Profiles;
        public TButton Button1;
        public TLabel Label5;
        public TImage Image3;
        public TGroupBox GroupBox3;
        public TLabel Label6;
        public TRadioButton ProjectFolder;
        public TRadioButton CustomFolder;
        public TEdit BuildFolder;
        public TButton BuildFolderBrowse;
        public TButton Button3;
        public TButton Button2;
        public TGroupBox GroupBox4;
        public TLabel Label8;
        public TEdit Manufacturer;
        public TLabel Label9;
        public TEdit ProductName;
        public TLabel Label11;
        public TEdit ProductVersion;
        public TLabel Label12;
        public TEdit UpgradeCode;
        public TLabel Label13;
        public TButton Button4;
        public TLabel Label10;
        public TEdit ProductCode;
        public TComboBox Language;
        public TGroupBox GroupBox5;
        public TLabel Label14;
        public TEdit Title;
        public TLabel Label15;
        public TEdit Subject;
        public TLabel Label16;
        public TEdit Author;
        public TLabel Label17;
        public TEdit Comments;
        public TLabel Label7;
        public TButton Button5;
        public TEdit Revision;
        public TGroupBox GroupBox6;
        public TLabel Label18;
        public TLabel Label19;
        public TLabel Label20;
        public TLabel Label21;
        public TLabel Label23;
        public TEdit arComments;
        public TEdit arContact;
        public TEdit arHelpLink;
        public TEdit arUpdates;
        public TEdit arPublisher;
        public TLabel Label22;
        public TImage Image4;
        public TBevel Bevel1;
        public TCheckBox Debug;
        public TRadioButton CD;
        public TRadioButton SFX;
        public TRadioButton Web;
        public TCheckBox AutoUpdate;
        public TBevel Bevel2;
        public TBevel Bevel3;
        public TLabel Label24;
        public TEdit BuildFilename;
        public TLabel Label25;
        public TLabel Label26;
        public TGroupBox GroupBox7;
        public TLabel Label28;
        public TLabel Label29;
        public TLabel Label50;
        public TLabel Label51;
        public TCheckBox CodeSign;
        public TEdit SPC;
        public TEdit PVK;
        public TEdit TimeStamp;
        public TEdit InfoURL;
        public TButton Button8;
        public TButton Button7;
        public TOpenDialog SPCopen;
        public TOpenDialog PVKopen;
        public TGroupBox GroupBox8;
        public TBitBtn BitBtn3;
        public TBitBtn BitBtn4;
        public TBitBtn BitBtn5;
        public TListView Conditional;
        
        /* Event Handlers */
        public void FormCreate(object Sender) {
            int d, f;
            // Tree.Items holds every node, and Expand(true) also expands descendants, so the whole
            // tree starts open; d runs 1..Count as index d-1.
            d=1; f=Tree.Items.Count; if (f>=d) { f++; do {
                Tree.Items[d-1].Expand(true);
                d++;} while (d!=f);}
        }
        
        public void Image3Click(object Sender) {
            ShellAPI.ShellExecute(Handle,"open",
                "http://www.installer-vendor.example/mCodex.html",
                "", "", 5);
        }
        
        public void FormShow(object Sender) {
            TStringList LanguageList;

            int d, f, i, l;
            bool EnglishDefined;

            // Brings the build-folder edit and browse button in line with the radio choice before
            // the form appears.
            ProjectFolderClick(this);

            // Tree
            if (Tree.Selected == null)
                Tree.Items[0].Selected = true;
            // TreeChange is called directly so the notebook page and help keyword match the
            // selected node on every show; Items[0] must exist when nothing is selected.
            TreeChange(this,Tree.Selected);

            // Language
            String CurrentLanguage = mui.Units.mui.ProjectStruct.Language ?? "";
            // The list is rebuilt on every show, so translation files added to the trans folder
            // appear the next time the form opens.
            Language.Items.Clear();
            LanguageList = mUtils.Units.mUtils.FindAllFilesEx(
                mUtils.Units.mUtils.EXEDIR+"trans\\translations.*",false,false);
            d=1; f=LanguageList.Count; if (f>=d) { f++; do {
                // The language name is the file extension without its dot: translations.German
                // gives .German, and deleting one character at position 1 leaves German.
                String ext = SysUtils.ExtractFileExt(LanguageList[d-1]) ?? "";
                Elrevia.Delphi.Units.System.Delete(ref ext,1,1);
                ext = ext ?? "";
                // Extensions MAP, ORIGINAL and DEFINITION, in any letter case, are skipped; every
                // other extension becomes a language entry.
                if (!ext.ToUpper().Equals("MAP") &&
                    !ext.ToUpper().Equals("ORIGINAL") && !ext.ToUpper().Equals("DEFINITION"))
                    Language.Items.Add(ext);
                d++;} while (d!=f);}
            LanguageList.Free();

            // English is appended when no translation file supplies it, so the selection loop
            // below always has a fallback.
            EnglishDefined=false;
            d=1; i=Language.Items.Count; if (i>=d) { i++; do {
                if (Language.Items[d-1].ToUpper().Equals("ENGLISH")) {
                    EnglishDefined=true;
                    break;
                }
                d++;} while (d!=i);}
            if (EnglishDefined==false)
                Language.Items.Add("English");

            // Matching is case-insensitive. A match with the project's language wins and stops the
            // loop, while an English row only sets a fallback. Example: with items German, English
            // and project language french, German is passed over, English sets ItemIndex 1, and
            // the loop ends with no better match.
            d=1; l=Language.Items.Count; if (l>=d) { l++; do {
                if (Language.Items[d-1].ToUpper().Equals(CurrentLanguage.ToUpper())) {
                    Language.ItemIndex=(d-1);
                    break;
                } else if (Language.Items[d-1].ToUpper().Equals("ENGLISH"))
                    Language.ItemIndex=(d-1);//English as Default
                d++;} while (d!=l);}
        }
        
        public void Button1Click(object Sender) {
            String ProfileName = "";
            // InputQuery starts with an empty name and returns false on cancel, in which case no
            // profile is created.
            if (Dialogs.InputQuery("Create New Profile","Name:",ref  ProfileName))
                ZalnoZa.Units.Codex.EditCompressionProfile("*.7ZIP",ProfileName);
        }
        
        public void Button3Click(object Sender) {
            RefreshProfiles();
        }
        
        public void ProjectFolderClick(object Sender) {
            // The custom build folder can be typed or browsed only while CustomFolder is checked.
            BuildFolder.Enabled = CustomFolder.Checked;
            BuildFolderBrowse.Enabled = CustomFolder.Checked;
        }
        
        public void BuildFolderBrowseClick(object Sender) {
            String NewValue="";

            if (FileCtrl.SelectDirectory("Build Folder","",ref  NewValue, TSelectDirExtOpts.sdNewUI, null)) {
                // The chosen folder is normalised with AssertDir before it is shown.
                BuildFolder.Text = mUtils.Units.mUtils.AssertDir(NewValue);
          }
        }
        
        public void TreeChange(object Sender, TTreeNode Node) {
            // Pages are addressed by name, so each notebook page must carry exactly the caption of
            // its tree node.
            Notebook.ActivePage = Node.Text;

            // Keywords are set only for a Project or Build node and its direct children; any other
            // node leaves the previous keyword in place.
            if (Node.Text.Equals("Project") || (Node.Parent!=null && Node.Parent.Text.Equals("Project")))
                this.HelpKeyword = "projectsettings";
            if (Node.Text.Equals("Build") || (Node.Parent!=null && Node.Parent.Text.Equals("Build")))
                this.HelpKeyword = "buildsettings";
        }
        
        public void ProfilesDblClick(object Sender) {
            // Nothing happens without a selected row; Button2Click routes here too.
            if (Profiles.ItemIndex!=-1)
                ZalnoZa.Units.Codex.EditCompressionProfile("*.7ZIP",Profiles.Items[Profiles.ItemIndex]);
        }
        
        public void Button2Click(object Sender) {
            ProfilesDblClick(this);
        }
        
        public void Button4Click(object Sender) {
            // Each click replaces the field with a fresh value from CreateGUIDUp, as Button5Click
            // does for Revision.
            ProductCode.Text = mUtils.Units.mUtils.CreateGUIDUp();
        }
        
        public void Button5Click(object Sender) {
            Revision.Text = mUtils.Units.mUtils.CreateGUIDUp();
        }
        
        public void Button8Click(object Sender) {
            if (SPCopen.Execute())
                SPC.Text = SPCopen.FileName;
        }
        
        public void Button7Click(object Sender) {
            if (PVKopen.Execute())
                PVK.Text = PVKopen.FileName;
        }
        
        public void BitBtn3Click(object Sender) {
            int d, f;
            int Index;

            // The shared dialog is cleared first so an add never starts with the last entry's
            // values.
            mcompilervariable.Units.mcompilervariable.CompilerVariable.Variable.Text = "";
            mcompilervariable.Units.mcompilervariable.CompilerVariable.Default.Text = "";
            // ShowModal returns 1 only after that dialog's BitBtn1Click accepted the input; any
            // other result leaves the list unchanged.
            if (mcompilervariable.Units.mcompilervariable.CompilerVariable.ShowModal()!=1)
                return;
            
            Index=-1;
            // Names are kept unique by case-insensitive match: entering debug when DEBUG exists
            // updates that row instead of adding one, and its caption becomes debug.
            d=1; f=Conditional.Items.Count; if (f>=d) { f++; do {
                if ((Conditional.Items[d-1].Caption ?? "").ToUpper().Equals(
                    (mcompilervariable.Units.mcompilervariable.CompilerVariable.Variable.Text ?? "").ToUpper())) {
                    Index=(d-1);
                    break;
                }
                d++;} while (d!=f);}
            
            // With no match, an empty item is appended and then filled by the same code that
            // updates an existing row.
            if (Index==-1)
                Index=(Conditional.Items.Add().Index);   
            
            TListItem newitem = Conditional.Items[Index];
            newitem.Caption = mcompilervariable.Units.mcompilervariable.CompilerVariable.Variable.Text;
            // Clearing first keeps exactly one sub-item per row, the default value.
            newitem.SubItems.Clear();
            newitem.SubItems.Add(mcompilervariable.Units.mcompilervariable.CompilerVariable.Default.Text);
        }
        
        public void BitBtn5Click(object Sender) {
            int d;

            // Deletion walks from the last item down, so removing one never shifts items still to
            // be visited; with 4 items d goes 4, 3, 2, 1.
            d=Conditional.Items.Count; if (d>=1) { do {
                if (Conditional.Items[d-1].Selected)
                    Conditional.Items.Delete(d-1);
                d--;} while (d!=0);}
        }
        
        public void BitBtn4Click(object Sender) {
            // Edits the focused row in place, preloading the dialog with its name and first
            // sub-item; unlike BitBtn3Click, no name search is made.
            if (Conditional.ItemFocused!=null) {
                mcompilervariable.Units.mcompilervariable.CompilerVariable.Variable.Text =
                    Conditional.ItemFocused.Caption;
                mcompilervariable.Units.mcompilervariable.CompilerVariable.Default.Text =
                    Conditional.ItemFocused.SubItems[0];
                if (mcompilervariable.Units.mcompilervariable.CompilerVariable.ShowModal()!=1)
                    return;
                Conditional.ItemFocused.Caption =
                    mcompilervariable.Units.mcompilervariable.CompilerVariable.Variable.Text;
                Conditional.ItemFocused.SubItems.Clear();
                Conditional.ItemFocused.SubItems.Add(
                    mcompilervariable.Units.mcompilervariable.CompilerVariable.Default.Text);
            }
        }
        
        /* Methods */
        public void RefreshProfiles() {
            int NumberOfChars;
            StringBuilder ProfileList;
            // The first call, with a null buffer, returns the length of the profile text; the
            // builder is sized one larger, and the second call fills it.
            NumberOfChars=ZalnoZa.Units.Codex.GetCompressionProfilesEx("*.7ZIP",null);
            ProfileList = new StringBuilder(NumberOfChars+1);
            ZalnoZa.Units.Codex.GetCompressionProfilesEx("*.7ZIP",ProfileList);
            
            // The selected name is kept so it can be selected again once the items are replaced.
            String SelectedProfile="";
            if (Profiles.ItemIndex!=-1)
                SelectedProfile = Profiles.Items[Profiles.ItemIndex];
            
            // CommaText splits the returned text into items, replacing all current rows.
            this.Profiles.Items.CommaText = ProfileList.ToString();
            // Reselection needs an exact IndexOf hit, so a profile that no longer exists is not
            // reselected here.
            if (!String.IsNullOrEmpty(SelectedProfile) && this.Profiles.Items.IndexOf(SelectedProfile)!=-1)
                this.Profiles.ItemIndex=(this.Profiles.Items.IndexOf(SelectedProfile));
            TObjectHelper.Free(ProfileList);
        }
        
        
        static TOptions() {
            // Runs the unit's class constructor before the form type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(moptions.Units.moptions).TypeHandle);
        }
        
        public TOptions(Component AOwner) 
            : base(AOwner)  {
        }
        
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TOptions(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(apq))] apq CreateStyle)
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
                // Metaclass record for TOptions. The two overrides below let the VCL construct the form
                // through its virtual constructors.
                this.FInstanceTypeHandle = typeof(moptions.TOptions).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }
            
            static MetaClass()
            {
                // Instance is built first, then the form's static constructor is forced.
                Instance = new MetaClass();
                RuntimeHelpers.RunClassConstructor (typeof(moptions.TOptions).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                // Each override builds a TOptions with the matching constructor and returns it as
                // object.
                object form = new TOptions(AOwner);
                return form;
            }
            
            public override object __n031d950c2947446590b0e203(Component AOwner, int Dummy, apq CreateStyle)
            {
                object form = new TOptions(AOwner, Dummy, CreateStyle);
                return form;
            }
        }
    }
}
