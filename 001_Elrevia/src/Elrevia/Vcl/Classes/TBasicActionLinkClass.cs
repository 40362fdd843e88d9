/*
 * Alias wrapper whose GetOriginalType reports typeof(TBasicActionLink._) as the original type; the
 * constructor does nothing.
 */
namespace Elrevia.Vcl.Classes
{
    using Elrevia.Delphi.System;
    using System;
    using System.Runtime.InteropServices;
    
    public class TBasicActionLinkClass : Elrevia.Delphi.System.TAliasTypeBase
    {
        public TBasicActionLinkClass()
        {
        }


        public System.Type GetOriginalType()
        {
            return typeof(TBasicActionLink._);
        }
    }
}
