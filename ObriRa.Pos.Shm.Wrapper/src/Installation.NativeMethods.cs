/*
 * Binds a native shared-memory library to a managed object. The constructor attaches and stores
 * the returned unit pointer in m_pUnit, and every native entry point takes that pointer as its
 * first argument. The unit stays attached until the finalizer calls ReleaseUnit, which detaches
 * once and clears the pointer. The native declarations all use the Cdecl convention, and most map
 * a managed name onto a different exported symbol.
 */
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
            // The stored pointer is the only link to the native unit, and later calls pass it back
            // unchanged.
            m_pUnit = NativeMethods.Shm_AttachUnit();
        }


        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so the native unit stays
        /// attached until an unpredictable time after the last use.
        /// </summary>
        ~Installation()
        {
            ReleaseUnit();
        }


        /// <summary>
        /// Detaches from the shared memory. A unit that never attached is left as it is.
        /// </summary>
        private unsafe void ReleaseUnit()
        {
            // The null check keeps Shm_Detach from receiving a null unit, for example when the
            // constructor's attach returned null.
            if (m_pUnit != null)
            {
                NativeMethods.Shm_Detach(m_pUnit);
                // Clearing the field makes a second ReleaseUnit call do nothing, so the same unit
                // is never detached twice.
                m_pUnit = null;
            }
        }


        /// <summary>
        /// Entry points of the host's shared-memory library (the ShmHost stand-in here). String
        /// results stay sbyte*, because the library keeps ownership of their buffers.
        /// </summary>
        private static unsafe class NativeMethods
        {
            /// <summary>
            /// The name has no extension, and the runtime's library probing adds the platform's
            /// file name pattern when it resolves it.
            /// </summary>
            private const string Dll = "ShmHost";

            /// <summary>
            /// Cdecl must match how the library exports its functions, since with Cdecl the caller
            /// cleans up the argument stack.
            /// </summary>
            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern CAnlage* Shm_AttachUnit();

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern void Shm_Detach(CAnlage* pUnit);

            /// <summary>
            /// The binding uses the EntryPoint string, so renaming the managed method is harmless
            /// but the string must match the exported symbol exactly.
            /// </summary>
            [DllImport(Dll, EntryPoint = "GetChambers1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetChambers(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "GetNumChambers1", CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetNumChambers(CAnlage* pUnit);

            /// <summary>
            /// Without EntryPoint the method name itself is the exported symbol, so renaming this
            /// method breaks the binding.
            /// </summary>
            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetNumLicences1(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "GetRptFile1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetRptFile(CAnlage* pUnit);

            /// <summary>
            /// The caller passes a raw pointer to its own buffer, which must stay fixed in memory
            /// for the whole call.
            /// </summary>
            [DllImport(Dll, EntryPoint = "WriteRptEntry1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void WriteRptEntry(CAnlage* pUnit, sbyte* text, ushort code);

            [DllImport(Dll, EntryPoint = "SetLanguage1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetLanguage(CAnlage* pUnit, ushort language);

            [DllImport(Dll, EntryPoint = "GetLanguage1", CallingConvention = CallingConvention.Cdecl)]
            public static extern int GetLanguage(CAnlage* pUnit);

            /// <summary>
            /// The path setters take raw pointers, so the caller marshals and pins the string
            /// before the call.
            /// </summary>
            [DllImport(Dll, EntryPoint = "SetSystemPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetSystemPath(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, EntryPoint = "GetSystemPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetSystemPath(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "SetReportPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetReportPath(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, EntryPoint = "GetReportPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetReportPath(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "SetHelpPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetHelpPath(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, EntryPoint = "GetHelpPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetHelpPath(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "SetInitPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void SetInitPath(CAnlage* pUnit, sbyte* path);

            [DllImport(Dll, EntryPoint = "GetInitPath1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* GetInitPath(CAnlage* pUnit);

            /// <summary>
            /// The lowercase managed names are kept as they are and still bind through their
            /// EntryPoint strings.
            /// </summary>
            [DllImport(Dll, EntryPoint = "setExitMode1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void setExitMode(CAnlage* pUnit, ushort usMode);

            [DllImport(Dll, EntryPoint = "getExitMode1", CallingConvention = CallingConvention.Cdecl)]
            public static extern ushort getExitMode(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "setAllPass1", CallingConvention = CallingConvention.Cdecl)]
            public static extern void setAllPass(CAnlage* pUnit, ushort val);

            [DllImport(Dll, EntryPoint = "getAllPass1", CallingConvention = CallingConvention.Cdecl)]
            public static extern ushort getAllPass(CAnlage* pUnit);

            /// <summary>
            /// Like GetNumLicences1, this declaration and getRegCode1 bind by their own method
            /// names, with no EntryPoint.
            /// </summary>
            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern int getSerialNumber1(CAnlage* pUnit);

            [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* getRegCode1(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "getPccWinMode1", CallingConvention = CallingConvention.Cdecl)]
            public static extern int getPccWinMode(CAnlage* pUnit);

            [DllImport(Dll, EntryPoint = "getVersionNumber1", CallingConvention = CallingConvention.Cdecl)]
            public static extern int getVersionNumber(CAnlage* pUnit);

            /// <summary>
            /// Like the other string getters, this returns a pointer into memory the library still
            /// owns, so the caller reads it and does not free it.
            /// </summary>
            [DllImport(Dll, EntryPoint = "getSHMVersion1", CallingConvention = CallingConvention.Cdecl)]
            public static extern sbyte* getSHMVersion(CAnlage* pUnit);
        }
    }
}
