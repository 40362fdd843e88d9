/*
 * Runs a batch build from a dialog with three layout check boxes. The OK handler first compiles
 * the script from the shared mui lists. If that succeeds, it runs DoBuild once per checked layout.
 * DoBuild copies the current project and script state from mui into the th* globals of mautomate,
 * sets the layout number and merges every global list into one temporary list. It then shows the
 * Build form modally and frees the temporary list once that form returns.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mbatchbuild
{
	[Elrevia.Delphi.TUnitName("mbatchbuild")]
	public class TBatchBuild : TForm     {
		public TImage Image2;
		public TCheckBox CD;
		public TImage Image1;
		public TCheckBox SFX;
		public TImage Image4;
		public TCheckBox Web;
		public TBitBtn BitBtn1;
		public TBitBtn BitBtn2;
		public TLabel Label1;
		/// <summary>
		/// A CompileScript result other than -1 sends control to ui.Compile1Click and closes the
		/// dialog with mrCancel, so no layout is built.
		/// </summary>
		public void BitBtn1Click(Object Sender)
		{
			string
				LiteralExpression = null;
			int
				ExitValue = 0;
			ExitValue = mscriptexec.Units.mscriptexec.CompileScript(mui.Units.mui.ScriptTypes, mui.Units.mui.ScriptReferences, mui.Units.mui.ScriptComments, mui.Units.mui.GlobalLists, ref LiteralExpression);
			if (ExitValue != -1)
			{
				mui.Units.mui.ui.Compile1Click(this);
				ModalResult = TModalResult.mrCancel;
				return;
			}
			else
			{
				// Layouts run in a fixed order: CD as 0, SFX as 1, then Web as 2. The first build
				// that does not return 1 cancels the dialog and skips the remaining layouts.
				if (CD.Checked)
				{
					if (DoBuild(0) != 1)
					{
						ModalResult = TModalResult.mrCancel;
						return;
					}
				}
				if (SFX.Checked)
				{
					if (DoBuild(1) != 1)
					{
						ModalResult = TModalResult.mrCancel;
						return;
					}
				}
				if (Web.Checked)
				{
					if (DoBuild(2) != 1)
					{
						ModalResult = TModalResult.mrCancel;
						return;
					}
				}
			}
			// Reached when every checked layout returned 1, or when no box was checked at all.
			ModalResult = TModalResult.mrOk;
		}
		/// <summary>
		/// Returns the modal result of the Build form for one layout. The caller treats 1 as
		/// success.
		/// </summary>
		public int DoBuild(int BuildType)
		{
			int
				I = 0,
				J = 0;
			mautomate.Units.mautomate.thCurrentProjectName = mui.Units.mui.CurrentProjectName;
			mautomate.Units.mautomate.thProjectStruct = mui.Units.mui.ProjectStruct;
			// BuildType is written onto the project structure just assigned, so the Build form
			// reads the layout chosen here.
			mautomate.Units.mautomate.thProjectStruct.BuildLayout = BuildType;
			mautomate.Units.mautomate.thScriptTypes = mui.Units.mui.ScriptTypes;
			mautomate.Units.mautomate.thScriptReferences = mui.Units.mui.ScriptReferences;
			mautomate.Units.mautomate.thScriptComments = mui.Units.mui.ScriptComments;
			mautomate.Units.mautomate.thScriptFetches = mui.Units.mui.ScriptFetches;
			mautomate.Units.mautomate.thProhibitedScriptFetches = mui.Units.mui.ProhibitedScriptFetches;
			mautomate.Units.mautomate.thDialogFiles = mui.Units.mui.DialogFiles;
			mautomate.Units.mautomate.thSupportFiles = mui.Units.mui.SupportFiles;
			mautomate.Units.mautomate.thMergeFiles = mui.Units.mui.MergeFiles;
			mautomate.Units.mautomate.thGlobalLists = mui.Units.mui.GlobalLists;
			// Flattens all global lists, in order, into one new list. For example, lists holding 2
			// and 3 strings give thGlobal 5 strings, first list first.
			mautomate.Units.mautomate.thGlobal = new TStringList();
			for (I = 1; (I <= (mui.Units.mui.GlobalLists.Count - 0)); I++)
			{
				for (J = 1; (J <= ((mui.Units.mui.GlobalLists[I - 1] as TStringList).Count - 0)); J++)
				{
					mautomate.Units.mautomate.thGlobal.Add((mui.Units.mui.GlobalLists[I - 1] as TStringList).get_Strings(J - 1));
				}
			}
			int
				ExitValue = 0;
			// ShowModal blocks until the Build form closes, so thGlobal stays alive for the whole
			// build and is freed only after it returns.
			ExitValue = mbuild.Units.mbuild.Build.ShowModal();
			mautomate.Units.mautomate.thGlobal.Free();
			return ExitValue;
		}
		/// <summary>
		/// Class-level factory for the form: it records the form's type handle and parent, and its
		/// two overrides construct a TBatchBuild with the given owner.
		/// </summary>
		public class MetaClass : TForm.po
		{
			public static TBatchBuild.MetaClass Instance;
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TBatchBuild).TypeHandle;
				FClassParent = TForm.po.bqa;
			}
			static MetaClass()
			{
				Instance = new TBatchBuild.MetaClass();
			}
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object o = new TBatchBuild(AOwner);
				return o;
			}
			public override object __n031d950c2947446590b0e203(Component AOwner , int Dummy , Elrevia.Vcl.apq  EmptyParam)
			{
				object o = new TBatchBuild(AOwner, Dummy, EmptyParam);
				return o;
			}
		}    
        public TBatchBuild(Component AOwner)
            : base(AOwner){}

        public TBatchBuild(Component AOwner , [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, global::Elrevia.Vcl.apq  EmptyParam = default(global::Elrevia.Vcl.apq )) 
            : base(AOwner, Dummy, EmptyParam){}
	}
}
