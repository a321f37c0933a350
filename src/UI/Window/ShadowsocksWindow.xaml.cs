/*
 * V2RayWindow-based Shadowsocks editor: address, port, password, encryption method, and a
 * transport with gRPC, QUIC, host/path and header options. It also has TLS and Reality settings,
 * backed by a V2RayModel DbSet and a header-type list.
 */
using System.Collections.ObjectModel;
using System.Windows;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.Win32;
using NorbeRo.Model;
using NorbeRo.UI.Adapter;
using NorbeRo.UI.Dialog;
using NorbeRo.Utils;
using NorbeRo.Widget;
namespace NorbeRo.UI.Window {
    public partial class ShadowsocksWindow : V2RayWindow {
        private DbSet<V2RayModel> db;
        private readonly ObservableCollection<string> _headerTypeList;
    }
}
