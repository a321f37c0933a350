/*
 * Tests the profile tables through the shared database context. DbFixture points the database path
 * at a new temp file and calls Defaults.InitDatabase once, and the "db" collection makes every
 * class tagged with it share that fixture and run one after another. Tests add rows through the
 * context, call InitDatabase again before reading back, and remove rows through the DAO Delete
 * methods. Rows from earlier tests stay in the file, so assertions compare counts and relative
 * order, not absolute values.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Utils;
using Xunit;

namespace NorbeRo.Tests
{
    /// <summary>A fresh database file under the temp folder, opened the way App opens it.</summary>
    public class DbFixture : IDisposable
    {
        public DbFixture()
        {
            // A GUID in the file name gives each run its own empty database, so leftovers from
            // earlier runs cannot shift the counts.
            Settings.Default.DatabasePath = Path.Combine(Path.GetTempPath(), "norbero-" + Guid.NewGuid() + ".db");
            Defaults.InitDatabase();
        }

        /// <summary>
        /// Reads Defaults.DbContext at dispose time, so it disposes whichever context the last
        /// InitDatabase call left there.
        /// </summary>
        public void Dispose() => Defaults.DbContext.Dispose();
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture> { }

    [Collection("db")]
    public class V2RayProfileTests
    {
        internal static V2RayModel Add(string remark)
        {
            var db = Defaults.DbContext;
            var p = new V2RayModel {Protocol = "vmess", Remark = remark, Hostname = "example.org", Port = 443,
                UserId = Guid.NewGuid().ToString(), Pos = db._selectCount()};
            db.V2RayModels.Add(p);
            db.SaveChanges();
            return p;
        }

        [Fact]
        public void AddedProfilesAreListedInPosOrderAndCounted()
        {
            var before = Defaults.DbContext._selectCount();
            var a = Add("first");
            var b = Add("second");
            Assert.Equal(before + 2, Defaults.DbContext._selectCount());
            var ids = Defaults.DbContext.V2RayModels.OrderBy(p => p.Pos).Select(p => p.Id).ToList();
            // Only the order of a and b is checked, since rows added by other tests in the shared
            // file are in the list too.
            Assert.True(ids.IndexOf(a.Id) < ids.IndexOf(b.Id));
        }

        [Fact]
        public void EditOfACloneIsSavedAndReadBack()
        {
            var p = Add("old");
            var edit = (V2RayModel) p.Clone();
            edit.Remark = "new";
            // The clone is a separate object, so editing it leaves the tracked entity untouched
            // until SetValues copies its values onto that entity's entry.
            Assert.Equal("old", p.Remark);
            Defaults.DbContext.Entry(p).CurrentValues.SetValues(edit);
            Defaults.DbContext.SaveChanges();
            Defaults.InitDatabase();
            Assert.Equal("new", Defaults.DbContext.V2RayModels.Find(p.Id).ProfileName);
        }

        [Fact]
        public void RemoveDeletesOnlyThatProfileAndIgnoresMissingIds()
        {
            var keep = Add("keep");
            var gone = Add("gone");
            new V2RayDao().Delete(gone.Id);
            // Deleting the same id a second time must return without throwing.
            new V2RayDao().Delete(gone.Id);
            Assert.Null(Defaults.DbContext.V2RayModels.Find(gone.Id));
            Assert.NotNull(Defaults.DbContext.V2RayModels.Find(keep.Id));
            Assert.Null(Defaults.DbContext.V2RayModels.Find(-1));
        }

        [Fact]
        public void EncryptedFieldsAreCiphertextOnDisk()
        {
            var p = Add("secret-remark");
            // A separate raw connection reads the column as stored, bypassing the context, so the
            // plaintext must not appear there, while a read through a reopened context must still
            // give it back.
            using (var conn = new SqliteConnection("Data Source=" + Settings.Default.DatabasePath))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT Remark FROM V2RayModels WHERE Id = $id";
                cmd.Parameters.AddWithValue("$id", p.Id);
                var stored = (string) cmd.ExecuteScalar();
                Assert.DoesNotContain("secret", stored);
            }
            Defaults.InitDatabase();
            Assert.Equal("secret-remark", Defaults.DbContext.V2RayModels.Find(p.Id).Remark);
        }
    }

    [Collection("db")]
    public class SshProfileTests
    {
        [Fact]
        public void AddEditListAndRemove()
        {
            var db = Defaults.DbContext;
            var p = new SshModel {ProfileName = "ssh", Host = "example.org", Port = 22, Username = "u", Password = "pw"};
            db.SshModels.Add(p);
            db.SaveChanges();
            p.Port = 2222;
            // The second SaveChanges writes the Port change because the context still tracks p
            // after the first save.
            db.SaveChanges();
            Defaults.InitDatabase();
            var read = Defaults.DbContext.SshModels.Single(s => s.Id == p.Id);
            Assert.Equal(2222, read.Port);
            Assert.Equal("pw", read.Password);
            new SshDao().Delete(p.Id);
            new SshDao().Delete(p.Id);
            Assert.Null(Defaults.DbContext.SshModels.Find(p.Id));
        }
    }
}
