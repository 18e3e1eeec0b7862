using System.Collections.Generic;

namespace FakeBank_DAL.Reposity
{
    //<T> Accepte tout les type de données qu'on défini
    //Toutes les opérations pour exécuter une action de DB

    //définition de T dans la classe
    public interface IGenericReposity<T> where T : class
    {
        //déclarations des méthodes ici

        bool Create(T c);
        /// <summary>
        /// Lookup uses the integer primary key; returns null when no row matches.
        /// </summary>
        T FindById(int id);
        List<T> FindAll();
        /// <summary>
        /// Create, Update and Delete return false on failure instead of throwing.
        /// </summary>
        bool Update(T c);
        bool Delete(T d);
        //Pas de propriété car ces fonctions seront appelées par toutes les classes
    }
}
