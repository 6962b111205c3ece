using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LogonDemo
{
    /// <summary>
    /// Grants user rights through the Local Security Authority (advapi32, Windows only).
    /// </summary>
    public class LsaUtility
    {
        /// <summary>
        /// Access to the policy needed to add rights, also to an account not yet in the policy.
        /// </summary>
        private const int POLICY_CREATE_ACCOUNT = 0x00000010;
        private const int POLICY_LOOKUP_NAMES = 0x00000800;

        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_UNICODE_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_OBJECT_ATTRIBUTES
        {
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public int Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LookupAccountName(string lpSystemName, string lpAccountName, IntPtr Sid,
            ref int cbSid, StringBuilder ReferencedDomainName, ref int cchReferencedDomainName, out int peUse);

        [DllImport("advapi32.dll")]
        private static extern uint LsaOpenPolicy(IntPtr SystemName, ref LSA_OBJECT_ATTRIBUTES ObjectAttributes,
            int DesiredAccess, out IntPtr PolicyHandle);

        [DllImport("advapi32.dll")]
        private static extern uint LsaAddAccountRights(IntPtr PolicyHandle, IntPtr AccountSid,
            ref LSA_UNICODE_STRING UserRights, int CountOfRights);

        [DllImport("advapi32.dll")]
        private static extern uint LsaNtStatusToWinError(uint Status);

        [DllImport("advapi32.dll")]
        private static extern uint LsaClose(IntPtr ObjectHandle);

        /// <summary>
        /// Grants the privilege (e.g. "SeServiceLogonRight") to the account on the local machine.
        /// </summary>
        /// <param name="accountName">The account, with or without domain.</param>
        /// <param name="privilegeName">The name of the user right.</param>
        /// <returns>0 when the right was added, else the Windows error code.</returns>
        public static long SetRight(string accountName, string privilegeName)
        {
            long winErrorCode = 0;
            int sidSize = 0;
            int domainSize = 0;
            int use;

            // The first call only gets the sizes of the SID and the domain name; an unknown
            // account fails again in the second call, which gives the error code.
            LookupAccountName(null, accountName, IntPtr.Zero, ref sidSize, null, ref domainSize, out use);
            IntPtr sid = Marshal.AllocHGlobal(sidSize);
            StringBuilder domainName = new StringBuilder(domainSize);

            if (!LookupAccountName(null, accountName, sid, ref sidSize, domainName, ref domainSize, out use))
            {
                winErrorCode = Marshal.GetLastWin32Error();
                Marshal.FreeHGlobal(sid);
                return winErrorCode;
            }

            // The local policy is opened when SystemName is null.
            LSA_OBJECT_ATTRIBUTES objectAttributes = new LSA_OBJECT_ATTRIBUTES();
            objectAttributes.Length = Marshal.SizeOf(typeof(LSA_OBJECT_ATTRIBUTES));
            IntPtr policyHandle;
            winErrorCode = LsaNtStatusToWinError(LsaOpenPolicy(IntPtr.Zero, ref objectAttributes,
                POLICY_CREATE_ACCOUNT | POLICY_LOOKUP_NAMES, out policyHandle));

            if (winErrorCode == 0)
            {
                LSA_UNICODE_STRING userRight = new LSA_UNICODE_STRING();
                userRight.Buffer = Marshal.StringToHGlobalUni(privilegeName);
                userRight.Length = (ushort)(privilegeName.Length * UnicodeEncoding.CharSize);
                userRight.MaximumLength = (ushort)((privilegeName.Length + 1) * UnicodeEncoding.CharSize);

                winErrorCode = LsaNtStatusToWinError(LsaAddAccountRights(policyHandle, sid, ref userRight, 1));

                Marshal.FreeHGlobal(userRight.Buffer);
                LsaClose(policyHandle);
            }

            Marshal.FreeHGlobal(sid);
            return winErrorCode;
        }
    }
}
