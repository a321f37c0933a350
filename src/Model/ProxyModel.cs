/*
 * One saved HTTP proxy profile as an Entity Framework Core entity.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace NorbeRo.Model {
    public class ProxyModel : ViewModelBase {
        public int Id { get; set; }
        public int Pos { get; set; }
        public string ProfileName { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public bool Locked { get; set; }

        [NotMapped]
        public bool IsSelected { get; set; }
    }
}
