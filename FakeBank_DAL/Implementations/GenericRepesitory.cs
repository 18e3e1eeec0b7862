using FakeBank_DAL.Infrastructure;
using FakeBank_DAL.Reposity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace FakeBank_DAL.Implementations
{
    // où T est un Type générique et implémente la classe
    public class GenericRepesitory<T> : IGenericReposity<T> where T : class

    {
        /// <summary>
        /// Reassigned on every call from that call's own context; it must not be used after the
        /// context is disposed.
        /// </summary>
        private DbSet<T> DbSetEntity; //T pour le type de la classe

        public bool Create(T c)
        {
            bool retour = false;
            try
            {
                // A fresh context per call, so nothing is tracked between calls and each entity
                // arrives detached.
                using (FakeBankDBContext ctx = new FakeBankDBContext())
                {
                    this.DbSetEntity = ctx.Set<T>();

                    //surveille d'éventuel changement en DB
                    DbSetEntity.Attach(c);

                    //pour dire que c'est un create
                    //EntityState => indique l'action, ici .Added
                    ctx.Entry(c).State = EntityState.Added;

                    // Exceptions here, such as constraint or concurrency errors, are caught below
                    // and turned into false.
                    ctx.SaveChanges();
                    retour = true;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("LOG : Attention, il y a eu l'exception : " + exp.Message);

            }
            return retour;
        }

        public T FindById(int id)
        {
            T retour = null; //Retourne un type T
            

            using (FakeBankDBContext ctx = new FakeBankDBContext()) 
            {
                this.DbSetEntity = ctx.Set<T>();
                // Find takes a single key value, so T must have one integer key. Returns null when
                // nothing matches. Lazy navigation properties cannot load after the context is
                // disposed.
                retour = DbSetEntity.Find(id); //Find trouve l'id de la classe
            }
            return retour;
        }

        public List<T> FindAll()
        {
            // Stays null only if the query throws; an empty table gives an empty list.
            List<T> retour = null; //Retourne un type T

            using (FakeBankDBContext ctx = new FakeBankDBContext())
            {
                this.DbSetEntity = ctx.Set<T>();
                // Skips change scanning since the list is only read; AsNoTracking also returns
                // entities the context does not keep.
                ctx.Configuration.AutoDetectChangesEnabled = false;
                
                //AsNoTracking désactive temporairement le listener, le temps de faire la requête. 
                retour = DbSetEntity.AsNoTracking().ToList();

                //AsNoTracking : Another option in this scenario was to use the DbSet<T>.AsNoTracking method,
                //which allows to retrieve the data, but leaves the changes tracking mechanism deactivated.
            }

            return retour;
        }

        public bool Update(T c)
        {
            bool retour = false;
            
            try
            {
                using (FakeBankDBContext ctx = new FakeBankDBContext())
                {
                    this.DbSetEntity = ctx.Set<T>();

                    //surveille d'éventuel changement en DB
                    DbSetEntity.Attach(c);

                    //pour dire que c'est un update
                    //EntityState => indique l'action, ici .Modified
                    ctx.Entry(c).State = EntityState.Modified;
                    ctx.SaveChanges();
                    retour = true;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("LOG : Attention il y a eu l'exception " + exp.Message);
            }

            return retour;
        }

        public bool Delete(T c)
        {
            bool retour = false;

            try
            {
                using (FakeBankDBContext ctx = new FakeBankDBContext())
                {
                    this.DbSetEntity = ctx.Set<T>();

                    //surveille d'éventuel changement en DB
                    DbSetEntity.Attach(c);

                    //pour dire que c'est un delete
                    //EntityState => indique l'action, ici .Deleted
                    ctx.Entry(c).State = EntityState.Deleted;

                    ctx.SaveChanges();
                    retour = true;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("LOG : Attention, il y a l'exception :" + exp.Message);
            }
            return retour;
        }
    }
}
