/*
 * InvalidPassword is one entry in a list of forbidden clear-text passwords. It is built empty, by
 * looking up a text, or from a data row. Set stores the entry and takes the id that comes back.
 */
using System;
using System.ComponentModel;
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {

    public class InvalidPassword {
        private readonly BusinessLayer _business = new BusinessLayer();

        private string _sPasswordClear = String.Empty;

        #region Properties

        public Int64 Id { get; private set; }

        /// <summary>
        /// Bindable marks the text for data binding in a UI.
        /// </summary>
        [Bindable(true)]
        public String PasswordClear { get { return _sPasswordClear; } set { _sPasswordClear = value; } }

        #endregion

        #region Constructors

        public InvalidPassword() {
            Id = -1;
            PasswordClear = String.Empty;
        }

        /// <summary>
        /// A text that is already stored loads its row and id. An unknown text gives an unsaved
        /// entry with Id -1 rather than throwing.
        /// </summary>
        public InvalidPassword(String sPasswordClear) {
            var dtInvalidPasswords = _business.GetInvalidPassword(sPasswordClear);

            if(dtInvalidPasswords.Rows.Count > 0) {

                LoadInvalidPassword(dtInvalidPasswords);

            }
            else {

                Id = -1;
                PasswordClear = sPasswordClear;

            }
        }

        public InvalidPassword(DataRow drInvalidPassword) {
            // Clone copies only the schema and ImportRow copies the row, so a single row reuses
            // LoadInvalidPassword.
            var dtInvalidPassword = drInvalidPassword.Table.Clone();
            dtInvalidPassword.ImportRow(drInvalidPassword);
            LoadInvalidPassword(dtInvalidPassword);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The fields are reset first, an empty table throws resInvalidPasswordNotFound, and with
        /// several rows the last one wins.
        /// </summary>
        private void LoadInvalidPassword(DataTable dtInvalidPasswords) {
            Id = -1;
            PasswordClear = String.Empty;

            if(dtInvalidPasswords.Rows.Count < 1) {
                throw new Exception(Properties.Resources.resInvalidPasswordNotFound);
            }

            foreach(DataRow drInvalidPasswords in dtInvalidPasswords.Rows) {
                Id = (Int64)drInvalidPasswords[TableColumnNamesInvalidPasswords.InvalidPasswordId];
                PasswordClear = (String)drInvalidPasswords[TableColumnNamesInvalidPasswords.InvalidPasswordClear];
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Id is updated only when the save succeeds.
        /// </summary>
        public Return Set() {
            var returnObject = _business.SetInvalidPassword(this);

            if(returnObject.Successful) {
                Id = returnObject.Data;
            }

            return returnObject;
        }

        #endregion
    }
}
