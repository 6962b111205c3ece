namespace ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography
{
    internal struct vit_ctx
    {
		/// <summary>
		/// Arrays are shared between struct copies, so by-value passing still updates them.
		/// </summary>
		public uint[] k;         // 3 Faltung-Komponenten
		public uint[] ki;	     // 3 Regelkomponenten bei Cipher-Reg-Schl?ssel
		public uint[] ercon;	 // Rundenschl?ssel bei En- und
		public uint[] drcon;	 // Decryption, NMBR+1 x 32 Bit
    } 
}
