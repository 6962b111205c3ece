using Microsoft.Win32;
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagementLenze;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Properties;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
{
    public static class AdditionalFunctions
    {
        /// <summary>
        /// Liefert die maximal gespeicherte Username-Length
        /// </summary>
        public static int MaxUsernameLength
        {
            get
            {
                BusinessLayer _businessLayer = new BusinessLayer();
                return _businessLayer.MaxUsernameLength;

            }
        }

        /// <summary>
        /// Liefert die minimal in den Systemeinstellungen gespeicherte Passwort-Laenge
        /// </summary>
        public static int MinPasswordLenght
        {
            get
            {
                BusinessLayer _businessLayer = new BusinessLayer();

                if (IsPart11)
                    return _businessLayer.MinPasswordLenghtInPart11;
                else
                    return _businessLayer.MinPasswordLenght;
            }
        }

        /// <summary>
        /// Liefert die Bereich des AutoLogoffs
        /// </summary>
        public static int MaxAutoLogoff
        {
            get
            {
                BusinessLayer _businessLayer = new BusinessLayer();

                if (IsPart11)
                    return _businessLayer.MaxAutoLogoffInPart11;
                else
                    return _businessLayer.MaxAutoLogoff;
            }
        }

        /// <summary>
        /// Liefert die Anzahl Logins, die erlaubt sind
        /// </summary>
        public static int MaxLogins
        {
            get
            {
                BusinessLayer _businessLayer = new BusinessLayer();

                if (IsPart11)
                    return _businessLayer.MaxLoginsInPart11;
                else
                    return _businessLayer.MaxLogins;
            }
        }

        /// <summary>
        /// Liefert die Lebensdauer eines Passwortes in Tagen
        /// </summary>
        public static int MaxPasswordValidity
        {
            get
            {
                BusinessLayer _businessLayer = new BusinessLayer();

                if (IsPart11)
                    return _businessLayer.MaxPasswordValidityInPart11;
                else
                    return _businessLayer.MaxPasswordValidity;
            }
        }

        /// <summary>
        /// Liest den Part11 Eintrag in der Registry aus
        /// </summary>
        public static bool IsPart11
        {
            get
            {
                RegistryKey rk = Registry.LocalMachine;
                rk = rk.OpenSubKey("SOFTWARE\\simpati\\ElfuhrElf");

                if (rk != null)
                {
                    try
                    {
                        return rk.GetValue("Part11").ToString().Equals("1");
                    }
                    catch (NullReferenceException)
                    {
                        return false;
                    }
                    finally
                    {
                        rk.Close();
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Ueberprueft, ob die Datenbank ordnungsgemaeß funktioniert
        /// </summary>
        public static Return IsDatabaseOk
        {
            get
            {
                string sSerialFromRegistry = SimpatiSys.SerialNumber;

                if (!string.IsNullOrEmpty(sSerialFromRegistry))
                {
                    BusinessLayer _businessLayer = new BusinessLayer();

                    DataTable _dtValues = _businessLayer.GetMmanipulation();

                    if (object.Equals(_dtValues.Rows[0][TableColumnNamesManipulation.SerialNr], "0") &&
                        object.Equals(_dtValues.Rows[0][TableColumnNamesManipulation.ChecksumValue], "0"))
                    {
                        // erstmaliges betreiben dieser Datenbank

                        string sChecksum = ComputeMd5Hash(sSerialFromRegistry);

                        return _businessLayer.SetMmanipulation(sSerialFromRegistry, sChecksum);
                    }
                    else if (object.Equals(_dtValues.Rows[0][TableColumnNamesManipulation.SerialNr], sSerialFromRegistry) &&
                             object.Equals(_dtValues.Rows[0][TableColumnNamesManipulation.ChecksumValue], ComputeMd5Hash(sSerialFromRegistry)))
                    {
                        // database ist ordnungsgemäß

                        return new Return(true);
                    }
                    else
                    {
                        // database isn't ordnungsgemäß -> datenbank wurde manipuliert

                        return new Return(false);
                    }
                }
                return new Return(false);
            }
        }

        /// <summary>
        /// Liefert einen booleschen Wert, ob das Datum im Gültigkeitszeitraum liegt
        /// </summary>
        /// <param name="dtPeriodStart">Start-Datum vom Gültigkeitszeitraum</param>
        /// <param name="dtPeriodEnd">End-Datum vom Gültigkeitszeitraum</param>
        /// <param name="dtCheckDate">zu pruefendes Datum</param>
        /// <returns>true => Datum ist im Bereich, false => Datum ist nicht im Bereich</returns>
        public static bool IsDateInPeriod(DateTime dtPeriodStart, DateTime dtPeriodEnd, DateTime dtCheckDate)
        {
            if (dtPeriodStart <= dtCheckDate && dtPeriodEnd >= dtCheckDate)
                return true;
            else return false;
        }

        /// <summary>
        /// Ueberprueft, ob es sich bei einem Benutzer um den System-Benutzer handelt
        /// </summary>
        /// <param name="lUserId">Benutzer-ID</param>
        public static bool IsUserSystem(long lUserId)
        {
            BusinessLayer _businessLayer = new BusinessLayer();

            return _businessLayer.IsUserSystem(lUserId);
        }

        /// <summary>
        /// Ueberprueft, ob das Passwort den Restriktionen entspricht
        /// </summary>
        /// <param name="sClearPassword">Passwort im Klartext</param>
        public static Return IsPasswordValid(string sClearPassword)
        {
            BusinessLayer _businessLayer = new BusinessLayer();

            return _businessLayer.IsPasswordValid(sClearPassword);
        }

        /// <summary>
        /// Ueberprueft, ob das Passwort den Restriktionen entspricht
        /// </summary>
        /// <param name="lUserId">Id des Benutzers</param>
        /// <param name="sClearPassword">Passwort im Klartext</param>
        public static Return IsPasswordValid(long lUserId, string sClearPassword)
        {
            BusinessLayer _businessLayer = new BusinessLayer();

            return _businessLayer.IsPasswordValid(lUserId, sClearPassword);
        }

        /// <summary>
        /// Erzeugt ein zufälliges Passwort in der gewählten Länge
        /// </summary>
        /// <param name="iPasswordLength">Länge des zu erzeugenden Passwortes</param>
        /// <returns>PW</returns>
        public static string CreateRandomPassword(int iPasswordLength)
        {
            const string AvalidableChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";

            byte[] randomBytes = new byte[iPasswordLength];
            new RNGCryptoServiceProvider().GetBytes(randomBytes);

            char[] randomChars = new char[iPasswordLength];
            int totalValidChars = AvalidableChars.Length;

            for (int offset = 0; offset < iPasswordLength; offset++)
            {
                randomChars[offset] = AvalidableChars[randomBytes[offset] % totalValidChars];
            }

            return new string(randomChars);
        }

        /// <summary>
        /// Liefert den Md5 Hashwert zu einem bestimmten String
        /// </summary>
        /// <param name="sClearString">Klar-Text vom zu hashenden String</param>
        /// <returns>MD5 Hashwert</returns>
        public static string ComputeMd5Hash(string sClearString)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes2Hash = encoding.GetBytes(sClearString);

            byte[] bytesHashed = MD5.Create().ComputeHash(bytes2Hash);

            string sHash = "";

            foreach (byte b in bytesHashed)
            {
                if (b < 16) sHash += "0" + b.ToString("x");
                else sHash += b.ToString("x");
            }
            return sHash;
        }

        /// <summary>
        /// Liefert den visiWin-Hashwert zu einem bestimmten String (ChecksumExtensions.CryptString)
        /// </summary>
        /// <param name="sClearString">Klar-Text vom zu hashenden String</param>
        /// <returns>visiWin-Hashwert, "0" bei leerem String</returns>
        internal static string ComputeVisiWinHash(string sClearString)
        {
            if (string.IsNullOrEmpty(sClearString))
                return "0";
            else
                // visiWinHash berechnen

                return ChecksumExtensions.CryptString(sClearString);

        }

        /// <summary>
        /// Liefert den Sha1 Hashwert zu einem bestimmten String
        /// </summary>
        /// <param name="sClearString">Klar-Text vom zu hashenden String</param>
        /// <returns>Sha1 Hashwert</returns>
        public static string ComputeSha1Hash(string sClearString)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes2Hash = encoding.GetBytes(sClearString);

            byte[] bytesHashed = SHA1.Create().ComputeHash(bytes2Hash);

            string sHash = "";

            foreach (byte b in bytesHashed)
            {
                if (b < 16) sHash += "0" + b.ToString("x");
                else sHash += b.ToString("x");
            }
            return sHash;
        }

        /// <summary>
        /// uebrprueft, ob ein Hashwert ein Md5 Hash ist
        /// </summary>
        /// <param name="sHash">zu pruefender Hash</param>
        public static bool IsMd5Hash(string sHash)
        {
            var myRegEx = new Regex("^[a-f0-9]{32}$");
            return myRegEx.IsMatch(sHash);
        }

        /// <summary>
        /// Wrapper-Methode für ChecksumExtensions.IsVisiWinHash
        /// </summary>
        /// <param name="sClearString">Klar-Text</param>
        /// <param name="sHash">zu pruefender Hash</param>
        public static bool IsVisiWinHash(string sClearString, string sHash)
        {
            if (string.IsNullOrEmpty(sClearString))
                return false;
            else
                return ChecksumExtensions.IsVisiWinHash(sClearString, sHash);

        }

        /// <summary>
        /// Ueberprueft, ob eine Email-Adresse zulaessig ist
        /// </summary>
        /// <param name="sEmail">email-Adresse</param>
        /// <returns>true => zulaessig, false => unzulaessig</returns>
        public static Return IsEmailValid(string sEmail)
        {
            var myRegEx = new Regex(@"^(([A-Za-z0-9]+_+)|([A-Za-z0-9]+\-+)|([A-Za-z0-9]+\.+)|([A-Za-z0-9]+\++))*[A-Za-z0-9\.]+@((\w+\-+)|(\w+\.))*\w{1,63}\.[a-zA-Z]{2,6}$");

            if (myRegEx.IsMatch(sEmail))
                return new Return(true, Resources.resEmailIsValid);
            else
                return new Return(false, Resources.resEmailIsNotValid);
        }

    }
}
