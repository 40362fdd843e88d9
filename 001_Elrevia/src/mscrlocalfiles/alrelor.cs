// The unit classes under UNIT_REPEATS repeat the built X.Units.X (and Elrevia.Vcl.ExtDlgs.Unit); they stay out.
// muix.Unit and maboutexp.Unit, which stand only here, are built.
#pragma warning disable 109
#if UNIT_REPEATS
namespace mscrlocalfiles {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Forms;
    
    public class Unit {
        public static T_H scrLocalFiles;
        /// <summary>
        /// Runs the class constructors of the units used here, in dependency order, before this
        /// unit's own initialiser, so that the shared form field's types are ready before first
        /// use.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            mscrlocalfiles();
        }
        
        public static void mscrlocalfiles() {
        }
    }
    
}
namespace mscrwebmediablock {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Forms;
    
    public class Unit {
        public static T_I scrWebMediaBlock;
        /// <summary>
        /// The dependent class constructors run before this unit's initialiser. ExtCtrls is
        /// included here because this form's unit uses it.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            mscrwebmediablock();
        }
        
        public static void mscrwebmediablock() {
        }
    }
    
}
namespace mscrlabel {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Forms;
    
    public class Unit {
        public static TscrLabel scrLabel;
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            mscrlabel();
        }
        
        public static void mscrlabel() {
        }
    }
    
}
namespace mscrgotolabel {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Forms;
    
    public class Unit {
        public static TscrGoToLabel scrGoToLabel;
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            mscrgotolabel();
        }
        
        public static void mscrgotolabel() {
        }
    }
    
}
namespace Elrevia.Vcl.ExtDlgs {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.CommDlg;
    using Elrevia.Vcl.Dlgs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Math;
    
    public class Unit {
        /// <summary>
        /// Forces the initialisation of the dialog support units, including the common-dialog and
        /// resource units, before ExtDlgs runs.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommDlg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dlgs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            ExtDlgs();
        }
        
        public static void ExtDlgs() {
        }
    }
    
}
namespace mwizardedit {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    
    public class Unit {
        public static T_L WizardEdit;
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            mwizardedit();
        }
        
        public static void mwizardedit() {
        }
    }
    
}
#endif
namespace maboutexp {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.MMSystem;
    using mUtils;
    
    /// <summary>
    /// Sequence and Sound are shared, process-wide state with no initial values set here. Sequence
    /// starts at 0, and Sound starts out as a null string reference.
    /// </summary>
    public class Unit {
        public static T_ZX About;
        public static int Sequence;
        public static string Sound;
        /// <summary>
        /// mUtils is initialised in addition to the usual VCL units, because this unit uses it.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            maboutexp();
        }
        
        public static void maboutexp() {
        }
    }
    
}
namespace muix {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.CheckLst;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.ExtDlgs;
    using Elrevia.Vcl.FileCtrl;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.ShellAPI;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Variants;
    using mscrlocalfiles;
    using mscrwebmediablock;
    using mscrlabel;
    using mscrgotolabel;
    using mwizardbrowse;
    using mwizardedit;
    using maboutexp;
    using mscriptexec;
    using mbuild;
    using mautomate;
    using mplugins;
    using mUtils;
    
    public class Unit {
        public static T_W uix;
        /// <summary>
        /// These fields are shared, process-wide state for the main form. They are not tied to one
        /// form instance.
        /// </summary>
        public static string CurrentProjectName;
        public static bool Dirty;
        public static bool AlreadyIn;
        public static string EditCache;
        public static Elrevia.Vcl.TStringList slFiles;
        public static Elrevia.Vcl.TStringList slShortcuts;
        public static Elrevia.Vcl.TStringList slReg;
        static Unit() {
            // Each RunClassConstructor call forces the static constructor of a unit this one uses
            // to run first, so those units are set up before this unit's own initialisation
            // touches them. The order here follows the unit's dependency order, and a newly used
            // unit needs a line added here ahead of the muix() call.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CheckLst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardbrowse.Units.mwizardbrowse).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Units.mwizardedit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(maboutexp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mplugins.Units.mplugins).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ListActns).TypeHandle);
            // Registers Finalization before the lists are created in muix(), so the clean-up is in
            // place for the whole life of the unit.
            Elrevia.Delphi.System.Unit.AddFinalization((Elrevia.Delphi._FinalizeHandler) (Finalization));
            muix();
        }
        
        /// <summary>
        /// Builds a backslash-separated path from the node's ancestors, leaving out the top-level
        /// root. The loop stops once it reaches a node with no parent, so the root's own text is
        /// never added. For a tree "Features" &gt; "Core" &gt; "Docs", passing the "Docs" node
        /// gives "Core\Docs". Passing a root node gives an empty string. Node must not be null,
        /// because Node.Parent is read before any check.
        /// </summary>
        internal static string GetComponentNodePath(Elrevia.Vcl.TTreeNode Node) {
            string Result = "";
            while ((Node.Parent != null)) {
                // The separator goes in only once Result already holds text, so the path never
                // starts with a backslash. A node whose Text is empty leaves Result empty, so the
                // next ancestor up is written without a separator in front of it.
                if ((Elrevia.Delphi.System.Unit.WStrCmp(Result, "") != 0)) {
                    Result = Node.Text + "\\" + Result;
                } else {
                    Result = Node.Text;
                }
                Node = Node.Parent;
            }
            return Result;
        }
        
        /// <summary>
        /// Clears the combo box and refills it with one entry per tree node, in the order
        /// Tree.Items lists them. Combo indices therefore line up with tree item indices (combo
        /// index k is Tree.Items[k]), and callers can rely on that to map a selection back to a
        /// node. An empty tree leaves the combo box empty.
        /// </summary>
        public static void MigrateFeatures(Elrevia.Vcl.TTreeView Tree, Elrevia.Vcl.TComboBoxEx Combo) {
            Combo.Clear();
            int i = 1;
            // This is a 1-based loop up to Tree.Items.Count, inclusive. Every tree access uses i -
            // 1, so the items read run from index 0 to Count - 1. The end bound is read once,
            // before the loop starts, so the tree must not change while the combo box is being
            // filled.
            int[] for_0_end = new int[] {Tree.Items.Count, i};
            int i_0_4 = for_0_end[0];
            int i_1_4 = for_0_end[1];
            // When Count is 0 the start value 1 is greater than the end, so the body never runs.
            // Incrementing the bound turns the inclusive end into the exclusive value that the
            // do-while loop compares against.
            if (i_0_4 >= i_1_4) {
                i_0_4++;
                do {
                    Elrevia.Vcl.TComboExItem item = Combo.ItemsEx.Add();
                    // The first tree item always gets the fixed caption "Feature Independent"
                    // instead of its own text. Its indent uses the item's Level as it stands, so a
                    // level-0 first item gets indent 0.
                    if ((i - 1 == 0)) {
                        item.Caption = "Feature Independent";
                        item.Indent = (Tree.Items[i - 1].Level * 3);
                    } else {
                        item.Caption = Tree.Items[i - 1].Text;
                        // All other items move up one level so that the children of the top node
                        // sit flush left, three indent units per level. A level-1 node gets indent
                        // 0 and a level-3 node gets indent 6.
                        item.Indent = ((Tree.Items[i - 1].Level - 1) * 3);
                    }
                    // The normal and selected images are both taken from the node's ImageIndex, so
                    // selecting an entry does not change its icon. The combo box has to share the
                    // tree's image list for these indices to mean the same pictures.
                    item.ImageIndex = Tree.Items[i - 1].ImageIndex;
                    item.SelectedImageIndex = Tree.Items[i - 1].ImageIndex;
                    i = (i + 1);
                } while ((i != i_0_4));
            }
        }
        
        /// <summary>
        /// Adds FileName to the list view as a new item and gives it the shell's icon index for
        /// that kind of file. The item is added and captioned before the shell is asked for
        /// anything, so the caption always shows the text that was passed in, even when it contains
        /// a wildcard.
        /// </summary>
        public static unsafe Elrevia.Vcl.TListItem AddListItem(string FileName, Elrevia.Vcl.TListView List) {
            uint Flags;
            Elrevia.Vcl.TListItem NewItem = List.Items.Add();
            // A name containing "*.*" stands for a whole folder rather than one file. It is looked
            // up with the directory attribute (16) instead of the normal-file attribute (128), so
            // it gets a folder icon. Pos returns 0 when the text is absent, and a nonzero position
            // otherwise.
            if ((Elrevia.Delphi.System.Unit.Pos("*.*", FileName) != 0)) {
                Flags = 16;
            } else {
                Flags = 128;
            }
            NewItem.Caption = FileName;
            // For folder entries the wildcard name is swapped for a plain placeholder name before
            // the lookup. The caption was already set, so only the shell query sees the new name.
            if ((Flags == 16)) {
                FileName = "Bogus";
            }
            Elrevia.Vcl.ShellAPI._SHFILEINFO fileinfo;
            // The flags ask for the icon index only (no icon handle to destroy) and include the
            // Win32 option that takes the attribute argument instead of looking at the disk. The
            // name therefore does not have to exist: the icon comes from its extension, or from
            // the folder attribute. The structure size is passed so the shell knows how much it
            // may write into fileinfo.
            Elrevia.Vcl.ShellAPI.Unit.SHGetFileInfo(FileName, Flags, out fileinfo, (uint) sizeof(Elrevia.Vcl.ShellAPI._SHFILEINFO), Elrevia.Vcl.ShellAPI.Unit.SHGFI_SYSICONINDEX | Elrevia.Vcl.ShellAPI.Unit.SHGFI_USEFILEATTRIBUTES);
            // iIcon is an index into the shell's image list, so the list view's image list must be
            // that shell list for this index to show the right icon.
            NewItem.ImageIndex = fileinfo.iIcon;
            return NewItem;
        }
        
        /// <summary>
        /// Frees the three shared string lists when the unit is finalised. It is registered in the
        /// static constructor, so it runs once at shutdown. Any reference to these lists held
        /// elsewhere must not be used after this point.
        /// </summary>
        public static void Finalization() {
            try {
                slFiles.Free();
                slShortcuts.Free();
                slReg.Free();
            } finally {
            }
        }
        
        /// <summary>
        /// Unit initialisation creates the shared file, shortcut and registry lists empty. They are
        /// only valid after the static constructor has run, which any first access to this class
        /// triggers.
        /// </summary>
        public static void muix() {
            slFiles = new Elrevia.Vcl.TStringList();
            slShortcuts = new Elrevia.Vcl.TStringList();
            slReg = new Elrevia.Vcl.TStringList();
        }
    }
    
}
#if UNIT_REPEATS
namespace mwizardbrowse {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.FileCtrl;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.ShellAPI;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.ToolWin;
    using muix;
    
    /// <summary>
    /// The static constructor forces muix's class constructor to run first, so muix's shared lists
    /// exist before this unit initialises.
    /// </summary>
    public class Unit {
        public static T_K WizardBrowse;
        public static string BrowseSelectedFile;
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(muix.Unit).TypeHandle);
            mwizardbrowse();
        }
        
        public static void mwizardbrowse() {
        }
    }
    
}
namespace mwizard {
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.CheckLst;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.ExtDlgs;
    using Elrevia.Vcl.FileCtrl;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.ListActns;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.ShellAPI;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Buttons;
    using mscrlocalfiles;
    using mscrwebmediablock;
    using mscrlabel;
    using mscrgotolabel;
    using Elrevia.Vcl.ToolWin;
    using mwizardbrowse;
    using mwizardedit;
    using Elrevia.Vcl.Menus;
    using mUtils;
    using muix;
    using mautomate;
    using mscriptexec;
    
    /// <summary>
    /// These static lists are separate fields from the ones of the same names in muix. Each unit
    /// creates and frees its own set, so data added through one is not visible through the other.
    /// </summary>
    public class Unit {
        public static T_J Wizard;
        public static bool SafeToClose;
        public static bool AlreadyIn;
        public static string EditCache;
        public static Elrevia.Vcl.Classes.TStringList slFiles;
        public static Elrevia.Vcl.Classes.TStringList slShortcuts;
        public static Elrevia.Vcl.Classes.TStringList slReg;
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CheckLst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardbrowse.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ListActns.Unit).TypeHandle);
            // As in muix, the clean-up handler is registered before the lists are built, and at
            // finalisation it frees this unit's own three lists.
            Elrevia.Delphi.System.Unit.AddFinalization((Elrevia.Delphi.System._FinalizeHandler) (Finalization));
            mwizard();
        }
        
        /// <summary>
        /// This is the same combo-box fill as in muix, and it keeps the same index mapping. The
        /// first entry is "Feature Independent", later entries go up one level, and there are three
        /// indent units per level. If one copy is changed, the other must be changed too, or the
        /// two forms will disagree.
        /// </summary>
        public static void MigrateFeatures(Elrevia.Vcl.ComCtrls.TTreeView Tree, Elrevia.Vcl.ComCtrls.TComboBoxEx Combo) {
            Combo.Clear();
            int i = 1;
            int[] for_0_end = new int[] {Tree.Items.Count, i};
            int i_0_4 = for_0_end[0];
            int i_1_4 = for_0_end[1];
            if (i_0_4 >= i_1_4) {
                i_0_4++;
                do {
                    Elrevia.Vcl.ComCtrls.TComboExItem item = Combo.ItemsEx.Add();
                    if ((i - 1 == 0)) {
                        item.Caption = "Feature Independent";
                        item.Indent = (Tree.Items[i - 1].Level * 3);
                    } else {
                        item.Caption = Tree.Items[i - 1].Text;
                        item.Indent = ((Tree.Items[i - 1].Level - 1) * 3);
                    }
                    item.ImageIndex = Tree.Items[i - 1].ImageIndex;
                    item.SelectedImageIndex = Tree.Items[i - 1].ImageIndex;
                    i = (i + 1);
                } while ((i != i_0_4));
            }
        }
        
        /// <summary>
        /// This is the same icon lookup as in muix. A "*.*" name is treated as a folder, the name
        /// does not have to exist on disk, and the caption keeps the original text.
        /// </summary>
        public static unsafe Elrevia.Vcl.ComCtrls.TListItem AddListItem(string FileName, Elrevia.Vcl.ComCtrls.TListView List) {
            uint Flags;
            Elrevia.Vcl.ComCtrls.TListItem NewItem = List.Items.Add();
            if ((Elrevia.Delphi.System.Unit.Pos("*.*", FileName) != 0)) {
                Flags = 16;
            } else {
                Flags = 128;
            }
            NewItem.Caption = FileName;
            if ((Flags == 16)) {
                FileName = "Bogus";
            }
            Elrevia.Vcl.ShellAPI._SHFILEINFO fileinfo;
            Elrevia.Vcl.ShellAPI.Unit.SHGetFileInfo(FileName, Flags, out fileinfo, (uint) sizeof(Elrevia.Vcl.ShellAPI._SHFILEINFO), Elrevia.Vcl.ShellAPI.Unit.SHGFI_SYSICONINDEX | Elrevia.Vcl.ShellAPI.Unit.SHGFI_USEFILEATTRIBUTES);
            NewItem.ImageIndex = fileinfo.iIcon;
            return NewItem;
        }
        
        public static void Finalization() {
            try {
                slFiles.Free();
                slShortcuts.Free();
                slReg.Free();
            } finally {
            }
        }
        
        public static void mwizard() {
            slFiles = new Elrevia.Vcl.Classes.TStringList();
            slShortcuts = new Elrevia.Vcl.Classes.TStringList();
            slReg = new Elrevia.Vcl.Classes.TStringList();
        }
    }
    
}
#endif
