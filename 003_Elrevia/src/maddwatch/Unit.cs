/*
 * Makes sure the runtime support units, the VCL units it uses and the mui unit are initialized
 * before anything in maddwatch.Unit runs, then calls the unit's own initialization body. That
 * body, maddwatch(), is empty, so loading this class does nothing beyond running those other
 * static constructors.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Buttons;

namespace maddwatch
{
    public class Unit
    {
        public static void maddwatch()
        {
        }
        
        /// <summary>
        /// Runs the listed static constructors in order, with mui last, then the empty maddwatch()
        /// body. RunClassConstructor returns at once for a type whose constructor has already run,
        /// so the order only matters for units not yet initialized when this class is first
        /// touched.
        /// </summary>
        static Unit()
        {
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
            RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);
            maddwatch();
        }
    }
}
