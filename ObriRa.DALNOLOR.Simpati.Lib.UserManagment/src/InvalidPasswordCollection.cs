/*
 * InvalidPasswordCollection keys forbidden passwords by their clear text, loads every stored entry
 * from the database and passes the whole collection to BusinessLayer to save it.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {

    public class InvalidPasswordCollection : KeyedCollection<String, InvalidPassword> {
        private readonly BusinessLayer _business = new BusinessLayer();

        #region Constructors

        public InvalidPasswordCollection() {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The default string comparer is case-sensitive, so "Abc" and "abc" are separate keys,
        /// while an exact duplicate makes Add throw.
        /// </summary>
        protected override String GetKeyForItem(InvalidPassword upInvalidPassword) {
            return upInvalidPassword.PasswordClear;
        }

        #endregion

        #region Public Methods

        public void LoadFromDb() {

            DataTable dtInvalidPasswords = _business.GetInvalidPasswordAll();

            // Rows are added to the existing items, so a second load throws on the first repeated
            // text.
            for(int i = 0; i < dtInvalidPasswords.Rows.Count; i++) {
                Add(new InvalidPassword(dtInvalidPasswords.Rows[i]));
            }
        }

        public Return Update() {
            return _business.SetInvalidPasswordsCollection(this);
        }
        #endregion
    }
}
