/*
 * Holds one static TmiaExtract reference that any code can read or assign; like any static
 * reference field, it is null until something sets it.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.ExtCtrls;

namespace uRetryExtract
{
  public class Unit
  {
    public static TmiaExtract miaExtract;		
  }
}
