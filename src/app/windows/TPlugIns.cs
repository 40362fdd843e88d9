using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace mplugins
{
	/// <summary>
	/// Plug-in manager. Each installed plug-in is a subkey of PlugInsKey (HKEY_LOCAL_MACHINE) named
	/// after the plug-in, holding the string values Path (its design-time DLL), Action (the command
	/// name shown in the Actions list), Script (its script text) and Exec (its run-time file, copied
	/// into the project folder by the build). The window lists them and shows a plug-in's own About.
	/// </summary>
	[TUnitName("mplugins")]
	public class TPlugIns : TForm
	{
		public const string PlugInsKey = "Software\\ZalnoZa\\SyteTor\\Plug-Ins";

		public TLabel Label1;

		public TListBox List;

		public TLabel Path;

		public TButton About;

		public TBitBtn BitBtn1;

		/// <summary>
		/// Names of the installed plug-ins; the caller frees the list.
		/// </summary>
		public TStringList ReadPlugListFromRegistry()
		{
			TStringList Result = new TStringList();
			TRegistry R = new TRegistry();
			R.RootKey = Elrevia.Vcl.Units.Windows.HKEY_LOCAL_MACHINE;
			if (R.OpenKeyReadOnly(PlugInsKey))
				R.GetKeyNames(Result);
			R.Free();
			return Result;
		}

		/// <summary>
		/// One value of a plug-in's key; "" when the plug-in or the value is not there.
		/// </summary>
		public string ReadPlugInValue(string Name, string Value)
		{
			string Result = "";
			TRegistry R = new TRegistry();
			R.RootKey = Elrevia.Vcl.Units.Windows.HKEY_LOCAL_MACHINE;
			if (R.OpenKeyReadOnly(PlugInsKey + "\\" + Name))
				Result = R.ReadString(Value);
			R.Free();
			return Result;
		}

		public string GetPlugInPathFromName(string Name)
		{
			return ReadPlugInValue(Name, "Path");
		}

		public string GetPlugInActionFromName(string Name)
		{
			return ReadPlugInValue(Name, "Action");
		}

		public string GetPlugInScriptFromName(string Name)
		{
			return ReadPlugInValue(Name, "Script");
		}

		public string GetPlugInExecFromName(string Name)
		{
			return ReadPlugInValue(Name, "Exec");
		}

		public void FormShow(object Sender)
		{
			TStringList Names = ReadPlugListFromRegistry();
			List.Items.Assign(Names);
			Names.Free();
			if (List.Items.Count > 0)
				List.ItemIndex = 0;
			ListClick(this);
		}

		public void ListClick(object Sender)
		{
			if (List.ItemIndex == -1)
				Path.Caption = "";
			else
				Path.Caption = GetPlugInPathFromName(List.Items.get_Strings(List.ItemIndex));
			About.Enabled = List.ItemIndex != -1;
		}

		/// <summary>
		/// Shows the selected plug-in's own About box (mext.dll asks the plug-in DLL for it).
		/// </summary>
		public void AboutClick(object Sender)
		{
			if (List.ItemIndex != -1)
				mextend.Units.mextend.Plug_AboutPlug(GetPlugInPathFromName(List.Items.get_Strings(List.ItemIndex)), (int)Handle);
		}

		public TPlugIns(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Class record of TPlugIns, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TPlugIns> { public static new MetaClass Instance = new MetaClass(); }
	}
}
