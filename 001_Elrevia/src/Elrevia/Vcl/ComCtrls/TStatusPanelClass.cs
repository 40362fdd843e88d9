/*
 * Alias type whose GetOriginalType reports TStatusPanel.Meta, the class-reference type that
 * GetPanelClass returns.
 */
using System;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ComCtrls
{
    public class TStatusPanelClass : global::Elrevia.Delphi.TAliasTypeBase
    {
        public System.Type GetOriginalType()
        {
            return typeof(TStatusPanel.Meta);
        }
    }
}
