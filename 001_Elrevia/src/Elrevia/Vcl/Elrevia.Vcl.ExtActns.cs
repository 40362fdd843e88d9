/*
 * Runs a file through ShellAPI.Unit.ShellExecute as an action. TCustomFileRun stores the operation
 * (default "open"), file, parameters, directory and show command. ExecuteTarget takes the parent
 * window from ParentControl when its handle exists, else from FParentHWnd when that is still a
 * window. With Browse set, the owned or assigned TOpenDialog is shown first and its chosen
 * FileName is run instead of the stored one. The result is kept in HInst, values of 32 or less
 * raise an exception, and UpdateTarget enables the action only when browsing or when a file name
 * is set.
 */
using System;
using System.Linq;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtActns;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Inherits from TCustomAction
  /// </summary>
  [TUnitName("Elrevia.Vcl.ExtActns")]
  public class TCustomFileRun: TCustomAction
  {
    #region Internal
    internal bool FBrowse;

    internal string FDirectory;

    internal string FFile;

    internal int FHInst;

    internal int FParentHWnd;

    internal string FParameters;

    internal string FOperation;

    internal TShowCmd FShowCmd;

    internal TOpenDialog FBrowseDlg;

    internal TWinControl FParentControl;


    /// <summary>
    /// Does nothing when the same dialog is passed again. A null value makes SetupBrowseDialog
    /// create a new dialog owned by the action. Otherwise a current dialog owned by this action is
    /// freed first, and the given one is adopted without taking ownership.
    /// </summary>
    internal  void SetBrowseDlg([In] TOpenDialog Value)
    {
      if (!object.Equals(Value, FBrowseDlg))
        if (Value == null)
          SetupBrowseDialog();
        else
        {
          if (object.Equals(TComponentHelper.get_Owner(FBrowseDlg), this))
          {
            Object tempObject = FBrowseDlg;
            SysUtils.Unit.FreeAndNil(ref tempObject);
            FBrowseDlg = tempObject as TOpenDialog;
          }

          FBrowseDlg = Value;
        }

    }


    /// <summary>
    /// FreeNotification makes Notification clear the reference when the control goes away.
    /// </summary>
    internal  void SetParentControl([In] TWinControl Value)
    {
      if (!object.Equals(FParentControl, Value))
      {
        FParentControl = Value;
        if (FParentControl != null)
          FParentControl.FreeNotification(this);
      }

    }


    /// <summary>
    /// On removal of the parent control, the reference is cleared, so ExecuteTarget falls back to
    /// FParentHWnd or no parent window.
    /// </summary>
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
        if (object.Equals(AComponent, FParentControl))
          FParentControl = null;

    }
    #endregion


    /// <summary>
    /// Inherits from TCustomAction.pf
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)] 
    public class FileRunClassFactory: TCustomAction.pf
    {
      /// <summary>
      /// Shared factory instance. The factory's static constructor forces TCustomFileRun's static
      /// constructor first, and __n44d8890f883820620ec58307 builds a TCustomFileRun for the given
      /// owner.
      /// </summary>
      public static TCustomFileRun.FileRunClassFactory Instance = new TCustomFileRun.FileRunClassFactory();

      static FileRunClassFactory()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TCustomFileRun).TypeHandle);
      }


      public FileRunClassFactory()
      {
        FInstanceTypeHandle = typeof(TCustomFileRun).TypeHandle;
        FClassParent = TCustomAction.pf.bps;
      }


      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        Object result = new TCustomFileRun(AOwner);
        return result;
      }
    }


    /// <summary>
    /// Creating the browse dialog here means BrowseDlg is non-null right after construction.
    /// </summary>
    public TCustomFileRun(Component AOwner): base(AOwner)
    {
      FBrowse = false;
      FHInst = 0;
      FParentHWnd = 0;
      FOperation = "open";
      FFile = "";
      FParameters = "";
      FDirectory = "";
      FShowCmd = TShowCmd.scShowNormal;
      SetupBrowseDialog();
    }


    static TCustomFileRun()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
    }


    /// <summary>
    /// Reads ParentControl.Handle only when a handle is already allocated; otherwise it uses
    /// FParentHWnd if IsWindow accepts it, and 0 if not.
    /// </summary>
    public override void ExecuteTarget(Object Target)
    {
      int Wnd;
      if (FParentControl != null)
      {
        if (FParentControl.HandleAllocated())
          Wnd = (int) FParentControl.Handle;
        else
          Wnd = 0;
      }
      else
        if (Windows.Unit.IsWindow((uint) FParentHWnd) != 0)
        Wnd = FParentHWnd;
      else
        Wnd = 0;
      // A cancelled browse returns without running anything and leaves HInst as it was.
      if (FBrowse)
      {
        if(!FBrowseDlg.Execute()) return;
        FHInst = ShellAPI.Unit.ShellExecute((uint)Wnd, FOperation, FBrowseDlg.FileName, FParameters, ((string)(FDirectory)), ShowCmdMap.ShowCmds[(int)((FShowCmd))]);
      }
      else
        FHInst = ShellAPI.Unit.ShellExecute((uint) Wnd, FOperation, FFile, FParameters, ((string)(FDirectory)), ShowCmdMap.ShowCmds[(int) (FShowCmd)]);
      // ShellExecute values of 32 or less count as failure: a return of 2 throws with the text of
      // SysErrorMessage(2), while 33 and above count as success.
      if (FHInst <= 32)
        throw new Exception(SysUtils.Unit.SysErrorMessage(FHInst));
    }


    /// <summary>
    /// Accepts any target, null included.
    /// </summary>
    public override bool HandlesTarget(Object Target)
    {
        bool result = true;

      return result;
    }


    /// <summary>
    /// Creates a TOpenDialog owned by the action, marks it as a subcomponent, and sets its title
    /// from a resource string. The later Name assignment decides the final name, FileRunBrowseDlg.
    /// </summary>
    public void SetupBrowseDialog()
    {
      FBrowseDlg = new TOpenDialog(this);
      FBrowseDlg.Name = Elrevia.Delphi.Units.System.Copy((TOpenDialog.TOpenDialogMeta.OpenDialogClass.ClassName()), 2, (TOpenDialog.TOpenDialogMeta.OpenDialogClass.ClassName()?.Length ?? 0));
      TComponentHelper.SetSubComponent(FBrowseDlg, true);
      FBrowseDlg.Title = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SFileRunDialogTitle");
      FBrowseDlg.Name = "FileRunBrowseDlg";
    }


    /// <summary>
    /// For example, Browse false with an empty FileName disables the action, while Browse true
    /// enables it whatever the file name.
    /// </summary>
    public override void UpdateTarget(Object Target)
    {
        Enabled = (FBrowse || (FileName?.Length ?? 0) > 0) ? true : false;
    }


    /// <summary>
    /// Last ShellExecute result, 0 before any run.
    /// </summary>
    [Browsable(false)]
    public int HInst
    {
      [return: HINST()]
      get
      {
              int result = FHInst;

        return result;
      }

    }


    [Browsable(false)]
    public bool Browse
    {
      get
      {
              bool result = FBrowse;

        return result;
      }

      set
      {
        FBrowse = value;
      }

    }


    /// <summary>
    /// The setter goes through SetBrowseDlg, so assigning null restores a fresh owned dialog.
    /// </summary>
    [Browsable(false)]
    public TOpenDialog BrowseDlg
    {
      get
      {
              TOpenDialog result = FBrowseDlg;

        return result;
      }

      [param: In]
      set
      {
        SetBrowseDlg(value);
      }

    }


    [Browsable(false)]
    public string Directory
    {
      [return: TFileName()]
      get
      {
              string result = FDirectory;

        return result;
      }

      [param: TFileName()]
      set
      {
        FDirectory = value;
      }

    }


    [Browsable(false)]
    public string FileName
    {
      [return: TFileName()]
      get
      {
              string result = FFile;

        return result;
      }

      [param: TFileName()]
      set
      {
        FFile = value;
      }

    }


    [Browsable(false)]
    public string Operation
    {
      get
      {
              string result = FOperation;

        return result;
      }

      set
      {
        FOperation = value;
      }

    }


    [Browsable(false)]
    public TWinControl ParentControl
    {
      get
      {
              TWinControl result = FParentControl;

        return result;
      }

      [param: In]
      set
      {
        SetParentControl(value);
      }

    }


    [Browsable(false)]
    public string Parameters
    {
      get
      {
              string result = FParameters;

        return result;
      }

      set
      {
        FParameters = value;
      }

    }


    [Browsable(false)]
    public TShowCmd ShowCmd
    {
      get
      {
              TShowCmd result = FShowCmd;

        return result;
      }

      set
      {
        FShowCmd = value;
      }

    }
  }
}
