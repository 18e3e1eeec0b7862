/*
 * Runs the generic repository against a real SQLite database. Each test writes rows through a
 * repository typed on a concrete entity. It then reads them back, often through the shared
 * repository typed on the base Compte, to check that the stored kind of account is recovered. Rows
 * are looked up by the ids the entities hold after Create, because the file keeps rows from
 * earlier runs.
 */
using FakeBank_DAL.Domains;
using FakeBank_DAL.Implementations;
using FakeBank_DAL.Reposity;
using Microsoft.Data.Sqlite;
using System;
using Xunit;

namespace FakeBank.Tests
{
    // One class, so that these tests, which share the database file FakeBank.db, never run in
    // parallel. The file lives on between runs: no test counts on an empty table.
    public class GenericRepesitoryTests
    {
        /// <summary>
        /// Typed on the base class, so its reads can return whichever subclass was stored,
        /// including rows written by a typed repository.
        /// </summary>
        private readonly IGenericReposity<Compte> comptes = new GenericRepesitory<Compte>();

        [Fact]
        public void Create_CompteEpargne_ComesBackFromFindById()
        {
            CompteEpargne compte = new CompteEpargne { Numero = "10", Solde = 200, TypeEpargne = "retraite" };

            Assert.True(new GenericRepesitory<CompteEpargne>().Create(compte));

            // IsAssignableFrom checks that the row comes back as a CompteEpargne and not as a
            // plain Compte, then casts it for the field checks.
            CompteEpargne found = Assert.IsAssignableFrom<CompteEpargne>(comptes.FindById(compte.CompteId));
            Assert.Equal(("10", 200m, "retraite"), (found.Numero, found.Solde, found.TypeEpargne));
        }

        [Fact]
        public void FindAll_Compte_ListsBothKinds()
        {
            CompteCheque cheque = new CompteCheque { Numero = "20", Solde = 50.25m, ValeurDeLaFacilité = 10 };
            CompteEpargne epargne = new CompteEpargne { Numero = "21", Solde = 0, TypeEpargne = "livret" };
            Assert.True(new GenericRepesitory<CompteCheque>().Create(cheque));
            Assert.True(new GenericRepesitory<CompteEpargne>().Create(epargne));

            var all = comptes.FindAll();

            // Each row is matched by id as well as by values, because the table may hold accounts
            // with the same numbers from earlier runs.
            Assert.Contains(all, c => c is CompteCheque cc && cc.CompteId == cheque.CompteId && cc.Solde == 50.25m && cc.ValeurDeLaFacilité == 10);
            Assert.Contains(all, c => c is CompteEpargne ce && ce.CompteId == epargne.CompteId && ce.TypeEpargne == "livret");
        }

        [Fact]
        public void Create_Transaction_ComesBackFromFindAllAndFindById()
        {
            IGenericReposity<Transaction> transactions = new GenericRepesitory<Transaction>();
            Transaction t = new Transaction { Montant = 10, Sens = "in", DateTransaction = new DateTime(2026, 12, 13, 10, 30, 15) };

            Assert.True(transactions.Create(t));

            Assert.Contains(transactions.FindAll(), x => x.TransactionId == t.TransactionId && x.Montant == 10);
            Transaction found = transactions.FindById(t.TransactionId);
            // Comparing the whole DateTime shows that the seconds (15 here) survive the round
            // trip.
            Assert.Equal(("in", t.DateTransaction), (found.Sens, found.DateTransaction));
        }

        [Fact]
        public void Create_TransactionWithTwoComptes_SavesBothLinks()
        {
            CompteCheque cheque = new CompteCheque { Numero = "40", Solde = 100 };
            CompteEpargne epargne = new CompteEpargne { Numero = "41", Solde = 100 };
            Assert.True(new GenericRepesitory<CompteCheque>().Create(cheque));
            Assert.True(new GenericRepesitory<CompteEpargne>().Create(epargne));
            // Both accounts were created first so that they have ids for the link rows.
            Transaction t = new Transaction { Montant = 30, Sens = "virement", DateTransaction = DateTime.Now };
            t.addCompte(cheque);
            t.addCompte(epargne);

            Assert.True(new GenericRepesitory<Transaction>().Create(t));

            using (SqliteConnection cnx = new SqliteConnection("Data Source=FakeBank.db"))
            {
                cnx.Open();
                // The inner ORDER BY sorts the ids before group_concat joins them. The expected
                // text puts cheque first, which relies on cheque, created first, having the lower
                // id: ids 7 and 8 give "7,8".
                SqliteCommand links = new SqliteCommand("SELECT group_concat(Compte_CompteId) FROM (SELECT Compte_CompteId FROM CompteTransactions WHERE Transaction_TransactionId = @id ORDER BY 1)", cnx);
                links.Parameters.AddWithValue("@id", t.TransactionId);
                Assert.Equal(cheque.CompteId + "," + epargne.CompteId, links.ExecuteScalar());
            }
        }

        [Fact]
        public void Update_ChangesStoredCompte_AndFailsForMissingRow()
        {
            IGenericReposity<CompteCheque> cheques = new GenericRepesitory<CompteCheque>();
            CompteCheque compte = new CompteCheque { Numero = "50", Solde = 100, ValeurDeLaFacilité = 5 };
            Assert.True(cheques.Create(compte));

            compte.Solde = 150;
            Assert.True(cheques.Update(compte));
            Assert.Equal(150m, comptes.FindById(compte.CompteId).Solde);

            // Id -1 matches no stored row, so Update should return false rather than throw.
            Assert.False(cheques.Update(new CompteCheque { CompteId = -1, Numero = "51" }));
        }

        [Fact]
        public void Delete_RemovesCompte()
        {
            IGenericReposity<CompteEpargne> epargnes = new GenericRepesitory<CompteEpargne>();
            CompteEpargne compte = new CompteEpargne { Numero = "60", Solde = 1 };
            Assert.True(epargnes.Create(compte));

            Assert.True(epargnes.Delete(compte));

            // FindById should return null, not throw, for an id with no row.
            Assert.Null(comptes.FindById(compte.CompteId));
        }
    }
}
