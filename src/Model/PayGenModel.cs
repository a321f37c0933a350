/*
 * One line of the payload generator list.
 */
namespace NorbeRo.Model {
    public class PayGenModel : ViewModelBase {
        public string Name { get; set; }
        public bool IsChecked { get; set; }
    }
}
