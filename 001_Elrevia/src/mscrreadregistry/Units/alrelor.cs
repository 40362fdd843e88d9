/*
 * Declares one holder class per namespace. Each holder keeps a static field for a single shared
 * form or dialog instance, plus a static constructor that forces a fixed list of other units'
 * class constructors to run before calling its own empty InitializeUnit hook. The lists share a
 * core of units and differ in extras such as mui, ExtCtrls, ComCtrls, Types or project units like
 * mautomate and mbuild. The only other logic is GetComponentNodePath in mnewproject, which walks a
 * TTreeNode chain upward and joins the node texts with backslashes, leaving out the node that has
 * no parent.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mui.Units;

namespace mscrreadregistry.Units
{
	/// <summary>
	/// Holder for the shared TscrReadRegistry instance and for the start-up order of the units it
	/// depends on.
	/// </summary>
	public class mscrreadregistry
	{
		/// <summary>
		/// Static, so every reader sees the same reference; as a static reference field it starts
		/// null until some code stores an instance in it.
		/// </summary>
		public static TscrReadRegistry scrReadRegistry;
		
		/// <summary>
		/// The runtime runs this once, before the first access to a static member of this class;
		/// its body only sequences dependency initialization and then calls InitializeUnit.
		/// </summary>
		static mscrreadregistry()
		{
			// RunClassConstructor runs a type's static constructor only if it has not run yet.
			// Repeating this list in every holder therefore costs little after the first run, and
			// when none of these types has started, the order of the calls decides which unit
			// initializes first.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			// Unlike mscrwriteregistry, this holder also forces mui, after the core list and
			// before its own InitializeUnit.
			RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
			// Called last so that code placed in InitializeUnit can rely on every unit listed
			// above already being initialized.
			InitializeUnit();
		}
		
		/// <summary>
		/// Empty hook; being public it can also be called directly, so code added here should
		/// tolerate running more than once.
		/// </summary>
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrwriteregistry.Units
{
	public class mscrwriteregistry
	{
		/// <summary>
		/// Shared TscrWriteRegistry reference, null until assigned.
		/// </summary>
		public static TscrWriteRegistry scrWriteRegistry;
		
		/// <summary>
		/// Same dependency list as mscrreadregistry without mui.
		/// </summary>
		static mscrwriteregistry()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrdeletefiles.Units
{
	public class mscrdeletefiles
	{
		/// <summary>
		/// Shared TscrDeleteFiles reference; like the other holder fields it starts null.
		/// </summary>
		public static TscrDeleteFiles scrDeleteFiles;
		
		static mscrdeletefiles()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			// Runs after the core units above, the same order used by most holders here.
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrlocalfiles.Units
{
	public class mscrlocalfiles
	{
		/// <summary>
		/// Shared TscrLocalFiles reference, null until assigned.
		/// </summary>
		public static TscrLocalFiles scrLocalFiles;
		
		static mscrlocalfiles()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrwebmediablock.Units
{
	public class mscrwebmediablock
	{
		/// <summary>
		/// Shared TscrWebMediaBlock reference, null until assigned.
		/// </summary>
		public static TscrWebMediaBlock scrWebMediaBlock;
		
		static mscrwebmediablock()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			// ExtCtrls is forced here in addition to the core list, between Dialogs and StdCtrls.
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrlabel.Units
{
	public class mscrlabel
	{
		/// <summary>
		/// Shared TscrLabel reference, null until assigned.
		/// </summary>
		public static TscrLabel scrLabel;
		
		static mscrlabel()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrgotolabel.Units
{
	public class mscrgotolabel
	{
		/// <summary>
		/// Shared TscrGoToLabel reference, null until assigned.
		/// </summary>
		public static TscrGoToLabel scrGoToLabel;
		
		static mscrgotolabel()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			// As in mscrreadregistry, mui is forced last, after the core units.
			RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mnewproject.Units
{
	public class mnewproject
	{
		/// <summary>
		/// Shared TNewProject reference, null until assigned.
		/// </summary>
		public static TNewProject NewProject;
		/// <summary>
		/// Static int, so it starts at 0 and holds the last value stored for every reader.
		/// </summary>
		public static int ProjectSelection;
		
		/// <summary>
		/// This holder forces the longest list, which includes project units such as uTrans,
		/// mplugins, mUtils, uMIASysInfo, mwizard, mautomate, madddialog and mui. The first access
		/// to any static member here can therefore trigger all of their initializations first.
		/// </summary>
		static mnewproject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mplugins.Units.mplugins).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FileCtrl).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(uMIASysInfo.Units.uMIASysInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mwizard.Units.mwizard).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(madddialog.Units.madddialog).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
			InitializeUnit();
		}
		
		/// <summary>
		/// Builds a backslash-separated path from the given node up to, but not including, the
		/// topmost ancestor. Each pass prepends the current node's text and then moves to its
		/// parent. Example: for a tree Root &gt; Scripts &gt; Files &gt; Delete and the Delete
		/// node, the passes give "Delete", then "Files\Delete", then "Scripts\Files\Delete". The
		/// loop stops at Root, so that last string is returned. A node with no parent yields an
		/// empty path, and a null Node fails on the first Parent access.
		/// </summary>
		internal static string GetComponentNodePath(TTreeNode Node)
		{
			string text;
			text = new string('\0', 0);
			// Testing Node.Parent rather than Node ends the walk one level early, so the topmost
			// node's text never enters the path.
			while (((object)Node.Parent != null))
			{
				// WStrCmp compares against the empty string; a nonzero result means the path already
				// holds at least one segment, so the new, higher segment is prepended with a
				// separator. Without this test the first segment would get a trailing backslash.
				if (Elrevia.Delphi.Units.System.WStrCmp(text, new string('\0', 0)) != 0)
				{
					// Prepending keeps ancestors to the left: the node reached later in the walk
					// is higher in the tree.
					text = Node.Text + "\\" + text;
				}
				else
				{
					// First pass only: the starting node's own text becomes the whole path so far,
					// with no separator.
					text = Node.Text;
				}
				// Reassigns the local parameter only; the caller's reference still points at the
				// node it passed in.
				Node = Node.Parent;
			}
			return (text);
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrmathematics.Units
{
	public class mscrmathematics
	{
		/// <summary>
		/// Shared TscrMathematics reference, null until assigned.
		/// </summary>
		public static TscrMathematics scrMathematics;
		
		static mscrmathematics()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mideoptions.Units
{
	public class mideoptions
	{
		/// <summary>
		/// Shared TIDEOptions reference, null until assigned.
		/// </summary>
		public static TIDEOptions IDEOptions;
		/// <summary>
		/// Shared TFont reference, null until assigned.
		/// </summary>
		public static TFont ActiveFont;
		/// <summary>
		/// The pxfont fields are nine separate static TFont references, all null until assigned and
		/// shared by every reader.
		/// </summary>
		public static TFont pxfontComment;
		public static TFont pxfontStatement;
		public static TFont pxfontLabel;
		public static TFont pxfontFlowControl;
		public static TFont pxfontDirective;
		public static TFont pxfontPlugIn;
		public static TFont pxfontWindowsInstaller;
		public static TFont pxfontModifySystem;
		public static TFont pxfontLine;
		
		static mideoptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
			// Types is forced last here, after mui and the control units.
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mbatchbuild.Units
{
	public class mbatchbuild
	{
		/// <summary>
		/// Shared TBatchBuild reference, null until assigned.
		/// </summary>
		public static TBatchBuild BatchBuild;
		
		static mbatchbuild()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
			// Forces mautomate, mbuild, mbuildthread and mscriptexec after the UI units, so all
			// four have initialized before InitializeUnit runs.
			RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Units.mbuildthread).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrreadtext.Units
{
	public class mscrreadtext
	{
		/// <summary>
		/// Shared TscrReadText reference, null until assigned.
		/// </summary>
		public static TscrReadText scrReadText;
		
		static mscrreadtext()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			// mui is forced here, as in mscrreadregistry, but not in mscrwritetext.
			RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
			InitializeUnit();
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
namespace mscrwritetext.Units
{
	public class mscrwritetext
	{
		/// <summary>
		/// Shared TscrWriteText reference, null until assigned.
		/// </summary>
		public static TscrWriteText scrWriteText;
		
		static mscrwritetext()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			// Runs after the core units, the same order the other holders follow.
			InitializeUnit();
		}
		
		/// <summary>
		/// Empty hook with the same rule as the other holders: public, so code added here may run
		/// more than once.
		/// </summary>
		public static void InitializeUnit()
		{
		}
	}
}
