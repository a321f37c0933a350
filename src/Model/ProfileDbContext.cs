/*
 * The program's SQLite database. The file path comes from Settings.DatabasePath; every [Encrypted]
 * property is stored as AES ciphertext through the DataEncryption provider.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.DataEncryption;
using Microsoft.EntityFrameworkCore.DataEncryption.Providers;
using NorbeRo.Properties;

namespace NorbeRo.Model {
    public class ProfileDbContext : DbContext {
        /// <summary>
        /// A 32-byte SHA-256 hash of the fixed text built from the two nameof values, so AES runs
        /// with a 256-bit key; renaming the namespace or this class changes the key and leaves
        /// stored ciphertext unreadable.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(nameof(NorbeRo) + nameof(ProfileDbContext)));

        public DbSet<V2RayModel> V2RayModels { get; set; }
        public DbSet<SshModel> SshModels { get; set; }
        public DbSet<ProxyModel> ProxyModels { get; set; }

        /// <summary>SELECT COUNT over the V2Ray profiles.</summary>
        public int _selectCount() => V2RayModels.Count();

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) {
            // DatabasePath already returns a full path, resolved against the program folder.
            optionsBuilder.UseSqlite("Data Source=" + Settings.Default.DatabasePath);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder) {
            // Adds converters only to [Encrypted] properties, such as SshModel.Password; other
            // columns stay plain.
            modelBuilder.UseEncryption(new AesProvider(Key));
        }
    }

    public class V2RayDao {
        public void Delete(int id) {
            // Uses the shared context, so Defaults.InitDatabase must have run first.
            var db = Utils.Defaults.DbContext;
            var profile = db.V2RayModels.Find(id);
            // An id with no row is a silent no-op; Find looks at tracked entities before it
            // queries the database.
            if (profile == null) return;
            db.V2RayModels.Remove(profile);
            db.SaveChanges();
        }
    }

    public class SshDao {
        public void Delete(int id) {
            var db = Utils.Defaults.DbContext;
            var profile = db.SshModels.Find(id);
            if (profile == null) return;
            db.SshModels.Remove(profile);
            db.SaveChanges();
        }
    }
}
