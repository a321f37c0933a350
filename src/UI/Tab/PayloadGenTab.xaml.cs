/*
 * Payload generator tab with a URL box, method, protocol, mode and user-agent pickers, a reset
 * button and a generator adapter. Its state sits in fourteen PayGenModel fields, an int and a URL
 * host string.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;
using NorbeRo.Utils;
using NorbeRo.Widget;

namespace NorbeRo.UI.Tab {
    public partial class PayloadGenTab : UserControl {
        private PayGenModel FQ;
        private PayGenModel BQ;
        private PayGenModel KA;
        private PayGenModel SPLIT;
        private PayGenModel HOST;
        private PayGenModel DS;
        private PayGenModel XOH;
        private PayGenModel ROTATE;
        private PayGenModel RANDOM;
        private PayGenModel ST;
        private PayGenModel XFF;
        private PayGenModel XFH;
        private PayGenModel PC;
        private PayGenModel UPGRADE;
        private int ST_TIMER;
        private string urlhost;
    }
}
