using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.Utils;
using System.Windows;
using System.Windows.Controls;

namespace NorbeRo.UI.Dialog {
    /// <summary>Edits an SSH profile; a profile with Id 0 is added when saved.</summary>
    public partial class SshDialog : StackPanel {
        public delegate void SaveHandler(bool ok);

        public event SaveHandler OnSave;

        private readonly SshModel _profile;
        private readonly object _identifier = new object();

        public SshDialog(SshModel profile) {
            InitializeComponent();
            _profile = profile;
            remark_tb.Text = profile.ProfileName;
            host_tb.Text = profile.Host;
            port_tb.Text = profile.Port.ToString();
            username_tb.Text = profile.Username;
            password_tb.Password = profile.Password;
            Children.Add(DialogButtons.Create(Save, () => Close(false)));
        }

        private void Save() {
            if (!int.TryParse(port_tb.Text, out var port)) return;
            _profile.ProfileName = remark_tb.Text;
            _profile.Host = host_tb.Text;
            _profile.Port = port;
            _profile.Username = username_tb.Text;
            _profile.Password = password_tb.Password;
            if (_profile.Id == 0) Defaults.DbContext.SshModels.Add(_profile);
            Defaults.DbContext.SaveChanges();
            Close(true);
        }

        private void Close(bool ok) {
            DialogHost.Close(_identifier, ok);
            OnSave?.Invoke(ok);
        }

        public void ShowDialog() => DialogHost.Show(this, _identifier, null, null);
    }
}
