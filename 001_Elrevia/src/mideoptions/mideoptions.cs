/*
 * Declares shared static state for the mideoptions namespace: one T_N reference and ten TFont
 * references. All are public and none is created or assigned here, so every one starts as null.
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
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
///<summary>The unit mideoptions</summary>
namespace mideoptions {
  ///<summary>The class Unit</summary>
  public class Unit {
    public static T_N IDEOptions;
    /// <summary>
    /// ActiveFont is a separate field; nothing here ties it to any of the pxfont fields below.
    /// </summary>
    public static TFont ActiveFont;
    /// <summary>
    /// The nine pxfont fields must be assigned before use, because reading a member through a null
    /// TFont throws.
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
    
    /// <summary>
    /// Has an empty body, so calling it creates none of the fonts above.
    /// </summary>
    public static void mideoptions() {
    }
  }
}
