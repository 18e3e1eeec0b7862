/*
 * Checks two behaviours of the domain classes with no database involved: that a Transaction's
 * addCompte accepts no more than two accounts, and the exact text each entity's ToString produces.
 */
using FakeBank_DAL.Domains;
using System;
using Xunit;

namespace FakeBank.Tests
{
    public class DomainsTests
    {
        [Fact]
        public void AddCompte_KeepsAtMostTwoAccounts()
        {
            var t = new Transaction();
            var first = new CompteCheque { Numero = "1" };
            var second = new CompteEpargne { Numero = "2" };

            t.addCompte(first);
            t.addCompte(second);
            // The third account should be dropped without an error, because the assertion expects
            // exactly the first two, in the order they were added.
            t.addCompte(new CompteCheque { Numero = "3" });

            Assert.Equal(new Compte[] { first, second }, t.Comptes);
        }

        [Fact]
        public void ToString_PrintsFieldsAndKindOfAccount()
        {
            Assert.Equal("CompteEpargne : CompteId=1, Numero=10, Solde=200, TypeEpargne=retraite",
                new CompteEpargne { CompteId = 1, Numero = "10", Solde = 200, TypeEpargne = "retraite" }.ToString());
            Assert.Equal("CompteCheque : CompteId=2, Numero=20, Solde=50, ValeurDeLaFacilité=10",
                new CompteCheque { CompteId = 2, Numero = "20", Solde = 50, ValeurDeLaFacilité = 10 }.ToString());

            Transaction t = new Transaction { TransactionId = 3, Montant = 10, Sens = "in", DateTransaction = new DateTime(2026, 12, 13) };
            // The expected text appends DateTransaction's own ToString, so the assertion follows
            // the current culture's date format instead of fixed text.
            Assert.Equal("Transaction : TransactionId=3, Montant=10, Sens=in, DateTransaction=" + t.DateTransaction, t.ToString());
        }
    }
}
