/*
 * Declares shared build state as static fields and, on first use, initializes the units it depends
 * on, including MSIDBWrap, mscriptexec, mbuild and mautomate. There are three flags that start
 * false, BuildForm at 0, and four strings that start null. Nothing in this class reads or writes
 * these fields beyond their initializers, and the body mbuildthread() is empty.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.StdCtrls;
using ZalnoZa.Codex;

namespace mbuildthread
{
    public class Unit
    {
        public static bool Cancelled = false;
        
        public static bool Finished = false;
        
        public static bool Success = false;
        
        public static string UpdateString;
        
        public static string CompressionProfile;
        
        public static int BuildForm = 0;
        
        public static string SetupEXE;
        
        public static string SetupMSI;
        
        public static void mbuildthread()
        {
        }
        
        /// <summary>
        /// Runs after the field initializers above. mscriptexec and mbuild also run this
        /// constructor from their own, so whichever class is touched first starts the others while
        /// its own body is still in progress.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Codex.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MSIDBWrap.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uWELBEVIOSysInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            mbuildthread();
        }
    }
}
