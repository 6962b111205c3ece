/*
 * Chamber holds one chamber row from the database: its database id, its external id, a name and
 * two flags. Data is loaded through BusinessLayer, either by external id or from a row that is
 * already loaded. ChamberCollection keys chambers by ExternalId, loads every stored chamber, sorts
 * by ExternalId and passes the whole set back for saving. Loading a table with no rows throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {

    public class Chamber : IComparable<Chamber> {
        private readonly BusinessLayer _business = new BusinessLayer();

        #region Properties

        public long Id { get; private set; }

        public int ExternalId { get; set; }

        public string Name { get; set; }

        public Boolean EnableUrc { get; set; }

        public Boolean SyncUrc { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// An Id of -1 marks a chamber that has not been saved yet, until Set replaces it with the
        /// id that is returned.
        /// </summary>
        public Chamber() {
            Id = -1;
            ExternalId = -1;
            Name = String.Empty;
            EnableUrc = false;
            SyncUrc = false;
        }

        public Chamber(int iExternalId) {
            // Throws the resChamberNotFound exception from LoadChamber when no row comes back for
            // this external id.
            LoadChamber(_business.GetChamber(iExternalId));
        }

        public Chamber(DataRow drChamber) {
            // Clone copies only the schema and ImportRow copies the row, so the single-row table
            // goes through the same LoadChamber path as a lookup.
            var dtChamber = drChamber.Table.Clone();
            dtChamber.ImportRow(drChamber);
            LoadChamber(dtChamber);
        }

        #endregion

        #region Internal Methods

        private void LoadChamber(DataTable dtChamber) {
            // The defaults are reset before the row check, so a failed load never leaves values
            // from an earlier load.
            Id = -1;
            ExternalId = -1;
            Name = String.Empty;
            EnableUrc = false;
            SyncUrc = false;

            if(dtChamber.Rows.Count < 1) {
                throw new Exception(Properties.Resources.resChamberNotFound);
            }

            // Each row overwrites the fields, so if the table has several rows the last one wins.
            foreach(DataRow drChamber in dtChamber.Rows) {
                Id = (long)drChamber[TableColumnNamesChambers.ChamberId];
                ExternalId = (int)drChamber[TableColumnNamesChambers.ExternalId];
                Name = (string)drChamber[TableColumnNamesChambers.ChamberName];
                EnableUrc = (Boolean)drChamber[TableColumnNamesChambers.EnableUrc];
                SyncUrc = (Boolean)drChamber[TableColumnNamesChambers.SyncUrc];
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Id takes the value of returnObject.Data only when the save succeeds; on failure the old
        /// Id stays.
        /// </summary>
        public Return Set() {
            var returnObject = _business.SetChamber(this);

            if(returnObject.Successful) {
                Id = returnObject.Data;
            }

            return returnObject;
        }


        /// <summary>
        /// Ordering uses ExternalId alone, so List.Sort in ChamberCollection sorts by external id;
        /// a null other throws.
        /// </summary>
        public int CompareTo(Chamber other) {
            return ExternalId.CompareTo(other.ExternalId);
        }

        #endregion
    }


    /// <summary>
    /// Adding a second chamber with an ExternalId already present throws ArgumentException. A key
    /// is taken when the chamber is added, so changing ExternalId afterwards does not re-key it.
    /// </summary>
    public class ChamberCollection : KeyedCollection<int, Chamber> {
        private readonly BusinessLayer _business = new BusinessLayer();

        #region Constructors

        public ChamberCollection() { }

        #endregion

        #region Internal Methods

        protected override int GetKeyForItem(Chamber cChamber) {
            return cChamber.ExternalId;
        }

        #endregion

        #region Public Methods


        public void Sort() {
            // Sort works through the List<Chamber> behind Items using Chamber.CompareTo; if Items
            // is not a List the call does nothing.
            var list = Items as System.Collections.Generic.List<Chamber>;
            if(list != null)
                list.Sort();
        }

        /// <summary>
        /// Rows are added to what the collection already holds, so calling this twice throws on the
        /// first repeated ExternalId.
        /// </summary>
        public void LoadFromDb() {
            var dtChambers = _business.GetChamberAll();

            for(var i = 0; i < dtChambers.Rows.Count; i++) {
                Add(new Chamber(dtChambers.Rows[i]));
            }
        }

        public Return Update() {
            return _business.SetChambersCollection(this);
        }

        #endregion
    }

}
