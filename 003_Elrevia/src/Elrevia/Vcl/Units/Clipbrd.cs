/*
 * Keeps one shared TClipboard, built lazily by Clipboard() and replaceable through SetClipboard,
 * and registers two named clipboard formats when the class first initializes. The static
 * constructor first forces its dependency units to initialize, then calls
 * RegisterClipboardFormats, which also clears the shared instance.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public class Clipbrd {
        public static ushort CF_PICTURE;
        public static ushort CF_COMPONENT;
        internal static TClipboard FClipboard;

        static Clipbrd() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            RegisterClipboardFormats();
        }

        public static TClipboard Clipboard() {
            // The first call, or the first after the instance was cleared, creates the object;
            // later calls return that same object.
            if (FClipboard == null) FClipboard = new TClipboard();
            return FClipboard;
        }

        /// <summary>Hands back the previous instance; null makes the next Clipboard() call create
        /// a fresh one.</summary>
        public static TClipboard SetClipboard(TClipboard NewClipboard) {
            TClipboard x = FClipboard;
            FClipboard = NewClipboard;
            return x;
        }

        public static void RegisterClipboardFormats() {
            // RegisterClipboardFormat hands out registered ids in the range 0xC000 through 0xFFFF,
            // so the cast to ushort keeps the whole value.
            CF_PICTURE = (ushort) Windows.RegisterClipboardFormat("Delphi Picture");
            CF_COMPONENT = (ushort) Windows.RegisterClipboardFormat("Delphi Component");
            // Running this again drops the current instance, so the next Clipboard() call creates
            // a new one.
            FClipboard = null;
        }
    }
}
