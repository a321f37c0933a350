/*
 * One saved SSH profile as an Entity Framework Core entity: the server, its login and the optional
 * HTTP proxy that SshService reads into its SshData. The password is stored encrypted.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NorbeRo.Model {
    public class SshModel : ViewModelBase {
        public int Id { get; set; }
        public int Pos { get; set; }
        public string ProfileName { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        [Encrypted]
        public string Password { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public bool Locked { get; set; }

        [NotMapped]
        public bool IsSelected { get; set; }
    }
}
