/*
 * Starts the desktop application. It shows a splash window, initializes the application object,
 * forces one unit's static setup to run, sets the title, creates 56 forms in a fixed order and
 * then enters the message loop. Every form is created with the same three steps. The current value
 * of its static form field is loaded into a shared object variable, passed by ref to CreateForm
 * together with the form's class descriptor, and the result is cast back into that same field.
 * Those static fields are the shared state this method fills, and all of them are assigned before
 * Run begins processing messages.
 */
using System;

namespace melvirio.Units
{
    public class melvirio
    {
        /// <summary>
        /// Marks the UI thread as a single-threaded COM apartment, which Windows UI and COM-based
        /// features such as dialogs and the clipboard expect. It has to sit on the entry point,
        /// because the apartment is fixed when the thread first uses COM.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The splash is constructed with a null argument and kept in its unit's static Splash
            // field. That field is the only reference to it that this method holds.
            msplash.Units.msplash.Splash = new msplash.TSplash(null);
            msplash.Units.msplash.Splash.Show();
            // Show alone would only queue painting, and no message loop runs until Application.Run
            // at the very end. Update makes the splash draw now, so it is visible during the long
            // run of form creation below.
            msplash.Units.msplash.Splash.Update();
            // Initialize runs after the splash is up but before the help registration and before
            // any CreateForm call. That way the application object is prepared before any form is
            // attached to it.
            Elrevia.Vcl.Units.Forms.Application.Initialize();
            // The HTML help viewer registers with the help system (unit EvnoVia's initialization).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvnoVia.Unit).TypeHandle);
            // Assigned before any form exists. Any form that reads the application title while it
            // is being created therefore already sees this value.
            Elrevia.Vcl.Units.Forms.Application.Title = "InstallAWARE";
            // Caches the application object in a local, so each CreateForm call below does not
            // have to read the static property again. Run at the end still goes through the
            // property.
            Elrevia.Vcl.TApplication application = Elrevia.Vcl.Units.Forms.Application;
            // Declared as object so one variable can be passed by ref for every form type. It is
            // overwritten at the start of each block, so no value carries from one block to the
            // next.
            object form;

            // The field's current value is loaded first because C# requires a ref argument to be
            // definitely assigned. Whatever CreateForm leaves in the variable is what replaces the
            // field two lines down.
            form = mui.Units.mui.ui;
            // MetaClass.Instance tells CreateForm which class to instantiate, and the new instance
            // comes back through the ref argument. The instance is not taken from a return value.
            application.CreateForm(mui.TUI.MetaClass.Instance, ref form);
            // The as cast yields null instead of throwing when the returned object is not of this
            // type. A mismatch would leave the field null, and the failure would show up only
            // later, wherever the field is used.
            mui.Units.mui.ui = form as mui.TUI;

            // Each block repeats the three steps for one form. The order of the blocks is the
            // order in which the forms' creation code runs, so a form that reads another form's
            // field while it is created sees null unless that form's block comes earlier.
            form = mscrkillprogram.Units.mscrkillprogram.scrKillProgram;
            application.CreateForm(mscrkillprogram.TscrKillProgram.MetaClass.Instance, ref form);
            mscrkillprogram.Units.mscrkillprogram.scrKillProgram = form as mscrkillprogram.TscrKillProgram;

            form = mscrismsi.Units.mscrismsi.scrIsMSI;
            application.CreateForm(mscrismsi.TscrIsMSI.MetaClass.Instance, ref form);
            mscrismsi.Units.mscrismsi.scrIsMSI = form as mscrismsi.TscrIsMSI;

            form = mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry;
            application.CreateForm(mscrdeleteregistry.TscrDeleteRegistry.MetaClass.Instance, ref form);
            mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry = form as mscrdeleteregistry.TscrDeleteRegistry;

            form = mscrdsn.Units.mscrdsn.scrDSN;
            application.CreateForm(mscrdsn.TscrDSN.MetaClass.Instance, ref form);
            mscrdsn.Units.mscrdsn.scrDSN = form as mscrdsn.TscrDSN;

            form = mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver;
            application.CreateForm(mscrinstallodbcdriver.TscrInstallODBCDriver.MetaClass.Instance, ref form);
            mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver = form as mscrinstallodbcdriver.TscrInstallODBCDriver;

            form = mscrcontrolservice.Units.mscrcontrolservice.scrControlService;
            application.CreateForm(mscrcontrolservice.TscrControlService.MetaClass.Instance, ref form);
            mscrcontrolservice.Units.mscrcontrolservice.scrControlService = form as mscrcontrolservice.TscrControlService;

            form = mscrinstallservice.Units.mscrinstallservice.scrService;
            application.CreateForm(mscrinstallservice.TscrService.MetaClass.Instance, ref form);
            mscrinstallservice.Units.mscrinstallservice.scrService = form as mscrinstallservice.TscrService;

            form = mscrgetinifile.Units.mscrgetinifile.scrGetINI;
            application.CreateForm(mscrgetinifile.TscrGetINI.MetaClass.Instance, ref form);
            mscrgetinifile.Units.mscrgetinifile.scrGetINI = form as mscrgetinifile.TscrGetINI;

            form = mscrreadtext.Units.mscrreadtext.scrReadText;
            application.CreateForm(mscrreadtext.TscrReadText.MetaClass.Instance, ref form);
            mscrreadtext.Units.mscrreadtext.scrReadText = form as mscrreadtext.TscrReadText;

            form = mscrwritetext.Units.mscrwritetext.scrWriteText;
            application.CreateForm(mscrwritetext.TscrWriteText.MetaClass.Instance, ref form);
            mscrwritetext.Units.mscrwritetext.scrWriteText = form as mscrwritetext.TscrWriteText;

            // The batch build form is created long before the build form further down. Code in
            // either one that touches the other during construction depends on this order.
            form = mbatchbuild.Units.mbatchbuild.BatchBuild;
            application.CreateForm(mbatchbuild.TBatchBuild.MetaClass.Instance, ref form);
            mbatchbuild.Units.mbatchbuild.BatchBuild = form as mbatchbuild.TBatchBuild;

            form = mideoptions.Units.mideoptions.IDEOptions;
            application.CreateForm(mideoptions.TIDEOptions.MetaClass.Instance, ref form);
            mideoptions.Units.mideoptions.IDEOptions = form as mideoptions.TIDEOptions;

            form = mscrmathematics.Units.mscrmathematics.scrMathematics;
            application.CreateForm(mscrmathematics.TscrMathematics.MetaClass.Instance, ref form);
            mscrmathematics.Units.mscrmathematics.scrMathematics = form as mscrmathematics.TscrMathematics;

            form = mwizardedit.Units.mwizardedit.WizardEdit;
            application.CreateForm(mwizardedit.TWizardEdit.MetaClass.Instance, ref form);
            mwizardedit.Units.mwizardedit.WizardEdit = form as mwizardedit.TWizardEdit;

            form = mwizardbrowse.Units.mwizardbrowse.WizardBrowse;
            application.CreateForm(mwizardbrowse.TWizardBrowse.MetaClass.Instance, ref form);
            mwizardbrowse.Units.mwizardbrowse.WizardBrowse = form as mwizardbrowse.TWizardBrowse;

            // The two wizard helper forms above are created before this one. If its creation code
            // uses their static fields, this order keeps them assigned.
            form = mwizard.Units.mwizard.Wizard;
            application.CreateForm(mwizard.TWizard.MetaClass.Instance, ref form);
            mwizard.Units.mwizard.Wizard = form as mwizard.TWizard;

            form = mnewproject.Units.mnewproject.NewProject;
            application.CreateForm(mnewproject.TNewProject.MetaClass.Instance, ref form);
            mnewproject.Units.mnewproject.NewProject = form as mnewproject.TNewProject;

            form = maboutent.Units.maboutent.about;
            application.CreateForm(maboutent.Tabout.MetaClass.Instance, ref form);
            maboutent.Units.maboutent.about = form as maboutent.Tabout;

            form = mscrcomment.Units.mscrcomment.scrComment;
            application.CreateForm(mscrcomment.TscrComment.MetaClass.Instance, ref form);
            mscrcomment.Units.mscrcomment.scrComment = form as mscrcomment.TscrComment;

            form = mscrsetvariable.Units.mscrsetvariable.scrSetVariable;
            application.CreateForm(mscrsetvariable.TscrSetVariable.MetaClass.Instance, ref form);
            mscrsetvariable.Units.mscrsetvariable.scrSetVariable = form as mscrsetvariable.TscrSetVariable;

            form = mscrif.Units.mscrif.scrIf;
            application.CreateForm(mscrif.TscrIf.MetaClass.Instance, ref form);
            mscrif.Units.mscrif.scrIf = form as mscrif.TscrIf;

            form = mscrmessagebox.Units.mscrmessagebox.scrMessageBox;
            application.CreateForm(mscrmessagebox.TscrMessageBox.MetaClass.Instance, ref form);
            mscrmessagebox.Units.mscrmessagebox.scrMessageBox = form as mscrmessagebox.TscrMessageBox;

            form = mwatches.Units.mwatches.Watches;
            application.CreateForm(mwatches.TWatches.MetaClass.Instance, ref form);
            mwatches.Units.mwatches.Watches = form as mwatches.TWatches;

            // Created right after the watches form. Moving either block changes which of the two
            // exists while the other is being constructed.
            form = maddwatch.Units.maddwatch.AddWatch;
            application.CreateForm(maddwatch.TAddWatch.MetaClass.Instance, ref form);
            maddwatch.Units.maddwatch.AddWatch = form as maddwatch.TAddWatch;

            form = moptions.Units.moptions.Options;
            application.CreateForm(moptions.TOptions.MetaClass.Instance, ref form);
            moptions.Units.moptions.Options = form as moptions.TOptions;

            form = mproject.Units.mproject.Project;
            application.CreateForm(mproject.TProject.MetaClass.Instance, ref form);
            mproject.Units.mproject.Project = form as mproject.TProject;

            form = madddialog.Units.madddialog.AddDialog;
            application.CreateForm(madddialog.TAddDialog.MetaClass.Instance, ref form);
            madddialog.Units.madddialog.AddDialog = form as madddialog.TAddDialog;

            // To add a form, insert one more block of the same shape before Run. Its position
            // decides which of the other fields are already assigned when its creation code runs.
            form = mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog;
            application.CreateForm(mscrdisplaydialog.TscrDisplayDialog.MetaClass.Instance, ref form);
            mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog = form as mscrdisplaydialog.TscrDisplayDialog;

            form = msavelayout.Units.msavelayout.SaveLayout;
            application.CreateForm(msavelayout.TSaveLayout.MetaClass.Instance, ref form);
            msavelayout.Units.msavelayout.SaveLayout = form as msavelayout.TSaveLayout;

            form = mdeletelayout.Units.mdeletelayout.DeleteLayout;
            application.CreateForm(mdeletelayout.TDeleteLayout.MetaClass.Instance, ref form);
            mdeletelayout.Units.mdeletelayout.DeleteLayout = form as mdeletelayout.TDeleteLayout;

            form = mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent;
            application.CreateForm(mscrdefinecomponent.TscrDefineComponent.MetaClass.Instance, ref form);
            mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent = form as mscrdefinecomponent.TscrDefineComponent;

            form = mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent;
            application.CreateForm(mscrsetcomponent.TscrSetComponent.MetaClass.Instance, ref form);
            mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent = form as mscrsetcomponent.TscrSetComponent;

            form = mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent;
            application.CreateForm(mscrgetcomponent.TscrGetComponent.MetaClass.Instance, ref form);
            mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent = form as mscrgetcomponent.TscrGetComponent;

            form = mbuild.Units.mbuild.Build;
            application.CreateForm(mbuild.TBuild.MetaClass.Instance, ref form);
            mbuild.Units.mbuild.Build = form as mbuild.TBuild;

            form = mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder;
            application.CreateForm(mscrcreatefolder.TscrCreateFolder.MetaClass.Instance, ref form);
            mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder = form as mscrcreatefolder.TscrCreateFolder;

            // The field and class names here differ from the unit name, but the pattern is
            // unchanged. The same field is read, passed and written back.
            form = mapplychanges.Units.mapplychanges.scrApplyChanges;
            application.CreateForm(mapplychanges.TscrApplyChanges.MetaClass.Instance, ref form);
            mapplychanges.Units.mapplychanges.scrApplyChanges = form as mapplychanges.TscrApplyChanges;

            form = mscrconvertpath.Units.mscrconvertpath.scrConvertPath;
            application.CreateForm(mscrconvertpath.TscrConvertPath.MetaClass.Instance, ref form);
            mscrconvertpath.Units.mscrconvertpath.scrConvertPath = form as mscrconvertpath.TscrConvertPath;

            form = mscrextractpath.Units.mscrextractpath.scrExtractPath;
            application.CreateForm(mscrextractpath.TscrExtractPath.MetaClass.Instance, ref form);
            mscrextractpath.Units.mscrextractpath.scrExtractPath = form as mscrextractpath.TscrExtractPath;

            // This field name starts with a capital S, unlike its neighbours, and the same
            // spelling must be used both where it is read and where it is assigned.
            form = mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation;
            application.CreateForm(mscrgetfolderlocation.TScrGetFolderLocation.MetaClass.Instance, ref form);
            mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation = form as mscrgetfolderlocation.TScrGetFolderLocation;

            form = mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings;
            application.CreateForm(mscrgetsystemsettings.TscrGetSystemSettings.MetaClass.Instance, ref form);
            mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings = form as mscrgetsystemsettings.TscrGetSystemSettings;

            form = mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion;
            application.CreateForm(mscrcheckfileversion.TscrCheckFileVersion.MetaClass.Instance, ref form);
            mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion = form as mscrcheckfileversion.TscrCheckFileVersion;

            form = mscreditinifile.Units.mscreditinifile.scrEditIniFile;
            application.CreateForm(mscreditinifile.TscrEditIniFile.MetaClass.Instance, ref form);
            mscreditinifile.Units.mscreditinifile.scrEditIniFile = form as mscreditinifile.TscrEditIniFile;

            form = mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles;
            application.CreateForm(mscrinstallfiles.TscrInstallFiles.MetaClass.Instance, ref form);
            mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles = form as mscrinstallfiles.TscrInstallFiles;

            form = mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist;
            application.CreateForm(mscrfilefolderexist.TscrFileFolderExist.MetaClass.Instance, ref form);
            mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist = form as mscrfilefolderexist.TscrFileFolderExist;

            form = mscrrunprogram.Units.mscrrunprogram.scrRunProgram;
            application.CreateForm(mscrrunprogram.TscrRunProgram.MetaClass.Instance, ref form);
            mscrrunprogram.Units.mscrrunprogram.scrRunProgram = form as mscrrunprogram.TscrRunProgram;

            form = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut;
            application.CreateForm(mscrcreateshortcut.TscrCreateShortcut.MetaClass.Instance, ref form);
            mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut = form as mscrcreateshortcut.TscrCreateShortcut;

            form = mplugins.Units.mplugins.PlugIns;
            application.CreateForm(mplugins.TPlugIns.MetaClass.Instance, ref form);
            mplugins.Units.mplugins.PlugIns = form as mplugins.TPlugIns;

            form = mscrreadregistry.Units.mscrreadregistry.scrReadRegistry;
            application.CreateForm(mscrreadregistry.TscrReadRegistry.MetaClass.Instance, ref form);
            mscrreadregistry.Units.mscrreadregistry.scrReadRegistry = form as mscrreadregistry.TscrReadRegistry;

            form = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry;
            application.CreateForm(mscrwriteregistry.TscrWriteRegistry.MetaClass.Instance, ref form);
            mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry = form as mscrwriteregistry.TscrWriteRegistry;

            // Removing a block leaves that field with whatever it held before Main ran, so code
            // that later uses the form must then cope without it.
            form = mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles;
            application.CreateForm(mscrdeletefiles.TscrDeleteFiles.MetaClass.Instance, ref form);
            mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles = form as mscrdeletefiles.TscrDeleteFiles;

            form = mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles;
            application.CreateForm(mscrlocalfiles.TscrLocalFiles.MetaClass.Instance, ref form);
            mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles = form as mscrlocalfiles.TscrLocalFiles;

            form = mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock;
            application.CreateForm(mscrwebmediablock.TscrWebMediaBlock.MetaClass.Instance, ref form);
            mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock = form as mscrwebmediablock.TscrWebMediaBlock;

            form = mscrlabel.Units.mscrlabel.scrLabel;
            application.CreateForm(mscrlabel.TscrLabel.MetaClass.Instance, ref form);
            mscrlabel.Units.mscrlabel.scrLabel = form as mscrlabel.TscrLabel;

            form = mscrgotolabel.Units.mscrgotolabel.scrGoToLabel;
            application.CreateForm(mscrgotolabel.TscrGoToLabel.MetaClass.Instance, ref form);
            mscrgotolabel.Units.mscrgotolabel.scrGoToLabel = form as mscrgotolabel.TscrGoToLabel;

            // Last form created. By the time its creation code runs, every other field above has
            // been assigned, provided each CreateForm produced an object of the expected type.
            form = mcompilervariable.Units.mcompilervariable.CompilerVariable;
            application.CreateForm(mcompilervariable.TCompilerVariable.MetaClass.Instance, ref form);
            mcompilervariable.Units.mcompilervariable.CompilerVariable = form as mcompilervariable.TCompilerVariable;

            // Starts the message loop with all 56 forms already created. Main returns only after
            // the loop ends, and nothing after this line runs until then.
            Elrevia.Vcl.Units.Forms.Application.Run();
        }
    }
}
