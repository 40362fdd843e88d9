/*
 * Maps themed element kinds to their lowercase class names and creates one shared TThemeServices
 * instance on demand. The static constructor runs the static constructors of its dependencies and
 * calls InitThemes. ThemeServices builds the instance through ThemeServicesClass and keeps it in
 * InternalServices for later callers.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
    public class Themes {
        static Themes() {
            foreach (Type Unit in new Type[] { (typeof(Elrevia.Delphi.Units.System)), (typeof(Windows)), (typeof(Classes)), (typeof(Messages)), (typeof(Graphics)), (typeof(UxTheme)), (typeof(CommCtrl)), (typeof(Controls)), (typeof(SysUtils)), (typeof(Types)) }) {
                RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            }
            InitThemes();
        }
        /// <summary>
        /// ThemeServices reads this when it first creates the shared instance. Changing it after
        /// that call has no effect, because the cached instance is reused.
        /// </summary>
        public static TThemeServices.kq ThemeServicesClass = TThemeServices.kq.ary;
        internal static readonly string Copyright = @"Theme manager © 2001-2003 Jordan Example";
        /// <summary>
        /// Stays null until the first call to ThemeServices.
        /// </summary>
        internal static TThemeServices InternalServices = default(TThemeServices);
        /// <summary>
        /// Returns the class name for each listed element kind.
        /// </summary>
        internal static string ThemeDataNames(TThemedElement Element) {
            string @Result = default(string);
            switch (Element) {
                case TThemedElement.teButton :
                    @Result = @"button";
                    break;
                case TThemedElement.teClock :
                    @Result = @"clock";
                    break;
                case TThemedElement.teComboBox :
                    @Result = @"combobox";
                    break;
                case TThemedElement.teEdit :
                    @Result = @"edit";
                    break;
                case TThemedElement.teExplorerBar :
                    @Result = @"explorerbar";
                    break;
                case TThemedElement.teHeader :
                    @Result = @"header";
                    break;
                case TThemedElement.teListView :
                    @Result = @"listview";
                    break;
                case TThemedElement.teMenu :
                    @Result = @"menu";
                    break;
                case TThemedElement.tePage :
                    @Result = @"page";
                    break;
                case TThemedElement.teProgress :
                    @Result = @"progress";
                    break;
                case TThemedElement.teRebar :
                    @Result = @"rebar";
                    break;
                case TThemedElement.teScrollBar :
                    @Result = @"scrollbar";
                    break;
                case TThemedElement.teSpin :
                    @Result = @"spin";
                    break;
                case TThemedElement.teStartPanel :
                    @Result = @"startpanel";
                    break;
                case TThemedElement.teStatus :
                    @Result = @"status";
                    break;
                case TThemedElement.teTab :
                    @Result = @"tab";
                    break;
                case TThemedElement.teTaskBand :
                    @Result = @"taskband";
                    break;
                case TThemedElement.teTaskBar :
                    @Result = @"taskbar";
                    break;
                case TThemedElement.teToolBar :
                    @Result = @"toolbar";
                    break;
                case TThemedElement.teToolTip :
                    @Result = @"tooltip";
                    break;
                case TThemedElement.teTrackBar :
                    @Result = @"trackbar";
                    break;
                case TThemedElement.teTrayNotify :
                    @Result = @"traynotify";
                    break;
                case TThemedElement.teTreeview :
                    @Result = @"treeview";
                    break;
                // Every element kind not listed above, including any added later, falls back to
                // "window".
                default :
                    @Result = @"window";
                    break;
            }
            return @Result;
        }
        /// <summary>
        /// Creates the instance lazily and caches it. If the created object is not a
        /// TThemeServices, the `as` cast yields null, so this call returns null and the next call
        /// tries to create it again.
        /// </summary>
        public static TThemeServices ThemeServices() {
            if (InternalServices == null) {
                InternalServices = ThemeServicesClass.__n44d8890f883820620ec58307() as TThemeServices;
            }
            TThemeServices @Result = InternalServices;
            return @Result;
        }
        public static void InitThemes() {
        }
    }
}
