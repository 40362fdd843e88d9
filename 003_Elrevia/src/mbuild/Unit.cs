/*
 * Holds three shared fields for the build step and, on first use of mbuild.Unit, brings up the
 * units it depends on, among them mbuildthread, mautomate, mUtils and ZalnoZa.Codex. IsConsole
 * starts false, while Build and BuildThread start null, and nothing in this class assigns them.
 * The initialization body mbuild() is empty.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using ZalnoZa.Codex;

namespace mbuild
{
    public class Unit
    {
        public static bool IsConsole = false;
        
        public static TBuild Build;
        
        public static mbuildthread.TBuildThread BuildThread;
        
        public static void mbuild()
        {
        }
        
        /// <summary>
        /// Several units appear twice in this list. The second call for each returns straight away,
        /// because a static constructor runs at most once. mbuildthread.Unit in turn runs this
        /// constructor from its own. In such a cycle the runtime does not wait for the outer
        /// constructor to finish, so one class may read the other's fields before that
        /// constructor's body has completed.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Codex.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Codex.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            mbuild();
        }
    }
}
