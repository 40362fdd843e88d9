/*
 * Alias type standing for the tool-button action-link class; GetOriginalType hands back the nested
 * factory type of TToolButtonActionLink, which is what this alias resolves to.
 */
using System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Dialogs;


namespace Elrevia.Vcl.ComCtrls
{
    public class TToolButtonActionLinkClass : Elrevia.Delphi.TAliasTypeBase
    {
        public TToolButtonActionLinkClass()
        {
        }
        public Type GetOriginalType()
        {
            return typeof(TToolButtonActionLink.TToolButtonActionLinkFactory);
        }
    }
}
