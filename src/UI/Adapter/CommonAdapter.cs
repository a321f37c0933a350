/*
 * Groups delegate types for item click, option click and selection-count events, together with a
 * generic contract that profile list adapters implement for adding, deleting, clearing, updating,
 * ordering and selecting items.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorbeRo.UI.Adapter {
    public class CommonAdapter {
        public delegate void OnItemClickHandler(int newPos, int oldPos);
        public delegate void OnItemOptionsClickListener<in T>(object items, object profile);
        public delegate void OnItemSelectedChangeHandler(bool isChecked);

        public interface IAdapterProfileList<T> {
            void Add(T profile);
            void Delete(T profile);
            void Clear();
            void Update(T profile);
            void SaveItemIndex();
            void SetItemIndex(int i);
            T GetSelectedItem();
            int GetNextOrder();
        }
    }
}
