using FakeBank_DAL.Domains;
using Xunit;

namespace FakeBank.Tests
{
    public class TransactionTests
    {
        [Fact]
        public void AddCompte_KeepsAtMostTwoAccounts()
        {
            var t = new Transaction();
            var first = new CompteCheque { Numero = "1" };
            var second = new CompteEpargne { Numero = "2" };

            t.addCompte(first);
            t.addCompte(second);
            t.addCompte(new CompteCheque { Numero = "3" });

            Assert.Equal(new Compte[] { first, second }, t.Comptes);
        }
    }
}
