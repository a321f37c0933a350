/*
 * Adds a V2Ray profile (new V2RayDialog()) or edits one (new V2RayDialog(profile)). The fields are
 * edited on a clone and copied to the profile only when saved.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.Utils;

namespace NorbeRo.UI.Dialog
{
    public class V2RayDialog : StackPanel
    {
        /// <summary>
        /// Each name becomes a label and a text box bound to that property of the clone;
        /// TextBox.Text binds two-way by default and writes back when the box loses focus.
        /// </summary>
        private static readonly string[] Fields =
        {
            nameof(V2RayModel.Remark), nameof(V2RayModel.Protocol), nameof(V2RayModel.Hostname), nameof(V2RayModel.Port),
            nameof(V2RayModel.UserId), nameof(V2RayModel.AlterId), nameof(V2RayModel.Password), nameof(V2RayModel.EncryptMethod),
            nameof(V2RayModel.Flow), nameof(V2RayModel.TransferProtocol), nameof(V2RayModel.FakeType), nameof(V2RayModel.Host),
            nameof(V2RayModel.Path), nameof(V2RayModel.TlsType), nameof(V2RayModel.SNI), nameof(V2RayModel.Alpn),
            nameof(V2RayModel.FingerPrint), nameof(V2RayModel.PubKey), nameof(V2RayModel.ShortId), nameof(V2RayModel.SpiderX)
        };

        public event SshDialog.SaveHandler OnSave;

        private readonly V2RayModel _profile;
        private readonly V2RayModel _edit;
        /// <summary>
        /// Each dialog has a key of its own, so Close shuts only this dialog's window.
        /// </summary>
        private readonly object _identifier = new object();

        /// <summary>
        /// A new profile has Id 0, which Save takes as not yet stored.
        /// </summary>
        public V2RayDialog() : this(new V2RayModel {Protocol = "vmess", TransferProtocol = "tcp"})
        {
        }

        public V2RayDialog(V2RayModel profile)
        {
            _profile = profile;
            // Edits go to the clone, so cancelling leaves the passed profile as it was.
            _edit = (V2RayModel) profile.Clone();
            foreach (var field in Fields)
            {
                Children.Add(new TextBlock {Text = field});
                var box = new TextBox();
                // For a numeric property such as Port, text that does not convert leaves the
                // clone's old value in place.
                box.SetBinding(TextBox.TextProperty, new Binding(field) {Source = _edit});
                Children.Add(box);
            }
            var mux = new CheckBox {Content = nameof(V2RayModel.UseMux)};
            mux.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(V2RayModel.UseMux)) {Source = _edit});
            Children.Add(mux);
            Children.Add(DialogButtons.Create(Save, () => Close(false)));
        }

        private void Save()
        {
            var db = Defaults.DbContext;
            if (_profile.Id == 0)
            {
                // Pos is the count before adding, so with three stored profiles the new one gets
                // Pos 3.
                _edit.Pos = db._selectCount();
                // The clone itself is stored, so _profile still has Id 0 afterwards.
                db.V2RayModels.Add(_edit);
            }
            else
                db.Entry(_profile).CurrentValues.SetValues(_edit);
            db.SaveChanges();
            Close(true);
        }

        private void Close(bool ok)
        {
            DialogHost.Close(_identifier, ok);
            // Also raised on cancel, with false, so handlers must check the flag.
            OnSave?.Invoke(ok);
        }

        public void ShowDialog() => DialogHost.Show(this, _identifier, null, null);
    }

    internal static class DialogButtons
    {
        /// <summary>
        /// Cancel is added before Save, so it sits on the left in the right-aligned row.
        /// </summary>
        public static UIElement Create(System.Action save, System.Action cancel)
        {
            var panel = new StackPanel {Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right};
            var cancelButton = new Button {Content = "Cancel", Margin = new Thickness(4)};
            cancelButton.Click += (s, e) => cancel();
            var saveButton = new Button {Content = "Save", Margin = new Thickness(4)};
            saveButton.Click += (s, e) => save();
            panel.Children.Add(cancelButton);
            panel.Children.Add(saveButton);
            return panel;
        }
    }
}
