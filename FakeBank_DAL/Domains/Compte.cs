using System.Collections.Generic;

namespace FakeBank_DAL.Domains
{
    //abstract => Classe abstraite. Il ne peut pas avoir d'objet directement instancié par 
    //la classe abstraite, mais on peut instancier des classes
    //qui héritent de cette classe
    public abstract class Compte
    {
        public int CompteId { get; set; }
        public string Numero { get; set; }
        
        public decimal Solde { get; set; }

        /// <summary>
        /// Many-to-many link with Transaction; virtual lets Entity Framework load it lazily through
        /// a proxy.
        /// </summary>
        public virtual List<Transaction> Transactions { get; set; }

        /// <summary>
        /// Id, number and balance, which the derived accounts extend; touches no navigation property,
        /// since the context is disposed by the time a row is printed.
        /// </summary>
        public override string ToString()
        {
            return "CompteId=" + CompteId + ", Numero=" + Numero + ", Solde=" + Solde;
        }
    }

    /// <summary>
    /// Stored in the same Comptes set as CompteCheque; Entity Framework tells the two apart by
    /// type.
    /// </summary>
    public class CompteEpargne : Compte
    {
        public string TypeEpargne { get; set; }

        public override string ToString()
        {
            return "CompteEpargne : " + base.ToString() + ", TypeEpargne=" + TypeEpargne;
        }
    }

    public class CompteCheque : Compte
    {
        public decimal ValeurDeLaFacilité { get; set; }

        public override string ToString()
        {
            return "CompteCheque : " + base.ToString() + ", ValeurDeLaFacilité=" + ValeurDeLaFacilité;
        }
    }
}
