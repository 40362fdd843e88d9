namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds the six default encoding display names, resolved when the class is first initialized.
    /// </summary>
    public class ExtDlgs {
        public static readonly string[] DefaultEncodingNames;

        static ExtDlgs() {
            // Each name is fetched through System.LoadResString with a Consts key; the order ANSI, ASCII,
            // Unicode, big endian, UTF-8, UTF-7 is the order callers see, so index positions must
            // stay fixed.
            string[] textArray1 = new string[] { Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SANSIEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SASCIIEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUnicodeEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SBigEndianEncoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUTF8Encoding"), Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SUTF7Encoding") };
            DefaultEncodingNames = textArray1;
            // Consts is used in the array above before its class constructor is forced on the
            // Consts line below; the LoadResString calls run first.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dlgs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitializeExtDialogs();
        }

        public static void InitializeExtDialogs() {
        }
    }
}
