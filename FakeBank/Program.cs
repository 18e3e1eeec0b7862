/*
 * Console harness for the data access layer's generic repository. Each helper creates a
 * GenericRepesitory for one domain type, uses it through the IGenericReposity interface, calls
 * Create, FindAll or FindById on it, and prints the result. Main runs only the saving-account
 * create test and then waits for a key, so the other helpers run only if they are called from
 * Main.
 */
using FakeBank_DAL.Domains;
using FakeBank_DAL.Implementations;
using FakeBank_DAL.Reposity;
using System;

namespace FakeBank
{
 
    class Program
    {
        static void Main(string[] args)
        {
            Test_DAL_Create_CompteEpargne();
            // Keeps the console window open until a key is pressed, so the printed output can be
            // read.
            Console.ReadKey();
        }



        #region Test the DAL
        private static void Test_DAL_Create_Transaction()
        {
            Console.WriteLine("==== Testing Create Transaction  =====");
            IGenericReposity<Transaction> transactionDAL = new GenericRepesitory<Transaction>();
            // Create returns a bool, which is printed as True or False; no identifier is passed,
            // so only the amount, direction and current time are given.
            bool R = transactionDAL.Create(new Transaction { Montant = 10, Sens = "in", DateTransaction = DateTime.Now});
            Console.WriteLine(R);
        }
        private static void Test_DAL_Create_CompteCheque()
        {
            Console.WriteLine("==== Testing Create Compte  =====");
            IGenericReposity<CompteCheque> compteChequeDAL = new GenericRepesitory<CompteCheque>();
            bool R = compteChequeDAL.Create(new CompteCheque { Numero = "10", Solde = 200, ValeurDeLaFacilité = 10 });
            Console.WriteLine(R);
        }
        private static void Test_DAL_Create_CompteEpargne()
        {
            Console.WriteLine("==== Testing Create Compte  =====");
            IGenericReposity<CompteEpargne> compteEpargneDAL = new GenericRepesitory<CompteEpargne>();
            // Uses the same Numero value as the cheque-account test, so running both tests writes
            // two accounts with number "10".
            bool R = compteEpargneDAL.Create(new CompteEpargne { Numero = "10", Solde = 200,TypeEpargne="retraite" });
            Console.WriteLine(R);
        }


        private static void Test_DAL_FindAll_Transaction()
        {
            Console.WriteLine("==== Testing FindAll Transaction =====");
            IGenericReposity<Transaction> transactionDAL = new GenericRepesitory<Transaction>();

            // Each entity is printed through its ToString, so the output format depends on the
            // domain class.
            foreach (var item in transactionDAL.FindAll())
                Console.WriteLine(item);
        }
        private static void Test_DAL_FindAll_Compte()
        {
            Console.WriteLine("==== Testing FindAll Compte =====");
            IGenericReposity<Compte> compteDAL = new GenericRepesitory<Compte>();

            foreach (var item in compteDAL.FindAll())
                Console.WriteLine(item);
        }
        private static void Test_DAL_FindById_Transaction()
        {
            Console.WriteLine("==== Testing FindById Transaction =====");
            IGenericReposity<Transaction> transactionDAL = new GenericRepesitory<Transaction>();
            // Looks up the entity with key 1; the result is printed only when it is not null, so a
            // missing row prints nothing after the header.
            Transaction R = transactionDAL.FindById(1);

            if (R != null)
                Console.WriteLine(R);

        }
        private static void Test_DAL_FindById_Compte()
        {
            Console.WriteLine("==== Testing FindById Compte =====");
            IGenericReposity<Compte> compteDAL = new GenericRepesitory<Compte>();
            Compte R = compteDAL.FindById(1);

            if (R != null)
                Console.WriteLine(R);

        }
        #endregion

    }
}
