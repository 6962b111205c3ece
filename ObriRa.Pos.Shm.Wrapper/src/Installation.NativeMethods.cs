using System.Runtime.InteropServices;

namespace ObriRa.Pos.Shm.Wrapper
{
    public partial class Installation
    {
        /// <summary>
        /// Opaque handle of the host's plant object. Only its address is passed to the native
        /// layer, so the struct stays empty.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct CAnlage
        {
        };


        /// <summary>
        /// Attaches to the host's shared memory. When the host is not running m_pUnit stays null,
        /// and GetAnlagenNutzung then returns an empty string.
        /// </summary>
        public unsafe Installation()
        {
            m_pUnit = NativeMethods.Shm_AttachUnit();
        }


        ~Installation()
        {
            ReleaseUnit();
        }


        /// <summary>
        /// Detaches from the shared memory. A unit that never attached is left as it is.
        /// </summary>
        private unsafe void ReleaseUnit()
        {
            if (m_pUnit != null)
            {
                NativeMethods.Shm_Detach(m_pUnit);
                m_pUnit = null;
            }
        }


        /// <summary>
        /// Entry points of the host's shared-memory library (the ShmHost stand-in here). String
        /// results stay sbyte*, because the library keeps ownership of their buffers.
        /// </summary>
        private static unsafe class NativeMethods
        {
            private const string Dll = "ShmHost";

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern CAnlage* Shm_AttachUnit();

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void Shm_Detach(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetChambers1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetNumChambers1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetNumLicences1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetRptFile1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void WriteRptEntry1(CAnlage* pUnit, sbyte* text, ushort code);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetLanguage1(CAnlage* pUnit, ushort language);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetLanguage1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetSystemPath1(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetSystemPath1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetReportPath1(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetReportPath1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetHelpPath1(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetHelpPath1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetInitPath1(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetInitPath1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void setExitMode1(CAnlage* pUnit, ushort usMode);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern ushort getExitMode1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void setAllPass1(CAnlage* pUnit, ushort val);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern ushort getAllPass1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getSerialNumber1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* getRegCode1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getPccWinMode1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getVersionNumber1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* getSHMVersion1(CAnlage* pUnit);
        }
    }
}
