/*
 * Exposes three observable collections, one for each profile type, through getter-only properties
 * backed by private fields.
 */
using System.Collections.ObjectModel;
using NorbeRo.Model;

namespace NorbeRo.Test
{
    public class AdapterDataTest
    {
        private ObservableCollection<V2RayModel> _v2RayItems;
        private ObservableCollection<SshModel> _sshItems;
        private ObservableCollection<ProxyModel> _proxyItems;

        public ObservableCollection<V2RayModel> V2RayItems => _v2RayItems;

        public ObservableCollection<SshModel> SshItems => _sshItems;

        public ObservableCollection<ProxyModel> ProxyItems => _proxyItems;
    }
}
