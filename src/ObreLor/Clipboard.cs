/*
 * Holds at most one application-wide clipboard item in a static field; setting a new item replaces
 * the old one and null empties it.
 */
namespace ObreLor {
    public static class Clipboard {
        private static IClipboardItem clipItem = null;
        public static void SetItem( IClipboardItem newItem ) {
            clipItem = newItem;
        }
        public static IClipboardItem GetItem() {
            return clipItem;
        }
        public static IClipboardItem ClipboardItem {
            get { return clipItem; }
        }
    }
}
