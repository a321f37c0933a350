/*
 * V2RayWindow-based editor with address, nameserver, public key, user id and password fields,
 * backed by a V2RayModel DbSet.
 */
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Model;
using NorbeRo.UI.Dialog;
using NorbeRo.Utils;

namespace NorbeRo.UI.Window {
    public partial class DnsSshWindow : V2RayWindow {
        private DbSet<V2RayModel> db;
    }
}
