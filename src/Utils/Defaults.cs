/*
 * Shared instances the program reads everywhere: the one database context.
 */
using NorbeRo.Model;

namespace NorbeRo.Utils
{
    public static class Defaults
    {
        public static ProfileDbContext DbContext { get; set; }

        /// <summary>Opens the database of Settings.DatabasePath and creates its tables if missing.</summary>
        public static void InitDatabase()
        {
            DbContext?.Dispose();
            DbContext = new ProfileDbContext();
            DbContext.Database.EnsureCreated();
        }
    }
}
