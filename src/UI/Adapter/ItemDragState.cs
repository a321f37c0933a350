/*
 * Declares attached dependency properties that mark an item as being dragged or as lying under the
 * drag cursor.
 */
using System.Windows;

namespace NorbeRo.UI.Adapter {
    public static class ItemDragState {
        public static readonly DependencyProperty IsBeingDraggedProperty;

        public static readonly DependencyProperty IsUnderDragCursorProperty;
    }
}
