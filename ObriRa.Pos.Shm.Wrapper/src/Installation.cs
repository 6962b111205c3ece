/*
 * Wraps one native unit, held as the raw pointer m_pUnit, and forwards each call to the matching
 * NativeMethods entry point with that pointer. Getters that return text copy the native
 * null-terminated characters into a new managed string. Setters that take text copy it into
 * unmanaged ANSI memory, pass that pointer, and free it right after the call. Release ends the
 * object's use by suppressing finalization and then calling ReleaseUnit.
 */
using System;
using System.Runtime.InteropServices;

namespace ObriRa.Pos.Shm.Wrapper
{
    public partial class Installation
    {

        /// <summary>
        /// Native unit pointer passed as the first argument to every native call here; none of the
        /// methods shown assign it.
        /// </summary>
        private unsafe CAnlage* m_pUnit;


        public unsafe string GetChambers()
        {
            // new string(sbyte*) copies characters up to the first null, so the returned string
            // does not depend on the native buffer after the call.
            return new string(NativeMethods.GetChambers(m_pUnit));
        }


        public unsafe string GetAnlagenNutzung()
        {
            // Calls the same native GetChambers entry point as GetChambers, so both methods return
            // the same text.
            return new string(NativeMethods.GetChambers(m_pUnit));
        }


        public unsafe int GetNumChambers()
        {
            return NativeMethods.GetNumChambers(m_pUnit);
        }


        public unsafe int GetAnzGeraete()
        {
            // Returns the same native count as GetNumChambers.
            return NativeMethods.GetNumChambers(m_pUnit);
        }


        public unsafe int GetNumLicences()
        {
            int result = NativeMethods.GetNumLicences1(m_pUnit);
            return result;
        }


        public unsafe string GetRptFile()
        {
            return new string(NativeMethods.GetRptFile(m_pUnit));
        }


        public unsafe void WriteRptEntry(string text, int code)
        {
            sbyte* ptr = null;
            // The unmanaged copy lives only for this call, because it is freed right after
            // WriteRptEntry returns.
            var intPtr = Marshal.StringToHGlobalAnsi(text);
            ptr = (sbyte*)intPtr.ToPointer();
            // The cast keeps only the low 16 bits, so a code of 65537 reaches the native side as 1
            // and -1 as 65535.
            NativeMethods.WriteRptEntry(m_pUnit, ptr, (ushort)code);
            Marshal.FreeHGlobal(intPtr);
        }


        public unsafe void SetLanguage(int language)
        {
            // Same 16-bit truncation: a language of 65536 is passed as 0.
            NativeMethods.SetLanguage(m_pUnit, (ushort)language);
        }


        public unsafe int GetLanguage()
        {
            return NativeMethods.GetLanguage(m_pUnit);
        }


        public unsafe void SetSystemPath(string path)
        {
            sbyte* ptr = null;
            // Same pattern as WriteRptEntry: allocate an ANSI copy, pass its pointer, then free
            // it, so the pointer is valid only during the native call.
            var intPtr = Marshal.StringToHGlobalAnsi(path);
            ptr = (sbyte*)intPtr.ToPointer();
            NativeMethods.SetSystemPath(m_pUnit, ptr);
            Marshal.FreeHGlobal(intPtr);
        }


        public unsafe string GetSystemPath()
        {
            return new string(NativeMethods.GetSystemPath(m_pUnit));
        }


        public unsafe void SetReportPath(string path)
        {
            sbyte* ptr = null;
            var intPtr = Marshal.StringToHGlobalAnsi(path);
            ptr = (sbyte*)intPtr.ToPointer();
            NativeMethods.SetReportPath(m_pUnit, ptr);
            Marshal.FreeHGlobal(intPtr);
        }


        public unsafe string GetReportPath()
        {
            return new string(NativeMethods.GetReportPath(m_pUnit));
        }


        public unsafe void SetHelpPath(string path)
        {
            sbyte* ptr = null;
            var intPtr = Marshal.StringToHGlobalAnsi(path);
            ptr = (sbyte*)intPtr.ToPointer();
            NativeMethods.SetHelpPath(m_pUnit, ptr);
            Marshal.FreeHGlobal(intPtr);
        }


        public unsafe string GetHelpPath()
        {
            return new string(NativeMethods.GetHelpPath(m_pUnit));
        }


        public unsafe void SetInitPath(string path)
        {
            sbyte* ptr = null;
            var intPtr = Marshal.StringToHGlobalAnsi(path);
            ptr = (sbyte*)intPtr.ToPointer();
            NativeMethods.SetInitPath(m_pUnit, ptr);
            Marshal.FreeHGlobal(intPtr);
        }


        public unsafe string GetInitPath()
        {
            return new string(NativeMethods.GetInitPath(m_pUnit));
        }


        public unsafe void setExitMode(ushort usMode)
        {
            NativeMethods.setExitMode(m_pUnit, usMode);
        }


        public unsafe ushort getExitMode()
        {
            return NativeMethods.getExitMode(m_pUnit);
        }


        public unsafe void setAllPass(ushort val)
        {
            NativeMethods.setAllPass(m_pUnit, val);
        }


        public unsafe ushort getAllPass()
        {
            return NativeMethods.getAllPass(m_pUnit);
        }


        public unsafe int getSerialNumber()
        {
            int result = NativeMethods.getSerialNumber1(m_pUnit);
            return result;
        }


        public unsafe string getRegCode()
        {
            string text = new string(NativeMethods.getRegCode1(m_pUnit));
            return text;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getPccWinMode()
        {
            // Any nonzero native value counts as true, and the attribute marshals the result as a
            // single byte.
            return NativeMethods.getPccWinMode(m_pUnit) != 0;
        }


        public unsafe int getVersionNumber()
        {
            return NativeMethods.getVersionNumber(m_pUnit);
        }


        public unsafe string getSHMVersion()
        {
            return new string(NativeMethods.getSHMVersion(m_pUnit));
        }


        public void Release()
        {
            // Suppressing finalization first keeps the runtime from calling this object's
            // finalizer, if it has one, after the unit has been released explicitly.
            GC.SuppressFinalize(this);
            ReleaseUnit();
        }
    }
}
