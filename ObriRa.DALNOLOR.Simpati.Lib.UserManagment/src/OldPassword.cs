/*
 * OldPassword is one entry in a user's password history, holding a user id, a stored hash and a
 * creation date loaded from a data row. Set adds the entry through SetPasswordToOldPasswordList.
 * Having no access modifier, the class is internal to this assembly.
 */
using System;
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {
    class OldPassword {
        private readonly BusinessLayer _business = new BusinessLayer();

        #region Properties

        public long UserId { get; set; }

        public string Md5Hash { get; set; }

        public DateTime CreatedDate { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// CreatedDate keeps default(DateTime) on a new entry, since only a loaded row sets it.
        /// </summary>
        public OldPassword() {
            UserId = -1;
            Md5Hash = string.Empty;
        }

        /// <summary>
        /// Clone and ImportRow put the single row into its own table so LoadOldPassword can read
        /// it.
        /// </summary>
        public OldPassword(DataRow drOldPassword) {
            var dtOldPassword = drOldPassword.Table.Clone();
            dtOldPassword.ImportRow(drOldPassword);
            LoadOldPassword(dtOldPassword);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// UserId and the hash are reset first; an empty table throws resOldPasswordNotFound, and
        /// with several rows the last one wins.
        /// </summary>
        private void LoadOldPassword(DataTable dtOldPasswords) {
            UserId = -1;
            Md5Hash = string.Empty;
            

            if(dtOldPasswords.Rows.Count < 1) {
                throw new Exception(Properties.Resources.resOldPasswordNotFound);
            }

            foreach(DataRow drOldPasswords in dtOldPasswords.Rows) {
                UserId = (long)drOldPasswords[TableColumnNamesOldPasswords.UserId];
                Md5Hash = (string)drOldPasswords[TableColumnNamesOldPasswords.Md5Hash];
                CreatedDate = (DateTime)drOldPasswords[TableColumnNamesOldPasswords.CreatedDate];
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike the other Set methods, no returned id is kept here; the result is passed straight
        /// back.
        /// </summary>
        public Return Set() {
            return _business.SetPasswordToOldPasswordList(this);
        }

        #endregion
    }
}
