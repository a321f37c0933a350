/*
 * Holds the state for dragging items within an ItemsControl. It also declares the callback
 * interface that receives a state code when selection changes and source and target indexes when a
 * drop finishes, plus constants for the drag and idle states.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NorbeRo.UI.Adapter {
    public class DragDropProfile {
        private ItemsControl _itemsControl;
        private bool _defaultAllowDrop;
        private Adorner _adorner;
        private int _downTime;
        private object _selectedDragObject;

        private static readonly int HOLD_THRESHOLD;
        private IDragDropProfileEvent _dragDropProfileEvent;

        public const int ACTION_STATE_DRAG = 0;
        public const int ACTION_STATE_IDLE = 1;
    }

    public interface IDragDropProfileEvent {
        void OnSelectedChanged(int actionState);
        void OnFinishDrop(int source, int target);
    }
}
