/*
 * V2RayWindow-based editor with a text editor and an error box, holding a V2RayModel DbSet and a
 * remarks string.
 */
using System.Windows;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.Utils;

namespace NorbeRo.UI.Window {
    public partial class JsonEditorWindow : V2RayWindow {
        private DbSet<V2RayModel> db;
        private string _remarks;
    }
}
