/*
 * Keeps a static TNewProject reference and builds backslash-separated paths from tree nodes by
 * walking from a node up through its parents.
 */
using System.Runtime;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActnList;
///<summary>The unit mnewproject</summary>
namespace mnewproject {
  ///<summary>The class Unit</summary>
  public class Unit {
    public static TNewProject NewProject;
    
    internal static string GetComponentNodePath(TTreeNode Node) {
      string Result = "";
      // The root's text is never added, because the loop stops at the node with no parent, and a
      // root node gives an empty string; for R > A > B, starting at B gives "B", then "A\B".
      while (Node.Parent != null) {
        // The first text is taken alone so the path gets no trailing backslash.
        if ((Result != "")) Result = Node.Text + "\\" + Result; else Result = Node.Text;
        Node = Node.Parent;
      }
      return Result;
    }
    
    /// <summary>
    /// Empty body; calling it has no effect.
    /// </summary>
    public static void mnewproject() {
    }
  }
}
