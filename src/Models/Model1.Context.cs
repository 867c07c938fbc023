/*
 * Entity Framework context over the model named by the Database1Entities connection string. Each
 * DbSet property maps one table.
 */
namespace WebVALLERO.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class Database1Entities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF read the connection string from configuration and fail if it
        /// is absent.
        /// </summary>
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }
        
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing stops Code First from building its own model, so only the model the
            // connection string names is used.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Admin> Admins { get; set; }
        public DbSet<Candidate> Candidates { get; set; }
        public DbSet<NationalAssembly> NationalAssemblies { get; set; }
        public DbSet<ProvincialAssembly> ProvincialAssemblies { get; set; }
        public DbSet<Voter> Voters { get; set; }
    }
}
