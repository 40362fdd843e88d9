/*
 * Declares an alias type whose GetOriginalType reports the runtime Type of
 * TWinControlActionLink.rm.
 */
using System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls {
    public class TWinControlActionLinkClass : TAliasTypeBase {
        public TWinControlActionLinkClass() { }
        /// <summary>
        /// The typeof result is fixed when compiling, so each call returns the same Type without
        /// creating an instance.
        /// </summary>
        public Type GetOriginalType() => typeof(TWinControlActionLink.rm);
    }
}
