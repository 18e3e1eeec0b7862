/*
 * Entity Framework context built from the configuration entry named FakeBankDBContext, exposing
 * transactions, accounts and both account subtypes; the repository creates a new one for each
 * operation.
 */
using FakeBank_DAL.Domains;
using System.Data.Entity;

namespace FakeBank_DAL.Infrastructure
{
    class FakeBankDBContext : DbContext
    {
        public FakeBankDBContext()
            : base("Name=FakeBankDBContext")
        { }

        public DbSet<Transaction> Transactions {get;set;}
        public DbSet<Compte> Comptes { get; set; }
        public DbSet<CompteEpargne> CompteEpargnes { get; set; }
        public DbSet<CompteCheque> CompteCheques { get; set; }
    }
}
