/*
 * Checks license registration codes by decrypting them with a small three-word block cipher keyed
 * from the dongle serial number. The cipher is KryptMaster, which keeps its state in a vit_ctx:
 * vit_key fills the context, decrypt transforms the three words in place, and vit_destroy clears
 * the key words. RegistryMaster parses three hex words from the code, runs those calls in that
 * order, and checks the decrypted middle word against a fixed constant.
 * GetUsingStringAndSimpatiVersion turns the decrypted words into an add-on bit string, which
 * IsAddOnValid combines with per-module registry IDs and a trial-date rule. Every result also
 * leaves a status code in the static m_iFehler, which callers read through MIFehler.
 */
using Microsoft.Win32;
using System;
using ObriRa.DALNOLOR.Simpati.Lib.Config.Properties;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;

namespace ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography
{
    /// <summary>
    /// Block cipher over three 32-bit words, decryption direction only. All transforms change the
    /// passed array in place, so they need arrays of at least three words.
    /// </summary>
    internal class KryptMaster
    {														
	/// <summary>
	/// Round count. decrypt runs this many full rounds plus one final key mix, so the round tables
	/// need NMBR + 1 = 12 entries.
	/// </summary>
	public const int NMBR = 11; 
	public const uint STRT_E = 2827;    /* Starts der Rundenschl?ssel-Erzeugung */
	public const uint STRT_D = 45489;   /* beim Ver- und Entschl?sseln */
	
	/************************************************************************
	 * decrypt()    	     	                  	                            *
	 *---------------------------------------------------------------------*
	 * Eingabe: Input: (128 bit cipher text)                                *
	 *                          c++  (1 word = 32 bit)                     *
	 *                          a[0] (bits  31  - 0 )                      *
	 *                          a[1] (bits  63  - 32)                      *
	 *                          a[2] (bits  95  - 64)                      *
	 *                          a[3] (bits 127  - 96)                       *
	 * Ausgabe: Output: (128 bit plain text)                                *
	 *                          c++  (1 word = 32 bit)                     *
	 *                          a[0] (bits  31  - 0 )                      *
	 *                          a[1] (bits  63  - 32)                      *
	 *                          a[2] (bits  95  - 64)                      *
	 *                          a[3] (bits 127  - 96)                      *
	 *                                                                    *
	 * K-init: K0  = K.b[0]                                               *
	 *         K1  = K.b[1]                                               *
	 *         K2  = K.b[2]                                               *
	 *         K3  = K.b[3]                                               *
	 *                                                                    *
	 * Cipher inverse.                                                    *
	 *                                                                    *
	 * Ausgangsdaten:                                                     *
	 *    ki   Schl?ssel aus vit_key                                      *
	 *    drcon  Rundenschl?ssel aus vit_key                              *
	 *                                                                    */
	    public void decrypt(vit_ctx c, uint[] a)
	    {
		// After the loop i equals NMBR, so the final key mix below uses the last (twelfth) drcon
		// entry.
		int i = 0;
		mu(a);

		// Each round XORs the key words into the block, folding the 16-bit round constant into the
		// high half of word 0 and the low half of word 2, and then applies rho.
		for(i=0; i<NMBR; i++)
		{
		    // Because rndcon_gen keeps constants below 0x10000, shifting by 16 loses no bits and
		    // lands the constant entirely in the upper half.
		    a[0] ^= Convert.ToUInt32(c.ki[0] ^ ((c.drcon[i] ) << 16));
		    a[1] ^= (c.ki[1]); 
		    a[2] ^= Convert.ToUInt32(c.ki[2] ^ c.drcon[i]);

		    rho(a);
		}

		// Output whitening with drcon[NMBR], followed by theta and mu to finish the inverse.
		a[0] ^= Convert.ToUInt32(c.ki[0] ^ ((c.drcon[i]) << 16));
		a[1] ^= (c.ki[1]); 
		a[2] ^= Convert.ToUInt32(c.ki[2] ^ c.drcon[i]);

		theta(a);
		mu(a);
	    }

	

	/* Schl?ssel?bernahme und Rundenschl?sselerzeugung: */
	public void vit_key(vit_ctx c, uint[] key)
	{
	    // Only three key words are read; k keeps the raw key and ki receives the working copy.
	    // vit_ctx is a struct, but its fields are array references, so these writes reach the
	    // caller's arrays.
	    c.ki[0] = c.k[0] = key[0];
	    c.ki[1] = c.k[1] = key[1];
	    c.ki[2] = c.k[2] = key[2];

	    // The decryption key is the raw key passed through theta and then mu, the same order
	    // decrypt uses at its end.
	    theta(c.ki);
	    mu(c.ki);

	    /* Rundenschl?ssel-Erzeugung */
	    rndcon_gen((uint)STRT_E, ref c.ercon);
	    // Fills both 12-entry round tables from their start values; decrypt reads only drcon.
	    rndcon_gen((uint)STRT_D, ref c.drcon);
	}

	/* Destruktor */
	public void vit_destroy(vit_ctx c)
	{
	    // Zeros the three words of k and ki; the round tables are not touched.
	    int i;
	    /* Alles auf 0 setzen: */
	    for(i=0; i<3; i++)
		c.k[i] = c.ki[i] = 0;
	}

	/*
	 *    mu    	    mu-Transformation zum org. Bitstring 
	 *
	 *    Umkehrtransformation zu sich selbst
	 */
	private void mu(uint[] a)
	{
	    int i;
	    // Collects the bits in reversed order into tmp, leaving the input array untouched until
	    // the end.
	    uint[] tmp = new uint[3];
	    tmp[0] = tmp[1] = tmp[2] = 0;

	    // Each pass takes the lowest bit of every word and shifts it into tmp from the right, so
	    // after 32 passes each word is bit-reversed. Words 0 and 2 also trade places. Example:
	    // a[0] = 1 ends as a[2] = 0x80000000. Applying mu twice restores the input.
	    for(i=0; i<32; i++)
	    {    
		tmp[0] <<= 1;
		tmp[1] <<= 1;
		tmp[2] <<= 1;
		if((a[0] & 1) == 1)
		    tmp[2] |= 1;
		if((a[1] & 1) == 1)
		    tmp[1] |= 1;
		if((a[2] & 1) == 1)
		    tmp[0] |= 1;
		a[0] >>= 1;
		a[1] >>= 1;
		a[2] >>= 1;
	    }

	    // Copy back only after all 32 bits are moved, because the loop consumes a by shifting.
	    a[0] = tmp[0];
	    a[1] = tmp[1];
	    a[2] = tmp[2];
	}

	/*      gamma		Nichtlineare Substitution     
	 *
	 *      Umkehrtransformation zu sich selbst     */

	private void gamma(uint[] a)
	{
	    
	    uint[] tmp = new uint[3];
	    // Each output bit depends on the same bit position of all three words. The temporaries
	    // matter because every line reads the original values of the other words.
	    tmp[0] = a[0] ^ (a[1] | (~a[2]));
	    tmp[1] = a[1] ^ (a[2] | (~a[0]));
	    tmp[2] = a[2] ^ (a[0] | (~a[1]));

	    a[0] = tmp[0];
	    a[1] = tmp[1];
	    a[2] = tmp[2];
	}

	/*      theta		Lineare diffusion 
	 *
	 *      Umkehrtransformation zu sich selbst     */

	private void theta(uint[] a)
	{
	    uint[] r = new uint[3];

	    // Each result word XORs its own word with several 16-, 8- and 24-bit shifted pairs
	    // spanning neighbouring words. r is used so that all three lines read the unmodified
	    // input.
	    r[0] = a[0] ^ ((a[0] >> 16) | (a[1] << 16)) ^ ((a[1] >> 16) | (a[2] << 16))
		^ ((a[1] >> 24) | (a[2] << 8)) ^ ((a[2] >> 8) | (a[0] << 24))
		^ ((a[2] >> 16) | (a[0] << 16)) ^ ((a[2] >> 24) | (a[0] << 8));
	    r[1] = a[1] ^ ((a[1] >> 16) | (a[2] << 16)) ^ ((a[2] >> 16) | (a[0] << 16))
		^ ((a[2] >> 24) | (a[0] << 8)) ^ ((a[0] >> 8) | (a[1] << 24))
		^ ((a[0] >> 16) | (a[1] << 16)) ^ ((a[0] >> 24) | (a[1] << 8));
	    r[2] = a[2] ^ ((a[2] >> 16) | (a[0] << 16)) ^ ((a[0] >> 16) | (a[1] << 16))
		^ ((a[0] >> 24) | (a[1] << 8)) ^ ((a[1] >> 8) | (a[2] << 24))
		^ ((a[1] >> 16) | (a[2] << 16)) ^ ((a[1] >> 24) | (a[2] << 8));

	    a[0] = r[0];
	    a[1] = r[1];
	    a[2] = r[2];
	}

	/*      pi_1		Verschieb. (x=x<<10,z=z<<1) 
	 *
	 *      Umkehrtransformation zu pi_2            */

	private void pi_1(uint[] a)
	{

	    // Rotates word 0 right by 10 and word 2 left by 1; word 1 is left as is.
	    a[0] = ((a[0] >> 10) | (a[0] << 22));
	    a[2] = ((a[2] << 1) | (a[2] >> 31));
	}

	/*      pi_2		Verschieb. (x=x<<1,z=z<<10)
	 *
	 *      Umkehrtransformation zu pi_1            */

	private void pi_2(uint[] a)
	{

	    // Rotates word 0 left by 1 and word 2 right by 10; word 1 is left as is.
	    a[0] = ((a[0] << 1) | (a[0] >> 31));
	    a[2] = ((a[2] >> 10) | (a[2] << 22));
	}

	/*      rho		Rundentransformation 
	 *
	 *      Umkehrtransformation inv_rho (decrypt-Fkt) */

	private void rho(uint[] a)
	{
	    // One round: linear mixing, rotation, nonlinear substitution, rotation, in that fixed
	    // order.
	    theta(a);
	    pi_1(a);
	    gamma(a);
	    pi_2(a);
	}

	/// <summary>
	/// Produces NMBR + 1 constants by shifting left and reducing with 0x11011 whenever bit 16 is
	/// set. That clears bit 16, so every entry fits in 16 bits. From STRT_E = 0x0B0B it gives
	/// 0x0B0B, 0x1616, 0x2C2C, 0x5858, 0xB0B0, then 0x16160 ^ 0x11011 = 0x7171.
	/// </summary>
	private void rndcon_gen(uint strt, ref uint[] rtab)
	{
	    // The bound is inclusive, so rtab must hold at least 12 entries, as both callers allocate.
	    for(int i=0; i<=NMBR; i++)
	    {
		// The value is stored before shifting, so the start value itself is entry 0.
		rtab[i] = strt;
		strt <<= 1;
		if((strt & 0x10000) > 0)
		    strt ^= 0x11011;
	    }

	}
    }



    /// <summary>
    /// Static entry points for license checks. m_iFehler is shared by every method, so MIFehler
    /// reflects only the most recent verification call.
    /// </summary>
    public static class RegistryMaster
    {
        #region fields

        /// <summary>
        /// 0 means success; -2 empty code, -3 length or check-word failure, -4 check-word or
        /// word-mismatch failure, -5 bad version bits. The meaning of -3 and -4 differs between the
        /// two decoders.
        /// </summary>
        private static int m_iFehler = 0;
        /// <summary>
        /// Length of the trial window in days, counted from the date encoded in a module ID.
        /// </summary>
        private static int testDays = 60;

        #endregion
        #region properties
        /// <summary>
        /// Read right after a decoding call; the next call overwrites it.
        /// </summary>
        public static int MIFehler 
        { 
            get 
            { 
                return m_iFehler; 
            } 
        }

        #endregion
        #region methods
        /*****************************************
        int VerifySimpatiLicences(uint iSerNr,string registrationCodeSimpati)
        
        Aufgaben:
        Entschl?sselt die  26-stellige Registrierungsnummer
        ?berpr?ft die Konsistenz f?r die globale Dongle und Softwarelizenzen
        H?lt das Ergebnis als Integer zur R?ckgabe f?r AddOns und den Simpati Dongle selbst bereit.

        21.06.10
        */
        public static int VerifySimpatiLicences(UInt32 iSerNr, string registrationCodeSimpati)
        {
            // Each call builds its own cipher and context; the round tables must hold 12 words for
            // rndcon_gen.
            KryptMaster Krypto = new KryptMaster();
            vit_ctx c;
            c.k = new UInt32[3];
            c.ki = new UInt32[3];
            c.ercon = new UInt32[12];
            c.drcon = new UInt32[12];
            UInt32[] key = new UInt32[3];
            UInt32[] a = new UInt32[3];

            key[1] = 0; //Der mittlere Schl?sselteil ist  im Gegensatz zu der globalen Licence+DongleRegistrier-No. immer null

            // The key is the serial number in words 0 and 2, so a code only decrypts correctly for
            // the serial it was made for.
            key[0] = iSerNr;
            key[2] = iSerNr;

            //Gibt es solche Registrierungsnummer?
            if (registrationCodeSimpati.Length == 0)
            {
                m_iFehler = -2;
                return 0;//if it has 0 lenght
            }

            // The expected format is three 8-digit hex groups at offsets 0, 9 and 18; characters 8
            // and 17 are separators and are not checked. Example: "00000000-00000000-00000000" has
            // 26 characters.
            if (registrationCodeSimpati.Length != 26)
            {
                m_iFehler = -3;
                return 0;
            }

            //--------------------

            string temp = registrationCodeSimpati.Substring(0, 8);
            // Convert.ToUInt32 with base 16 throws FormatException on non-hex characters; this
            // method does not catch it.
            a[0] = Convert.ToUInt32(temp,16);

            temp = registrationCodeSimpati.Substring(9, 8);
            a[1] = Convert.ToUInt32(temp, 16);

            temp = registrationCodeSimpati.Substring(18, 8);
            a[2] = Convert.ToUInt32(temp, 16);

            Krypto.vit_key(c, key);
            Krypto.decrypt(c, a);
            Krypto.vit_destroy(c);

            // A wrong serial or a corrupted code scrambles all three words, so the middle word
            // must equal this fixed constant.
            if (a[1] != 90477888)//Dies ist die Konsistenzpr?fung
            {
                m_iFehler = -3;
                return 0;
            }

            // For this code type, words 0 and 2 must decrypt to the same value, which becomes the
            // result.
            if (a[0] != a[2])
            {
                m_iFehler = -4;
                return 0;
            }

            m_iFehler = 0;
            // The value is cast to int, so words of 0x80000000 and above come back negative;
            // failures return 0 and set m_iFehler.
            return (int)a[0];
        }

        /*****************************************
        string[] GetUsingStringAndSimpatiVersion(uint iSerNr,string registrationCodeOptions)
        
        Aufgaben:
        Entschl?sselt die  26-stellige AddOnRegistrierungsnummer
        ?berpr?ft die Konsistenz f?r AddOns.
        H?lt das Ergebnis als Bitmuster von 48 Bits mit den gewünschten SimpatiAddOns zur R?ckgabe bereit.

        21.06.10
        */
        public static string[] GetUsingStringAndSimpatiVersion(UInt32 iSerNr, string registrationCodeOptions)
        {
            // Same key layout and decryption as VerifySimpatiLicences, but the outer words are
            // read as option bits and a version.
            KryptMaster Krypto = new KryptMaster();
            vit_ctx c;
            c.k = new UInt32[3];
            c.ki = new UInt32[3];
            c.ercon = new UInt32[12];
            c.drcon = new UInt32[12];
            UInt32[] key = new UInt32[3];
            UInt32[] a = new UInt32[3];

            key[1] = 0; //Der mittlere Schl?sselteil ist  im Gegensatz zu der globalen Lizenz+DongleRegistrier-No. immer null

            key[0] = iSerNr;
            key[2] = iSerNr;

            string temp;
            // Index 0 holds a 48-character bit string of enabled add-ons; index 1 holds a version
            // number as a decimal string.
            string[] using_simpativersion = new string[2];
            using_simpativersion[0] = string.Empty;
            using_simpativersion[1] = string.Empty;

            // By default all 48 add-on bits are '0', so any early return reports no licensed
            // modules.
            using_simpativersion[0] = using_simpativersion[0].PadRight(48, '0');

            //Gibt es solche Registrierungsnummer?
            if (string.IsNullOrEmpty(registrationCodeOptions) || registrationCodeOptions == "00000000-00000000-00000000")
            {
                // For these two serial numbers, an empty or all-zero code returns the all-zero
                // defaults with success status.
                if (iSerNr == 59999 || iSerNr == 60001) //TestDongles k?nnen auch ohne Licenz Registrierungsnr. Zugriff auf eingebaute Module geben
                {
                    m_iFehler = 0;
                    return using_simpativersion;
                }
            }

            // Only shorter codes are rejected here; longer codes are accepted and characters after
            // offset 25 are ignored.
            if (registrationCodeOptions.Length < 26)
            {
                m_iFehler = -3;
                return using_simpativersion;
            }

            //--------------------
            temp = registrationCodeOptions.Substring(0, 8);
            a[0] = Convert.ToUInt32(temp,16);

            temp = registrationCodeOptions.Substring(9, 8);
            a[1] = Convert.ToUInt32(temp, 16);

            temp = registrationCodeOptions.Substring(18, 8);
            a[2] = Convert.ToUInt32(temp, 16);

            Krypto.vit_key(c, key);
            Krypto.decrypt(c, a);
            Krypto.vit_destroy(c);

            // Here a check-word failure is reported as -4, unlike VerifySimpatiLicences, which
            // uses -3.
            if (a[1] != 90477888)//Dies ist die Konsistenzpr?fung
            {
                m_iFehler = -4;
                return using_simpativersion;
            }

            m_iFehler = 0;

            //-----------------------
            var sim_options = Convert.ToString(a[0], 2).PadLeft(32,'0');
            // Both words become 32-character binary strings, most significant bit first.
            var sim_version = Convert.ToString(a[2],2).PadLeft(32,'0');;
            // Bits 1 to 32 come from word 0 and bits 33 to 48 from the high half of word 2.
            // Example: word 2 = 0x00050003 contributes "0000000000000101".
            using_simpativersion[0] = sim_options + sim_version.Substring(0, 16);

            try
            {
                // The low 16 bits of word 2 give the version; for 0x00050003 that is "3".
                using_simpativersion[1] = Convert.ToInt32(sim_version.Substring(16, 16), 2).ToString();
            }
            catch
            {
                // On failure the version becomes sixteen '0' characters and status -5, while the
                // add-on bits are still returned.
                m_iFehler = -5;
                using_simpativersion[1] = using_simpativersion[1].PadRight(16, '0');
            }


            return using_simpativersion;
        }

        //=====================================
        // checks whether an add-on is enabled, returns:
        // bool
        //=====================================
        private static bool AddOnIsValid(uint serNr, string addOnRegCode, string idStr, int bitNumber, out string error)
        {
            // Decodes the option code and then reads MIFehler straight away, before anything else
            // can overwrite it.
            string[] getVal =GetUsingStringAndSimpatiVersion(serNr, addOnRegCode);

            //Get info of a specific module. Only if a module is required, output string will be something other than 0
            if (MIFehler < 0)
            {
                // The general message is followed by detail for -3, -4 and -5.
                error = Resources.ErrorInvalidAddOnRegCode;
                switch (MIFehler)
                {
                    case -3:
                        error += Resources.ErrorRegCodeLength + "\r\n";
                        error += Resources.CurrentLength + ": " + addOnRegCode.Length.ToString();
                        break;
                    case -4:
                        error += Resources.SecurityIDInvalid;
                        break;
                    case -5:
                        error += Resources.InvalidSimVersion;
                        break;
                }

                return false;
            }

            // bitNumber is 1-based: add-on n is the character at index n - 1 of the 48-character
            // string.
            if (bitNumber < 0 || bitNumber > 48)
            {
                error = Resources.InvalidAddOnIndex;
                return false;
            }

            // A '1' bit means the module is licensed outright; any other value falls through to
            // the trial check based on the module ID.
            if (getVal[0][bitNumber - 1] != '1')
            {
                DateTime date;
                //check for valid id
                if (!string.IsNullOrEmpty(idStr))
                {
                    // The ID must be exactly 14 characters, because the date digits sit at fixed
                    // positions within it.
                    if (idStr.Length != 14)
                    {
                        error = Resources.InvalidIDLength;
                        return false;
                    }

                    uint year;
                    // The year is taken from characters 7, 9, 12 and 10 in that order, the month
                    // from 4 and 13, and the day from 2 and 5.
                    bool convertYearSuccsess = uint.TryParse(idStr[7].ToString() + idStr[9].ToString() + idStr[12].ToString() + idStr[10].ToString(), out year);

                    uint month;
                    bool convertmonthSuccsess = uint.TryParse(idStr[4].ToString() + idStr[13].ToString(), out month);

                    uint day;
                    bool convertDaySuccsess = uint.TryParse(idStr[2].ToString() + idStr[5].ToString(), out day);

                    if (convertYearSuccsess && convertmonthSuccsess && convertDaySuccsess)
                    {
                        // new DateTime throws ArgumentOutOfRangeException for an impossible month
                        // or day; this method does not catch it.
                        date = new DateTime((int)year, (int)month, (int)day);
                    }
                    else
                    {
                        error = Resources.InvalidIDFormat;
                        return false;
                    }
                }
                else
                {
                    error = Resources.InvalidIDEmpty;
                    return false;
                }


                //controll trial license
                if (DateTime.Now - date > TimeSpan.FromDays(testDays))
                {
                    // More than testDays elapsed since the encoded date ends the trial.
                    error = Resources.TrialVersionExpired;
                    return false;
                }
                else
                {
                    // The remaining days equal testDays minus the elapsed days rounded by
                    // Convert.ToInt32. Example: 12.4 days elapsed rounds to 12, giving 48.
                    error = Resources.ExpDaysMessage + " " + (testDays - Convert.ToInt32((DateTime.Now - date).TotalDays));
                    return true;
                }
            }
            else
            {
                // A licensed bit returns success with an empty message.
                error = "";
                return true;
            }
        }
        //=====================================
        // checks if valid module license for this computer, returns bool 
        //=====================================
        public static bool IsAddOnValid(OptionsAddOns addOn, out string error)
        {
            uint iSerNr;
            // The dongle serial number must parse as an unsigned integer; it is the decryption
            // key.
            if (!uint.TryParse(SimpatiSys.SerialNumber, out iSerNr))
            {
                error = Resources.InvalidSerialNumber + ": " + SimpatiSys.SerialNumber;
                return false;
            }

            // Guards against integer values cast to OptionsAddOns that have no named member.
            if (!Enum.IsDefined(typeof(OptionsAddOns), addOn))
            {
                error = Resources.UndefinedAddOnName + ": " + addOn.ToString();
                return false;
            }

            string tempModuleIDStr = string.Empty;
            try
            {
                // The Simulator reads its ID directly under SOFTWARE\Simpati; other add-ons read
                // it from a subkey named after the enum member.
                if (addOn == OptionsAddOns.Simulator)
                {
                    // OpenSubKey returns null for a missing key, so a missing key throws in the
                    // chained call and lands in the catch below.
                    tempModuleIDStr = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Simpati").GetValue("ID", "").ToString();
                }
                else
                {
                    tempModuleIDStr = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Simpati").OpenSubKey(addOn.ToString()).GetValue("ID", "").ToString();
                }
            }
            catch (Exception)
            {
                // A missing key or value becomes an empty ID, which AddOnIsValid rejects unless
                // the add-on bit is set.
                tempModuleIDStr = string.Empty;
            }

            // The enum's integer value is used as the 1-based bit position in the decoded add-on
            // string.
            return AddOnIsValid(iSerNr, SimpatiSys.RegistrationCodeOptions, tempModuleIDStr, (int)addOn, out error);
        }

        //=====================================
        // check if valid id, returns bool 
        //=====================================
        public static bool IDIsValid(string idStr, out string outPut)
        {
            //check for valid id
            if (!string.IsNullOrEmpty(idStr))
            {
                // Uses the same 14-character layout and digit positions as AddOnIsValid, but
                // without a trial window.
                if (idStr.Length != 14)
                {
                    outPut = Resources.InvalidIDLength;
                    return false;
                }

                DateTime date;

                uint year;
                bool convertYearSuccsess = uint.TryParse(idStr[7].ToString() + idStr[9].ToString() + idStr[12].ToString() + idStr[10].ToString(), out year);

                uint month;
                bool convertmonthSuccsess = uint.TryParse(idStr[4].ToString() + idStr[13].ToString(), out month);

                uint day;
                bool convertDaySuccsess = uint.TryParse(idStr[2].ToString() + idStr[5].ToString(), out day);

                if (convertYearSuccsess && convertmonthSuccsess && convertDaySuccsess)
                {
                    date = new DateTime((int)year, (int)month, (int)day);

                    // Any date up to the present is accepted; a future date is rejected.
                    if (date <= DateTime.Now)
                    {
                        // On success the output carries the decoded date as text instead of an
                        // error message.
                        outPut = date.ToString();
                    }
                    else
                    {
                        outPut = Resources.InvalidIDDateTime;
                        return false;
                    }
                }
                else
                {
                    outPut = Resources.InvalidIDFormat;
                    return false;
                }
            }
            else
            {
                outPut = Resources.InvalidIDEmpty;
                return false;
            }

            return true;
        }
        #endregion
    }

}
