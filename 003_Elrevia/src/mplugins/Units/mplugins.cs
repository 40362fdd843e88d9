/*
 * Keeps one static TPlugIns slot and three string lists. On first use it starts the framework
 * units, uTrans, Registry, mextend and mscriptexec, in that order. Initialization is empty, so all
 * four fields stay null until other code assigns them.
 */
using uTrans.Units;
using Elrevia.Vcl;
using mextend.Units;
using mscriptexec.Units;
using mui.Units;
namespace mplugins.Units
{
    public class mplugins
    {
        public static TPlugIns PlugIns;
        /// <summary>
        /// None of the three lists is created in this file. Any code that reads Count or items from
        /// them depends on another unit having stored a list first.
        /// </summary>
        public static Elrevia.Vcl.TStringList PlugDLL;
        public static Elrevia.Vcl.TStringList PlugScript;
        public static Elrevia.Vcl.TStringList PlugExec;
        /// <summary>
        /// Unlike several sibling units, this one does not start mui here, even though its
        /// namespace is imported; a using directive on its own runs nothing.
        /// </summary>
        static mplugins()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            // uTrans starts between Buttons and Registry, so it has started before mextend and
            // mscriptexec below.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mextend.Units.mextend).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
        Initialization();
        }
        /// <summary>
        /// Empty; called once from the constructor.
        /// </summary>
        public static void Initialization()
        {
        }
    }
}
