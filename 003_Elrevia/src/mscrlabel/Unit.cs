/*
 * Each namespace holds one class named Unit whose static constructor starts the units it depends
 * on and then runs its own initialization method. The constructor walks a fixed array of Unit
 * types and passes each type handle to RuntimeHelpers.RunClassConstructor, which runs that type's
 * static constructor at most once per process. Units that appear in many lists are therefore set
 * up only on the first request, and the array order is the order in which dependencies start.
 * After the loop, each class calls its own public static method, so that method runs only after
 * its listed dependencies.
 */
using System;
using System.Runtime.CompilerServices;
namespace mscrlabel {
	/// <summary>
	/// The static constructor runs on first access to any static member of this class, such as an
	/// outside call to mscrlabel, or when another unit passes this type to RunClassConstructor.
	/// </summary>
	public class Unit {
		static Unit() {
			// Twelve entries, from Elrevia.Delphi.System.Unit to Buttons; a later unit can rely on
			// earlier ones having started, unless one of them was already mid-initialization
			// elsewhere.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				// If the type is already initialized, this returns at once. If its constructor is
				// already running on this same thread, as with units that list each other, the
				// runtime also returns without waiting, and that type is seen only partly
				// initialized. A dependency's constructor that throws surfaces here as
				// TypeInitializationException and ends the loop, so neither later units nor the
				// call below run.
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			// Placed after the loop so the method sees its dependencies started. If outside code
			// calls mscrlabel first, the runtime runs this constructor, which calls mscrlabel
			// once, and then the caller's own call runs it a second time.
			mscrlabel();
		}
		/// <summary>
		/// Public initialization entry for this unit, reached from the static constructor and
		/// callable from outside.
		/// </summary>
		public static void mscrlabel() {
		}
	}
}
namespace mscrdeletefiles {
	public class Unit {
		/// <summary>
		/// Same twelve dependencies in the same order as mscrlabel.Unit, followed by
		/// mscrdeletefiles.
		/// </summary>
		static Unit() {
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrdeletefiles();
		}
		public static void mscrdeletefiles() {
		}
	}
}
namespace mscrfilefolderexist {
	public class Unit {
		static Unit() {
			// Adds mui.Unit after Buttons, so mui starts only once the twelve shared units have
			// been requested.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit),
				typeof(mui.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrfilefolderexist();
		}
		public static void mscrfilefolderexist() {
		}
	}
}
namespace mscrgotolabel {
	public class Unit {
		static Unit() {
			// Same twelve-entry list as mscrlabel.Unit.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrgotolabel();
		}
		public static void mscrgotolabel() {
		}
	}
}
namespace mscrinstallfiles {
	public class Unit {
		static Unit() {
			// Same twelve-entry list; mscrinstallfiles runs after it.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrinstallfiles();
		}
		public static void mscrinstallfiles() {
		}
	}
}
namespace mscrlocalfiles {
	public class Unit {
		static Unit() {
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrlocalfiles();
		}
		public static void mscrlocalfiles() {
		}
	}
}
namespace mscreditinifile {
	public class Unit {
		static Unit() {
			// Same twelve-entry list; mscreditinifile runs after it.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscreditinifile();
		}
		public static void mscreditinifile() {
		}
	}
}
namespace mscrreadregistry {
	public class Unit {
		static Unit() {
			// Same thirteen-entry list as mscrfilefolderexist, with mui.Unit last.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit),
				typeof(mui.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrreadregistry();
		}
		public static void mscrreadregistry() {
		}
	}
}
namespace mscrrunprogram {
	public class Unit {
		static Unit() {
			// Also ends with mui.Unit, matching mscrreadregistry and mscrfilefolderexist.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit),
				typeof(mui.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrrunprogram();
		}
		public static void mscrrunprogram() {
		}
	}
}
namespace mscrcreateshortcut {
	public class Unit {
		static Unit() {
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrcreateshortcut();
		}
		public static void mscrcreateshortcut() {
		}
	}
}
namespace mscrwebmediablock {
	public class Unit {
		static Unit() {
			// Inserts ExtCtrls between Dialogs and StdCtrls, making thirteen entries, so ExtCtrls
			// starts before StdCtrls and Buttons here.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.ExtCtrls.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrwebmediablock();
		}
		public static void mscrwebmediablock() {
		}
	}
}
namespace mscrwriteregistry {
	public class Unit {
		static Unit() {
			// Same twelve-entry list as mscrlabel.Unit, followed by mscrwriteregistry.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mscrwriteregistry();
		}
		public static void mscrwriteregistry() {
		}
	}
}
namespace Elrevia.Vcl.ExtDlgs {
	public class Unit {
		static Unit() {
			// Seventeen entries in an order of their own. Messages precedes Windows, and StdCtrls
			// precedes Graphics. Variants is absent, and Math, CommDlg, Dlgs, Consts and Types are
			// added, with Forms after Math. Because each type initializes once, this order matters
			// only for units not yet started. If another Unit has already run Windows, listing
			// Messages first here changes nothing.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.ExtCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.Math.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.CommDlg.Unit),
				typeof(Elrevia.Vcl.Dlgs.Unit),
				typeof(Elrevia.Vcl.Consts.Unit),
				typeof(Elrevia.Vcl.Types.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			// The method here is named atm rather than after its namespace, but it follows the
			// same rule of running after the loop.
			atm();
		}
		public static void atm() {
		}
	}
}
namespace mwizardedit {
	public class Unit {
		static Unit() {
			// Same twelve-entry list as mscrlabel.Unit, followed by mwizardedit.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			mwizardedit();
		}
		public static void mwizardedit() {
		}
	}
}
namespace maboutexp {
	public class Unit {
		static Unit() {
			// Fifteen entries: the twelve shared units, then ExtCtrls, MMSystem and mUtils, so
			// mUtils starts last, just before maboutexp runs.
			foreach (Type unit in new Type[] {
				typeof(Elrevia.Delphi.System.Unit),
				typeof(Elrevia.Vcl.Windows.Unit),
				typeof(Elrevia.Vcl.Messages.Unit),
				typeof(Elrevia.Vcl.SysUtils.Unit),
				typeof(Elrevia.Vcl.Variants.Unit),
				typeof(Elrevia.Vcl.Classes.Unit),
				typeof(Elrevia.Vcl.Graphics.Unit),
				typeof(Elrevia.Vcl.Controls.Unit),
				typeof(Elrevia.Vcl.Forms.Unit),
				typeof(Elrevia.Vcl.Dialogs.Unit),
				typeof(Elrevia.Vcl.StdCtrls.Unit),
				typeof(Elrevia.Vcl.Buttons.Unit),
				typeof(Elrevia.Vcl.ExtCtrls.Unit),
				typeof(Elrevia.Vcl.MMSystem.Unit),
				typeof(mUtils.Unit)
			}) {
				RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
			}
			maboutexp();
		}
		public static void maboutexp() {
		}
	}
}
