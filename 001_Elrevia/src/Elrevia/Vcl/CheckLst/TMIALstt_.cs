using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;


namespace Elrevia.Vcl.CheckLst
{
}
