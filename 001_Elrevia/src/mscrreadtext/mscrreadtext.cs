/*
 * Keeps one static, process-wide reference of type T_P in the mscrreadtext namespace. Nothing here
 * assigns it.
 */
using System.Runtime;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.StdCtrls;
///<summary>The unit mscrreadtext</summary>
namespace mscrreadtext {
  ///<summary>The class Unit</summary>
  public class Unit {
    /// <summary>
    /// Starts as null and is public, so any code may read or replace it.
    /// </summary>
    public static T_P scrReadText;
    
    /// <summary>
    /// Empty body; calling it has no effect.
    /// </summary>
    public static void mscrreadtext() {
    }
  }
}
