/*
 * The Entity Framework context over the catalogue: tables are named as the domain classes and
 * columns as their properties. Playlists and tracks meet in the PlaylistTrack table. Invoice lines
 * stay out of the model. The database is made by db/chinook.sql, never by Entity Framework.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using Chinook.Core.Domain;
using MySql.Data.Entity;

namespace Chinook.Infrastructure.Repository
{
    [DbConfigurationType(typeof(MySqlEFConfiguration))]
    public class ChinookContext : DbContext
    {
        static ChinookContext()
        {
            Database.SetInitializer<ChinookContext>(null);
        }

        public ChinookContext()
            : base("name=Chinook")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Ignore<InvoiceLine>();
            modelBuilder.Entity<Playlist>()
                .HasMany(p => p.Tracks)
                .WithMany(t => t.Playlists)
                .Map(m => m.ToTable("PlaylistTrack").MapLeftKey("PlaylistId").MapRightKey("TrackId"));
        }
    }
}
