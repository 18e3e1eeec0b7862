/*
 * Models one money movement: amount, Sens, date and the accounts it touches. The constructor
 * creates the Comptes list so that addCompte can count it before anything is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FakeBank_DAL.Domains
{
    public class Transaction
    {
        public Transaction()
        {
            this.Comptes = new List<Compte>();
        }
        public int TransactionId { get; set; }
        public decimal Montant { get; set; }
        public string Sens { get; set; }
        public DateTime DateTransaction { get; set; }

        public virtual List<Compte> Comptes { get; set; }

        public void addCompte(Compte cmp)
        {
            // Once two accounts are linked, further calls add nothing and report nothing.
            if (this.Comptes.Count < 2)
                this.Comptes.Add(cmp);
        }

        public override string ToString()
        {
            return "Transaction : TransactionId=" + TransactionId + ", Montant=" + Montant + ", Sens=" + Sens + ", DateTransaction=" + DateTransaction;
        }
    }
}
