/*
 * Keeps two static, process-wide values for the mscrdsn namespace: a T_V reference and a string.
 * Nothing here assigns either one.
 */
using System.Runtime;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
///<summary>The unit mscrdsn</summary>
namespace mscrdsn {
  ///<summary>The class Unit</summary>
  public class Unit {
    public static T_V scrDSN;
    /// <summary>
    /// Starts as null, not as an empty string, until some code assigns it.
    /// </summary>
    public static string BackedDSN;
    
    /// <summary>
    /// Empty body; calling it has no effect.
    /// </summary>
    public static void mscrdsn() {
    }
  }
}
