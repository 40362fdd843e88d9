/*
 * Starts the application. A static constructor first forces the type initializers of the runtime,
 * framework and application units to run in a fixed order. The entry method then shows a splash
 * form, initializes the shared application object and sets its title. Next it creates the
 * application's forms one at a time through that object, writing each new form back into the
 * static field its unit exposes. Only after every form exists is the splash hidden and freed and
 * the run loop entered, so code running under the loop finds all of these fields already assigned.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TlHelp32;
using mui;
using maboutent;
using mscrcomment;
using mscrsetvariable;
using mscrif;
using mscrmessagebox;
using mscriptexec;
using mwatches;
using maddwatch;
using msplash;
using moptions;
using mproject;
using madddialog;
using mscrdisplaydialog;
using uDlgAPIIntfOp;
using msavelayout;
using mdeletelayout;
using mscrdefinecomponent;
using mscrsetcomponent;
using mscrgetcomponent;
using ZalnoZa.Codex;
using mbuild;
using mbuildthread;
using MSIDBWrap;
using mscrcreatefolder;
using mapplychanges;
using uMIASysInfo;
using mscrconvertpath;
using mscrgetfolderlocation;
using mscrgetsystemsettings;
using mscrcheckfileversion;
using mscreditinifile;
using mscrinstallfiles;
using mscrfilefolderexist;
using mscrrunprogram;
using mscrcreateshortcut;
using mplugins;
using mextend;
using mscriptexecthread;
using mscrreadregistry;
using mscrwriteregistry;
using mscrdeletefiles;
using mscrlocalfiles;
using mscrwebmediablock;
using uGrabMedia;
using uRetryDownload;
using SevenZipLight;
using uExtractMedia;
using uRetryExtract;
using mscrlabel;
using mscrgotolabel;
using uRunApp;
using mUtils;
using mnewproject;
using mwizard;
using mwizardbrowse;
using mwizardedit;
using mscrmathematics;
using mautomate;
using mideoptions;
using mbatchbuild;
using mscrreadtext;
using mscrwritetext;
using uCopyMedia;
using mscrgetinifile;
using uTrans;
using mscrinstallservice;
using mscrcontrolservice;
using mscrinstallodbcdriver;
using mscrdsn;
using EvnoVia;
using mscrdeleteregistry;
using mscrismsi;
using mscrkillprogram;

namespace melvirio
{
    /// <summary>
    /// This class represents the unnamed main unit of a Delphi application.
    /// </summary>
    public class Unit
    {
        //
        // Class initializer for Unit melvirio.
        //
        static Unit()
        {
            // This class has an explicit static constructor, so it runs exactly once, just before
            // the first access to any static member of the class; calling the entry method
            // therefore triggers it first. RunClassConstructor runs a type's initializer only if
            // it has not run yet and does nothing otherwise. Listing a unit whose initializer an
            // earlier unit already reached is therefore harmless. The system, SysUtils and Forms
            // units are forced first, so their static state exists before any application unit's
            // initializer runs.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            // From here the application units follow in the same order as the using list. If any
            // of these initializers throws, RunClassConstructor surfaces it as a
            // TypeInitializationException. That escapes this constructor, so access to this class
            // fails and the entry method never runs.
            RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(maboutent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcomment.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrsetvariable.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrif.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrmessagebox.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwatches.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(maddwatch.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(msplash.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(moptions.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mproject.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(madddialog.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdisplaydialog.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(msavelayout.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mdeletelayout.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdefinecomponent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrsetcomponent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetcomponent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Codex.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
            // Several units forced here, such as mbuildthread, MSIDBWrap, mextend and
            // mscriptexecthread, get no form in the entry method below. In this file, these calls
            // are the only thing that sets up their static state ahead of use.
            RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MSIDBWrap.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcreatefolder.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mapplychanges.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uMIASysInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrconvertpath.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetfolderlocation.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetsystemsettings.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcheckfileversion.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscreditinifile.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallfiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrfilefolderexist.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrrunprogram.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcreateshortcut.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexecthread.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrreadregistry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwriteregistry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdeletefiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrlocalfiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwebmediablock.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SevenZipLight.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrlabel.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgotolabel.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mnewproject.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizard.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardbrowse.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrmathematics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mideoptions.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbatchbuild.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrreadtext.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwritetext.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetinifile.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallservice.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcontrolservice.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallodbcdriver.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdsn.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(EvnoVia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdeleteregistry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrismsi.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrkillprogram.Unit).TypeHandle);
            // The controls unit is forced last, after every application unit, although it is
            // imported near the top. If an earlier initializer already touched it, its initializer
            // has run and this call does nothing.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
        }

        /// <summary>
        /// STAThread takes effect only when this method is the process entry point. There it places
        /// the starting thread in a single-threaded COM apartment, which window-based UI and COM
        /// components such as common dialogs expect.
        /// </summary>
        [STAThread]
        public static void melvirio()
        {
            // The splash is created with a null owner and kept in its unit's static field rather
            // than a local. It is hidden and freed explicitly near the end of this method, once
            // all forms exist.
            msplash.Unit.Splash = new TSplash(null);
            msplash.Unit.Splash.Show();
            // Update repaints the splash immediately, before the long form-creation sequence
            // begins, rather than leaving its painting until the message loop that Run starts.
            msplash.Unit.Splash.Update();

            // The application object is a shared instance held by the forms unit; the local only
            // shortens the calls that follow and refers to that same object.
            TApplication application = Elrevia.Vcl.Forms.Unit.Application;
            // Initialize runs before the title is set and before any form is created, so every
            // CreateForm call below works against an initialized application object.
            application.Initialize();
            // The title is assigned before the first form is created, so it is already in place by
            // the time any form below exists.
            application.Title = "ZalnoZa InstallAware.NET Enterprise";

            // One object-typed local is reused as the ref argument for every CreateForm call.
            // CreateForm takes the form reference as a plain object, while each unit's field has
            // its own concrete form type, so the value has to pass through this local both ways.
            object form;

            // Each block below follows the same three steps: copy the unit's static field into the
            // local, let CreateForm build a form from the class's meta instance and assign it to
            // the local, then store the local back into the field with an as cast. This block
            // creates the first form, ahead of every other form in the method.
            form = mui.Unit.ui;
            // Only the local is passed by ref, not mui.Unit.ui itself, so this call leaves the
            // unit's field unchanged; the next line is what writes the new form into it.
            application.CreateForm(mui.Tui.MetaTui.Instance, ref form);
            // The as cast returns null instead of throwing when the object is not a mui.Tui. In
            // that case the field ends up null, not holding the old value. Without this line the
            // field would keep whatever it held before the call.
            mui.Unit.ui = form as mui.Tui;

            // Form creation order differs from the initializer order above and follows this listed
            // sequence. A form whose creation code reads another unit's field finds it assigned
            // only if that form's block comes earlier here. For example, scrKillProgram is created
            // right after ui, so it can see mui.Unit.ui set, but mscrgotolabel.Unit.scrGoToLabel
            // is not yet assigned by this method.
            form = mscrkillprogram.Unit.scrKillProgram;
            application.CreateForm(mscrkillprogram.TscrKillProgram.MetaTscrKillProgram.Instance, ref form);
            mscrkillprogram.Unit.scrKillProgram = form as mscrkillprogram.TscrKillProgram;

            form = mscrismsi.Unit.scrIsMSI;
            application.CreateForm(mscrismsi.TscrIsMSI.MetaTscrIsMSI.Instance, ref form);
            mscrismsi.Unit.scrIsMSI = form as mscrismsi.TscrIsMSI;

            form = mscrdeleteregistry.Unit.scrDeleteRegistry;
            application.CreateForm(mscrdeleteregistry.TscrDeleteRegistry.MetaTscrDeleteRegistry.Instance, ref form);
            mscrdeleteregistry.Unit.scrDeleteRegistry = form as mscrdeleteregistry.TscrDeleteRegistry;

            form = mscrdsn.Unit.scrDSN;
            application.CreateForm(mscrdsn.TscrDSN.MetaTscrDSN.Instance, ref form);
            mscrdsn.Unit.scrDSN = form as mscrdsn.TscrDSN;

            form = mscrinstallodbcdriver.Unit.scrInstallODBCDriver;
            application.CreateForm(mscrinstallodbcdriver.TscrInstallODBCDriver.MetaTscrInstallODBCDriver.Instance, ref form);
            mscrinstallodbcdriver.Unit.scrInstallODBCDriver = form as mscrinstallodbcdriver.TscrInstallODBCDriver;

            form = mscrcontrolservice.Unit.scrControlService;
            application.CreateForm(mscrcontrolservice.TscrControlService.MetaTscrControlService.Instance, ref form);
            mscrcontrolservice.Unit.scrControlService = form as mscrcontrolservice.TscrControlService;

            form = mscrinstallservice.Unit.scrService;
            application.CreateForm(mscrinstallservice.TscrService.MetaTscrService.Instance, ref form);
            mscrinstallservice.Unit.scrService = form as mscrinstallservice.TscrService;

            form = mscrgetinifile.Unit.scrGetINI;
            application.CreateForm(mscrgetinifile.TscrGetINI.MetaTscrGetINI.Instance, ref form);
            mscrgetinifile.Unit.scrGetINI = form as mscrgetinifile.TscrGetINI;

            form = mscrreadtext.Unit.scrReadText;
            application.CreateForm(mscrreadtext.TscrReadText.MetaTscrReadText.Instance, ref form);
            mscrreadtext.Unit.scrReadText = form as mscrreadtext.TscrReadText;

            form = mscrwritetext.Unit.scrWriteText;
            application.CreateForm(mscrwritetext.TscrWriteText.MetaTscrWriteText.Instance, ref form);
            mscrwritetext.Unit.scrWriteText = form as mscrwritetext.TscrWriteText;

            form = mbatchbuild.Unit.BatchBuild;
            application.CreateForm(mbatchbuild.TBatchBuild.MetaTBatchBuild.Instance, ref form);
            mbatchbuild.Unit.BatchBuild = form as mbatchbuild.TBatchBuild;

            form = mideoptions.Unit.IDEOptions;
            application.CreateForm(mideoptions.TIDEOptions.MetaTIDEOptions.Instance, ref form);
            mideoptions.Unit.IDEOptions = form as mideoptions.TIDEOptions;

            form = mscrmathematics.Unit.scrMathematics;
            application.CreateForm(mscrmathematics.TscrMathematics.MetaTscrMathematics.Instance, ref form);
            mscrmathematics.Unit.scrMathematics = form as mscrmathematics.TscrMathematics;

            form = mwizardedit.Unit.WizardEdit;
            application.CreateForm(mwizardedit.TWizardEdit.MetaTWizardEdit.Instance, ref form);
            mwizardedit.Unit.WizardEdit = form as mwizardedit.TWizardEdit;

            form = mwizardbrowse.Unit.WizardBrowse;
            application.CreateForm(mwizardbrowse.TWizardBrowse.MetaTWizardBrowse.Instance, ref form);
            mwizardbrowse.Unit.WizardBrowse = form as mwizardbrowse.TWizardBrowse;

            // The wizard form is created after WizardEdit and WizardBrowse, so both of those unit
            // fields are already assigned by this method when its creation runs.
            form = mwizard.Unit.Wizard;
            application.CreateForm(mwizard.TWizard.MetaTWizard.Instance, ref form);
            mwizard.Unit.Wizard = form as mwizard.TWizard;

            form = mnewproject.Unit.NewProject;
            application.CreateForm(mnewproject.TNewProject.MetaTNewProject.Instance, ref form);
            mnewproject.Unit.NewProject = form as mnewproject.TNewProject;

            // The about form comes after the wizard and project-creation forms and before the
            // script-related forms that follow; only the sequence written here decides that.
            form = maboutent.Unit.about;
            application.CreateForm(maboutent.Tabout.MetaTabout.Instance, ref form);
            maboutent.Unit.about = form as maboutent.Tabout;

            form = mscrcomment.Unit.scrComment;
            application.CreateForm(mscrcomment.TscrComment.MetaTscrComment.Instance, ref form);
            mscrcomment.Unit.scrComment = form as mscrcomment.TscrComment;

            form = mscrsetvariable.Unit.scrSetVariable;
            application.CreateForm(mscrsetvariable.TscrSetVariable.MetaTscrSetVariable.Instance, ref form);
            mscrsetvariable.Unit.scrSetVariable = form as mscrsetvariable.TscrSetVariable;

            form = mscrif.Unit.scrIf;
            application.CreateForm(mscrif.TscrIf.MetaTscrIf.Instance, ref form);
            mscrif.Unit.scrIf = form as mscrif.TscrIf;

            form = mscrmessagebox.Unit.scrMessageBox;
            application.CreateForm(mscrmessagebox.TscrMessageBox.MetaTscrMessageBox.Instance, ref form);
            mscrmessagebox.Unit.scrMessageBox = form as mscrmessagebox.TscrMessageBox;

            form = mwatches.Unit.Watches;
            application.CreateForm(mwatches.TWatches.MetaTWatches.Instance, ref form);
            mwatches.Unit.Watches = form as mwatches.TWatches;

            form = maddwatch.Unit.AddWatch;
            application.CreateForm(maddwatch.TAddWatch.MetaTAddWatch.Instance, ref form);
            maddwatch.Unit.AddWatch = form as maddwatch.TAddWatch;

            form = moptions.Unit.Options;
            application.CreateForm(moptions.TOptions.MetaTOptions.Instance, ref form);
            moptions.Unit.Options = form as moptions.TOptions;

            form = mproject.Unit.Project;
            application.CreateForm(mproject.TProject.MetaTProject.Instance, ref form);
            mproject.Unit.Project = form as mproject.TProject;

            form = madddialog.Unit.AddDialog;
            application.CreateForm(madddialog.TAddDialog.MetaTAddDialog.Instance, ref form);
            madddialog.Unit.AddDialog = form as madddialog.TAddDialog;

            form = mscrdisplaydialog.Unit.scrDisplayDialog;
            application.CreateForm(mscrdisplaydialog.TscrDisplayDialog.MetaTscrDisplayDialog.Instance, ref form);
            mscrdisplaydialog.Unit.scrDisplayDialog = form as mscrdisplaydialog.TscrDisplayDialog;

            form = msavelayout.Unit.SaveLayout;
            application.CreateForm(msavelayout.TSaveLayout.MetaTSaveLayout.Instance, ref form);
            msavelayout.Unit.SaveLayout = form as msavelayout.TSaveLayout;

            form = mdeletelayout.Unit.DeleteLayout;
            application.CreateForm(mdeletelayout.TDeleteLayout.MetaTDeleteLayout.Instance, ref form);
            mdeletelayout.Unit.DeleteLayout = form as mdeletelayout.TDeleteLayout;

            form = mscrdefinecomponent.Unit.scrDefineComponent;
            application.CreateForm(mscrdefinecomponent.TscrDefineComponent.MetaTscrDefineComponent.Instance, ref form);
            mscrdefinecomponent.Unit.scrDefineComponent = form as mscrdefinecomponent.TscrDefineComponent;

            form = mscrsetcomponent.Unit.scrSetComponent;
            application.CreateForm(mscrsetcomponent.TscrSetComponent.MetaTscrSetComponent.Instance, ref form);
            mscrsetcomponent.Unit.scrSetComponent = form as mscrsetcomponent.TscrSetComponent;

            form = mscrgetcomponent.Unit.scrGetComponent;
            application.CreateForm(mscrgetcomponent.TscrGetComponent.MetaTscrGetComponent.Instance, ref form);
            mscrgetcomponent.Unit.scrGetComponent = form as mscrgetcomponent.TscrGetComponent;

            // The build form is created after the component forms and before the remaining script
            // forms, so at this point the fields of every block above are already set.
            form = mbuild.Unit.Build;
            application.CreateForm(mbuild.TBuild.MetaTBuild.Instance, ref form);
            mbuild.Unit.Build = form as mbuild.TBuild;

            form = mscrcreatefolder.Unit.scrCreateFolder;
            application.CreateForm(mscrcreatefolder.TscrCreateFolder.MetaTscrCreateFolder.Instance, ref form);
            mscrcreatefolder.Unit.scrCreateFolder = form as mscrcreatefolder.TscrCreateFolder;

            form = mapplychanges.Unit.scrApplyChanges;
            application.CreateForm(mapplychanges.TscrApplyChanges.MetaTscrApplyChanges.Instance, ref form);
            mapplychanges.Unit.scrApplyChanges = form as mapplychanges.TscrApplyChanges;

            form = mscrconvertpath.Unit.scrConvertPath;
            application.CreateForm(mscrconvertpath.TscrConvertPath.MetaTscrConvertPath.Instance, ref form);
            mscrconvertpath.Unit.scrConvertPath = form as mscrconvertpath.TscrConvertPath;

            form = mscrgetfolderlocation.Unit.ScrGetFolderLocation;
            application.CreateForm(mscrgetfolderlocation.TScrGetFolderLocation.MetaTScrGetFolderLocation.Instance, ref form);
            mscrgetfolderlocation.Unit.ScrGetFolderLocation = form as mscrgetfolderlocation.TScrGetFolderLocation;

            form = mscrgetsystemsettings.Unit.scrGetSystemSettings;
            application.CreateForm(mscrgetsystemsettings.TscrGetSystemSettings.MetaTscrGetSystemSettings.Instance, ref form);
            mscrgetsystemsettings.Unit.scrGetSystemSettings = form as mscrgetsystemsettings.TscrGetSystemSettings;

            form = mscrcheckfileversion.Unit.scrCheckFileVersion;
            application.CreateForm(mscrcheckfileversion.TscrCheckFileVersion.MetaTscrCheckFileVersion.Instance, ref form);
            mscrcheckfileversion.Unit.scrCheckFileVersion = form as mscrcheckfileversion.TscrCheckFileVersion;

            form = mscreditinifile.Unit.scrEditIniFile;
            application.CreateForm(mscreditinifile.TscrEditIniFile.MetaTscrEditIniFile.Instance, ref form);
            mscreditinifile.Unit.scrEditIniFile = form as mscreditinifile.TscrEditIniFile;

            form = mscrinstallfiles.Unit.scrInstallFiles;
            application.CreateForm(mscrinstallfiles.TscrInstallFiles.MetaTscrInstallFiles.Instance, ref form);
            mscrinstallfiles.Unit.scrInstallFiles = form as mscrinstallfiles.TscrInstallFiles;

            form = mscrfilefolderexist.Unit.scrFileFolderExist;
            application.CreateForm(mscrfilefolderexist.TscrFileFolderExist.MetaTscrFileFolderExist.Instance, ref form);
            mscrfilefolderexist.Unit.scrFileFolderExist = form as mscrfilefolderexist.TscrFileFolderExist;

            form = mscrrunprogram.Unit.scrRunProgram;
            application.CreateForm(mscrrunprogram.TscrRunProgram.MetaTscrRunProgram.Instance, ref form);
            mscrrunprogram.Unit.scrRunProgram = form as mscrrunprogram.TscrRunProgram;

            form = mscrcreateshortcut.Unit.scrCreateShortcut;
            application.CreateForm(mscrcreateshortcut.TscrCreateShortcut.MetaTscrCreateShortcut.Instance, ref form);
            mscrcreateshortcut.Unit.scrCreateShortcut = form as mscrcreateshortcut.TscrCreateShortcut;

            // PlugIns is created between the shortcut and registry blocks; any creation code in it
            // that reads later units' fields, such as scrReadRegistry, runs before those fields
            // are assigned here.
            form = mplugins.Unit.PlugIns;
            application.CreateForm(mplugins.TPlugIns.MetaTPlugIns.Instance, ref form);
            mplugins.Unit.PlugIns = form as mplugins.TPlugIns;

            form = mscrreadregistry.Unit.scrReadRegistry;
            application.CreateForm(mscrreadregistry.TscrReadRegistry.MetaTscrReadRegistry.Instance, ref form);
            mscrreadregistry.Unit.scrReadRegistry = form as mscrreadregistry.TscrReadRegistry;

            form = mscrwriteregistry.Unit.scrWriteRegistry;
            application.CreateForm(mscrwriteregistry.TscrWriteRegistry.MetaTscrWriteRegistry.Instance, ref form);
            mscrwriteregistry.Unit.scrWriteRegistry = form as mscrwriteregistry.TscrWriteRegistry;

            form = mscrdeletefiles.Unit.scrDeleteFiles;
            application.CreateForm(mscrdeletefiles.TscrDeleteFiles.MetaTscrDeleteFiles.Instance, ref form);
            mscrdeletefiles.Unit.scrDeleteFiles = form as mscrdeletefiles.TscrDeleteFiles;

            form = mscrlocalfiles.Unit.scrLocalFiles;
            application.CreateForm(mscrlocalfiles.TscrLocalFiles.MetaTscrLocalFiles.Instance, ref form);
            mscrlocalfiles.Unit.scrLocalFiles = form as mscrlocalfiles.TscrLocalFiles;

            form = mscrwebmediablock.Unit.scrWebMediaBlock;
            application.CreateForm(mscrwebmediablock.TscrWebMediaBlock.MetaTscrWebMediaBlock.Instance, ref form);
            mscrwebmediablock.Unit.scrWebMediaBlock = form as mscrwebmediablock.TscrWebMediaBlock;

            form = mscrlabel.Unit.scrLabel;
            application.CreateForm(mscrlabel.TscrLabel.MetaTscrLabel.Instance, ref form);
            mscrlabel.Unit.scrLabel = form as mscrlabel.TscrLabel;

            // This is the last form created. After this block, every form field this method
            // assigns holds the value its CreateForm call produced.
            form = mscrgotolabel.Unit.scrGoToLabel;
            application.CreateForm(mscrgotolabel.TscrGoToLabel.MetaTscrGoToLabel.Instance, ref form);
            mscrgotolabel.Unit.scrGoToLabel = form as mscrgotolabel.TscrGoToLabel;

            // The splash stays visible through the whole creation sequence and is removed only
            // after every form above exists. It is hidden first, then freed. The method does not
            // reset msplash.Unit.Splash, so the field still refers to the freed object, and code
            // running after this point must not use it.
            msplash.Unit.Splash.Hide();
            msplash.Unit.Splash.Free();

            // Run is the final step and enters the application's message loop. Control stays
            // inside it until the application ends, so any statement placed after it would not
            // execute while the program is running.
            application.Run();
        }
    }
}
