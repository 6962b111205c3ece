using System.Runtime.InteropServices;

namespace ObriRa.Pos.Shm.Wrapper
{
   public partial class Chamber
   {
      /// <summary>
      /// Gets the native chamber of that index from the host's shared memory. When the host is not
      /// running the pointer stays null, and the native calls then report nothing.
      /// </summary>
      unsafe public Chamber(int index)
      {
         // Stored before attaching, so the instance keeps its chamber number even when m_pChamber
         // stays null.
         m_Index = index;
         // The first native call of an instance. DllImport loads the library on first use, so a
         // library that cannot be found shows up here as DllNotFoundException.
         m_pChamber = Glue.Shm_AttachChamber(index);
      }

      /// <summary>
      /// Releases the native chamber. Called by xt(); a plain method, because C# allows neither a
      /// call to object.Finalize nor a destructor beside a method of this name.
      /// </summary>
      unsafe void Finalize()
      {
         // Detach receives whatever the pointer holds, including null when attaching found no
         // host.
         Glue.Shm_Detach(m_pChamber);
         // Cleared so that a repeated call hands Detach null instead of a released pointer. Later
         // calls through this instance then act as when the host is not running.
         m_pChamber = null;
      }

      /// <summary>
      /// Entry points of the host's shared-memory library (the ShmHost stand-in here). Nested,
      /// because CKammer is private to Chamber. String results stay sbyte*, because the library
      /// keeps ownership of their buffers.
      /// </summary>
      private static unsafe class Glue
      {
         /// <summary>
         /// Given without extension; the runtime adds the platform's library suffix when loading.
         /// No import sets EntryPoint, so each C# method name below is the exported symbol,
         /// spelling and case included. Renaming a method breaks its binding.
         /// </summary>
         private const string Dll = "ShmHost";

         /// <summary>
         /// Every import binds on its first call, so an export that is not there raises
         /// EntryPointNotFoundException at that call, not at startup. Cdecl has to match how the
         /// library exports its functions; a mismatch leaves the stack unbalanced in 32-bit
         /// processes. The pointer returned here is what Shm_Detach takes back, once per attach.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern CKammer* Shm_AttachChamber(int index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Shm_Detach(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetLastError(CKammer* pChamber);

         /// <summary>
         /// The native side reads name as a zero-terminated byte string. A managed string has to be
         /// encoded to bytes with a trailing 0 and kept pinned, for example inside fixed, until the
         /// call returns. The same holds for every sbyte* parameter below.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_WriteLastError(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SaveSHMToFile(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_WriteConfigDatei(CKammer* pChamber);

         /// <summary>
         /// First of the sbyte* results. The runtime neither copies nor frees the text. new
         /// string(sbyte*) copies it up to the first zero byte, and only that copy is a managed
         /// string that can be kept.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetLName(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetLName(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetSName(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetSName(CKammer* pChamber, sbyte* name);

         /// <summary>
         /// Set and Del take no value, so this flag changes only through which of the two is
         /// called. Self_GetResetAllErrors reads it back as int.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetResetAllErrors(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DelResetAllErrors(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetResetAllErrors(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_CheckAllInternalErrors(CKammer* pChamber);

         /// <summary>
         /// Indices are ushort, 0..65535. An int index needs an explicit cast, and that cast wraps
         /// when unchecked: 70000 becomes 4464.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckAlarmsAnalogInput(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckWarningsAnalogInput(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckAlarmsCounter(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckAlarmsController(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckWarningsController(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckInputLimitController(CKammer* pChamber, ushort index, double val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_CheckInputLimitAnalogOutput(CKammer* pChamber, ushort index, double val);

         /// <summary>
         /// Takes only a name and no chamber, so it can run while m_pChamber is null.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DeleteShmFile(sbyte* name);

         /// <summary>
         /// Takes no arguments. Like Self_DeleteShmFile, it works without an attached chamber.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DeleteAllShmFiles();

         /// <summary>
         /// State travels as a plain 32-bit int, not bool, so no bool marshalling rule applies.
         /// Pass and compare whole int values.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetBusy(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetBusy(CKammer* pChamber);

         /// <summary>
         /// Read and written as ushort, so a value round-trips without narrowing.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetType(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetType(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetSymbolName(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetSymbolName(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetManualName(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetManualName(CKammer* pChamber);

         /// <summary>
         /// Data format and scanning rate are ushort in both directions.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDataFormat(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetDataFormat(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetScanningRate(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetScanningRate(CKammer* pChamber);

         /// <summary>
         /// The user name is a byte string; access is a ushort.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetNameUser(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetNameUser(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAccessUser(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetAccessUser(CKammer* pChamber);

         /// <summary>
         /// sPath is bytes, not UTF-16. How characters outside ASCII end up in the path depends on
         /// the encoding the caller uses to build those bytes.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchivePath(CKammer* pChamber, sbyte* sPath);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetArchivePath(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrgPath(CKammer* pChamber, sbyte* sPath);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetPrgPath(CKammer* pChamber);

         /// <summary>
         /// Operating mode and state are ushort. Set and Del both take a value here, unlike the
         /// reset-all-errors pair.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetOperatingMode(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetOperatingMode(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DelOperatingMode(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetOperatingState(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetOperatingState(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DelOperatingState(CKammer* pChamber, ushort val);

         /// <summary>
         /// Printer state and availability are int in both directions.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrinterState(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetPrinterState(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrinterAvailable(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetPrinterAvailable(CKammer* pChamber);

         /// <summary>
         /// Feed travels as double, while the power-failure delta further down travels as float.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrinterFeed(CKammer* pChamber, double val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetPrinterFeed(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrinterType(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetPrinterType(CKammer* pChamber);

         /// <summary>
         /// index comes before val, and both the Min and the Max setter keep that order.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrinterMin(CKammer* pChamber, ushort index, double val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetPrinterMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPrinterMax(CKammer* pChamber, ushort index, double val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetPrinterMax(CKammer* pChamber, ushort index);

         /// <summary>
         /// In the Rs232 and address calls the interface no comes last, after the value, while
         /// element calls put the index first. Keep that order when wrapping, because both are
         /// integer types and a swap may still compile.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetRs232ComName(CKammer* pChamber, sbyte* name, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetRs232Baudrate(CKammer* pChamber, int baud, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetRs232Data(CKammer* pChamber, ushort val, ushort no);

         /// <summary>
         /// Stop is int in both directions, while Data is ushort.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetRs232Stop(CKammer* pChamber, int val, ushort no);

         /// <summary>
         /// Parity is written as a byte string, but Self_GetRs232Parity returns int.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetRs232Parity(CKammer* pChamber, sbyte* name, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAddress(CKammer* pChamber, ushort val, ushort no);

         /// <summary>
         /// The address is read back as a ushort for each interface no.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetAddress(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetRs232ComName(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetRs232Baudrate(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetRs232Data(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetRs232Stop(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetRs232Parity(CKammer* pChamber, ushort no);

         /// <summary>
         /// Time and channel numbers are ushort; only the delta is float.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPowerFailureTime(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPowerFailureNomCh(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPowerFailureActCh(CKammer* pChamber, ushort val);

         /// <summary>
         /// The only float among these setters. A double argument needs an explicit cast, and 0.1
         /// arrives as 0.100000001490116.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetPowerFailureDelta(CKammer* pChamber, float val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetPowerFailureTime(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetPowerFailureNomCh(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetPowerFailureActCh(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern float Self_GetPowerFailureDelta(CKammer* pChamber);

         /// <summary>
         /// Counts come back as ushort, 0..65535, so an int loop counter over them cannot overflow.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumControllers(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumAnalogIns(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumAnalogOuts(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumDigitalIns(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumDigitalOuts(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumCounters(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumErrors(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumErrorsExt(CKammer* pChamber);

         /// <summary>
         /// Written as ushort but read back by Self_GetTypeMode as uint. The other getters of this
         /// block return their setters' types.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetTypeMode(CKammer* pChamber, ushort val);

         /// <summary>
         /// A byte, 0..255. An int needs an explicit cast, and unchecked (byte)300 is 44.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetChbArt(CKammer* pChamber, byte val);

         /// <summary>
         /// A uint, so a value with the top bit set, such as 0x80000000, fits here though it does
         /// not fit in an int.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetEditorFlags(CKammer* pChamber, uint val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetMaxUpPrg(CKammer* pChamber, byte val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetMaxDownPrg(CKammer* pChamber, byte val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetTypeMode(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetChbArt(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetEditorFlags(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetMaxUpPrg(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetMaxDownPrg(CKammer* pChamber);

         /// <summary>
         /// Positions are ushort and cannot be negative. An unchecked cast turns -1 into 65535.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetSymbolPosX(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetSymbolPosY(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetSymbolPosX(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetSymbolPosY(CKammer* pChamber, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumAnalogInIntern(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetNumAnalogInExtern(CKammer* pChamber);

         /// <summary>
         /// type and index are int here, not ushort as in the element calls, and pattern is a
         /// 32-bit uint.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetFlags(CKammer* pChamber, int type, int index, uint pattern);

         /// <summary>
         /// Set and Del take the same selectors as Get.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetFlags(CKammer* pChamber, int type, int index, uint pattern);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DelFlags(CKammer* pChamber, int type, int index, uint pattern);

         /// <summary>
         /// Reads return int while Self_SetIReserve takes ushort, so a value read here needs a cast
         /// before it can be written back.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetIReserve(CKammer* pChamber, int profileType, int profileIndex, int reserveIndex);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetIReserve(CKammer* pChamber, int profileType, int profileIndex, int reserveIndex, ushort value);

         /// <summary>
         /// The double reserve pair uses the same three int selectors as the int pair.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetDReserve(CKammer* pChamber, int profileType, int profileIndex, int reserveIndex);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDReserve(CKammer* pChamber, int profileType, int profileIndex, int reserveIndex, double value);

         /// <summary>
         /// These is/set pairs carry state as int in both directions. Their export names continue
         /// in lower case after Self_ and must stay that way.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_isCheckErrorOff(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setCheckErrorOff(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_isCheckErrorPLCOff(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setCheckErrorPLCOff(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_isWatchdogDriver(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setWatchdogDriver(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_isWatchdogDriverActive(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setWatchdogDriverActive(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setWatchdogDriverError(CKammer* pChamber, int state);

         /// <summary>
         /// One call writes four fields: three bytes and a float. The ushort result is passed back
         /// as it comes.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_WriteQueue(CKammer* pChamber, byte command, byte coCommand, byte no, float val);

         /// <summary>
         /// Each out argument must point to writable memory of its size: one byte for each byte*
         /// and four bytes for the float*. Addresses of locals work directly, as in &amp;cmd. Array
         /// elements or fields of managed objects need fixed first.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_ReadQueue(CKammer* pChamber, byte* command, byte* coCommand, byte* no, float* val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_WriteReport(CKammer* pChamber);

         /// <summary>
         /// value is a zero-terminated byte string; code is a ushort, 0..65535.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_WriteReportEntry(CKammer* pChamber, sbyte* value, ushort code);

         /// <summary>
         /// Has no chamber argument, so it is usable without an attach. The returned path stays
         /// native memory; copy it into a string before keeping it.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetReportPath();

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetInitPath();

         /// <summary>
         /// index names a position, while the ById calls further down take an id. Both are ushort,
         /// so passing one for the other compiles without any warning.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputId(CKammer* pChamber, ushort index, ushort id);

         /// <summary>
         /// Mode is a uint here, as for the other element kinds.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputMode(CKammer* pChamber, ushort index, uint value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputSName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputLName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputUnit(CKammer* pChamber, ushort index, sbyte* unit);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputAlarmMin(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputAlarmMax(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputWarnMin(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputWarnMax(CKammer* pChamber, ushort index, double value);

         /// <summary>
         /// nr picks which threshold of the input is set. It follows index, and a swap of the two
         /// ushort arguments still compiles.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputThreshold(CKammer* pChamber, ushort index, ushort nr, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputValue(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputControllerNoTol(CKammer* pChamber, ushort index, ushort id);

         /// <summary>
         /// One byte per channel, set in three calls. Orange, for example, is Red 255, Green 165,
         /// Blue 0.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputBlue(CKammer* pChamber, ushort index, byte value);

         /// <summary>
         /// The getters mirror the setters' types: ushort id, uint mode, byte colour channels and
         /// double values.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetAnalogInputId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetAnalogInputMode(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetAnalogInputLName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetAnalogInputSName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetAnalogInputUnit(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputMinOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputMaxOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputAlarmMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputAlarmMax(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputWarnMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputWarnMax(CKammer* pChamber, ushort index);

         /// <summary>
         /// The threshold read takes the same index and nr pair as its setter.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputThreshold(CKammer* pChamber, ushort index, ushort nr);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetAnalogInputControllerNoTol(CKammer* pChamber, ushort index);

         /// <summary>
         /// Color.FromArgb(r, g, b) turns the three channel reads into a System.Drawing colour.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetAnalogInputRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetAnalogInputGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetAnalogInputBlue(CKammer* pChamber, ushort index);

         /// <summary>
         /// Addresses the input by id, not by index.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogInputById(CKammer* pChamber, ushort id, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogInputById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Returns int while index parameters are ushort. Check that the result lies in 0..65535
         /// before casting, because unchecked (ushort)(-1) is 65535.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetAnalogInputIndexById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Controller setters follow the analog-input pattern: the ushort index comes first, then
         /// the value.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerId(CKammer* pChamber, ushort index, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerMode(CKammer* pChamber, ushort index, uint value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerLName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerSName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerUnit(CKammer* pChamber, ushort index, sbyte* unit);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerAlarmMin(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerAlarmMax(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerWarnMin(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerWarnMax(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerLimitInputMax(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerLimitInputMin(CKammer* pChamber, ushort index, double value);

         /// <summary>
         /// nr selects one of several tolerance entries. index and nr are both ushort, so the
         /// compiler does not catch a swap.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerTolMin(CKammer* pChamber, ushort index, ushort nr, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerTolMax(CKammer* pChamber, ushort index, ushort nr, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerThreshold(CKammer* pChamber, ushort index, ushort nr, double value);

         /// <summary>
         /// Lower-case set in the export name. Windows looks exports up case-sensitively, so this
         /// must not be aligned with Self_SetControllerSetpointValue, which is a separate export
         /// with the same arguments.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setSetpointValue(CKammer* pChamber, ushort index, double value);

         /// <summary>
         /// Same lower-case spelling as Self_setSetpointValue, and a different export from
         /// Self_SetControllerActualValue.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_setActualValue(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerSetRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerSetGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerSetBlue(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerActRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerActGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerActBlue(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetControllerId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetControllerMode(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetControllerLName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetControllerSName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetControllerUnit(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerAlarmMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerAlarmMax(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerWarnMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerWarnMax(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerLimitInputMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerLimitInputMax(CKammer* pChamber, ushort index);

         /// <summary>
         /// InputMinOrg and InputMaxOrg are only read through these imports.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerInputMinOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerInputMaxOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerTolMin(CKammer* pChamber, ushort index, ushort nr);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerTolMax(CKammer* pChamber, ushort index, ushort nr);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerThreshold(CKammer* pChamber, ushort index, ushort nr);

         /// <summary>
         /// The getters are spelled with upper-case Get, unlike their lower-case setters
         /// Self_setSetpointValue and Self_setActualValue.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetSetpointValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetActualValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetControllerSetRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetControllerSetGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetControllerSetBlue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetControllerActRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetControllerActGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetControllerActBlue(CKammer* pChamber, ushort index);

         /// <summary>
         /// ById variants take an id where the index would go. Both are ushort, so the compiler
         /// cannot tell them apart.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerSetpointValue(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerSetpointValueById(CKammer* pChamber, ushort id, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerActualValue(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetControllerActualValueById(CKammer* pChamber, ushort id, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerActualValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerActualValueById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerSetpointValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetControllerSetpointValueById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Returns int, so the same range check applies before casting it to a ushort index.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetControllerIndexById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Analog output names are native text, like the other sbyte* results; copy them before
         /// keeping them.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetAnalogOutputLName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetAnalogOutputSName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetAnalogOutputUnit(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogOutputLimitInputMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogOutputLimitInputMax(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogOutputInputMinOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogOutputInputMaxOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetAnalogOutputId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetAnalogOutputMode(CKammer* pChamber, ushort index);

         /// <summary>
         /// Analog output values travel as double in both directions.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogOutputValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetAnalogOutputRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetAnalogOutputGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetAnalogOutputBlue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputLName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputSName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputUnit(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputLimitInputMin(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputLimitInputMax(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputId(CKammer* pChamber, ushort index, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputMode(CKammer* pChamber, ushort index, uint value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputValue(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputBlue(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetAnalogOutputValueById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetAnalogOutputValueById(CKammer* pChamber, ushort id, double value);

         /// <summary>
         /// Returns int, so check the value before using it as a ushort index.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetAnalogOutputIndexById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetDigitalInputLName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetDigitalInputSName(CKammer* pChamber, ushort index);

         /// <summary>
         /// Digital values are int in both directions, not bool.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetDigitalInputValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetDigitalInputId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetDigitalInputMode(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetDigitalInputRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetDigitalInputGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetDigitalInputBlue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputId(CKammer* pChamber, ushort index, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputMode(CKammer* pChamber, ushort index, uint value);

         /// <summary>
         /// The export is Self_SetDigitalInValue, not InputValue, so the method name must keep that
         /// spelling.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInValue(CKammer* pChamber, ushort index, int value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputLName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputSName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInputBlue(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetDigitalInputValueById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Also spelled DigitalIn, like Self_SetDigitalInValue, while its reader is
         /// Self_GetDigitalInputValueById.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalInValueById(CKammer* pChamber, ushort id, int value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetDigitalInputIndexById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetDigitalOutputLName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetDigitalOutputSName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetDigitalOutputValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetDigitalOutputId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetDigitalOutputMode(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetDigitalOutputRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetDigitalOutputGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetDigitalOutputBlue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputId(CKammer* pChamber, ushort index, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputMode(CKammer* pChamber, ushort index, uint value);

         /// <summary>
         /// The setter by index keeps the full word Output; the ById setter below shortens it to
         /// Out.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputValue(CKammer* pChamber, ushort index, int value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputLName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputSName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutputBlue(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetDigitalOutputValueById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Spelled DigitalOut, not DigitalOutput, while its reader is
         /// Self_GetDigitalOutputValueById.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetDigitalOutValueById(CKammer* pChamber, ushort id, int value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetDigitalOutputIndexById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Error entries carry a uint class, an int status and a ushort id, each addressed by a
         /// ushort index.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetErrorClass(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetErrorText(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetErrorStatus(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetErrorId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorClass(CKammer* pChamber, ushort index, uint value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorText(CKammer* pChamber, ushort index, sbyte* text);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorStatus(CKammer* pChamber, ushort index, int value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorId(CKammer* pChamber, ushort index, ushort id);

         /// <summary>
         /// By-id access to the same fields; the id is ushort as well.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetErrorStatusById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorStatusById(CKammer* pChamber, ushort id, int value);

         /// <summary>
         /// Returns int, so check the range before using it as a ushort index.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetErrorIndexById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetErrorTextById(CKammer* pChamber, ushort id);

         /// <summary>
         /// text is a zero-terminated byte string and must stay pinned for the call.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorTextById(CKammer* pChamber, ushort id, sbyte* text);

         /// <summary>
         /// The check-active state is int for both index and id access.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetErrorCheckActive(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetErrorCheckActiveById(CKammer* pChamber, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorCheckActive(CKammer* pChamber, ushort index, int value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetErrorCheckActiveById(CKammer* pChamber, ushort id, int value);

         /// <summary>
         /// Counter error text has its own getter, separate from the error table above.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetCounterLName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetCounterSName(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetCounterUnit(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetCounterErrorText(CKammer* pChamber, ushort index);

         /// <summary>
         /// Counter values are double, not integers.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterValue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterAlarmMin(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterAlarmMax(CKammer* pChamber, ushort index);

         /// <summary>
         /// The Org alarm limits are only read through these imports.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterAlarmMinOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterAlarmMaxOrg(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterDivisor(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetCounterMode(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetCounterId(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetCounterRed(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetCounterGreen(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetCounterBlue(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterId(CKammer* pChamber, ushort index, ushort id);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterLName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterSName(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterUnit(CKammer* pChamber, ushort index, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterErrorText(CKammer* pChamber, ushort index, sbyte* name);

         /// <summary>
         /// The export name is Self_SetCounter, without Value, while the reader is
         /// Self_GetCounterValue. Keep both spellings.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounter(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterAlarmMin(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterAlarmMax(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterDivisor(CKammer* pChamber, ushort index, double value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterMode(CKammer* pChamber, ushort index, uint value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterRed(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterGreen(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterBlue(CKammer* pChamber, ushort index, byte value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetCounterValueById(CKammer* pChamber, ushort id);

         /// <summary>
         /// Likewise Self_SetCounterById, without Value.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetCounterById(CKammer* pChamber, ushort id, double value);

         /// <summary>
         /// Name, two ushort times and an int flag in one call. The times have the same width as in
         /// Self_SetArchiveTimeNormal and Self_SetArchiveTimeTurbo. The start and stop exports are
         /// spelled Archiv, without e.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_StartArchiv(CKammer* pChamber, sbyte* name, ushort timeNormal, ushort timeTurbo, int archiveConditional);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_StopArchiv(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveNameStarter(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveNameStopper(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveName(CKammer* pChamber, sbyte* name);

         /// <summary>
         /// A signed 32-bit int, at most 2147483647.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveTimeStart(CKammer* pChamber, int time);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveState(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveTimeStop(CKammer* pChamber, int time);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveComment(CKammer* pChamber, sbyte* comment);

         /// <summary>
         /// ushort seconds: at most 65535 s, about 18.2 hours.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveTimeRefresh(CKammer* pChamber, ushort secs);

         /// <summary>
         /// ushort hours: at most 65535 h, about 7.5 years.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveTimeScroll(CKammer* pChamber, ushort hours);

         /// <summary>
         /// ushort seconds: the longest interval is 65535 s, which is 18 h 12 min 15 s. The same
         /// cap holds for the turbo time.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveTimeNormal(CKammer* pChamber, ushort secs);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveTimeTurbo(CKammer* pChamber, ushort secs);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveModeTurbo(CKammer* pChamber, int state);

         /// <summary>
         /// The setter is spelled Archive and the remover Self_DelArchivOption is spelled Archiv.
         /// Each must match its export.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveOption(CKammer* pChamber, ushort value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DelArchivOption(CKammer* pChamber, ushort value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveActPage(CKammer* pChamber, ushort value);

         /// <summary>
         /// Reserve values are ushort and flags are byte, both selected by a ushort index.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveReserve(CKammer* pChamber, ushort index, ushort value);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetArchiveFlags(CKammer* pChamber, ushort index, byte value);

         /// <summary>
         /// The getters mirror the setters' widths: ushort times, and int start, stop and state.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveTimeRefresh(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveTimeScroll(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetArchiveTimeStart(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetArchiveTimeStop(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetArchiveState(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetArchiveName(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetArchiveNameStarter(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetArchiveNameStopper(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveTimeNormal(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveTimeTurbo(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetArchiveModeTurbo(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetArchiveComment(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveOption(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveActPage(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetArchiveReserve(CKammer* pChamber, ushort index);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern byte Self_GetArchiveFlags(CKammer* pChamber, ushort index);

         /// <summary>
         /// The Zpg calls take the chamber first, and most of them take a ushort num that selects
         /// an entry.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_InitZpgPrgList(CKammer* pChamber);

         /// <summary>
         /// prgName is a byte string and mem is a ushort.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DoZpgDownload(CKammer* pChamber, sbyte* prgName, ushort mem);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DoZpgUpload(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_StartZpgPrg(CKammer* pChamber, sbyte* prgName, ushort val);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_StopZpgPrg(CKammer* pChamber);

         /// <summary>
         /// In these Zpg setters the value comes first and num second. Both are ushort, so a swap
         /// compiles and silently passes different numbers.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgTotalLoops(CKammer* pChamber, ushort val, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgActLoops(CKammer* pChamber, ushort val, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgNum(CKammer* pChamber, ushort val, ushort num);

         /// <summary>
         /// Seconds as double, so fractions such as 0.25 s pass through, unlike the ushort second
         /// fields of the archive.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgTimeTotal(CKammer* pChamber, double sec, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgTimeActive(CKammer* pChamber, double sec, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgActLine(CKammer* pChamber, ushort val, ushort num);

         /// <summary>
         /// A uint, so values up to 4294967295.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgActLineTime(CKammer* pChamber, uint val, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgActLoopMode(CKammer* pChamber, ushort val, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgActWait(CKammer* pChamber, ushort val, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgForerunStep(CKammer* pChamber, ushort step);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgForerunTime(CKammer* pChamber, uint time);

         /// <summary>
         /// The setter is Self_SetZpgDownPrgNum and the getter Self_GetZpgDownPrgNumber. The
         /// spellings differ, and each must match its export.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgDownPrgNum(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgMode(CKammer* pChamber, ushort mode);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_DelZpgPrgMode(CKammer* pChamber, ushort mode);

         /// <summary>
         /// num comes before state here, the reverse of the value-first order of the loop and line
         /// setters.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgUsed(CKammer* pChamber, ushort num, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgListSteps(CKammer* pChamber, ushort num, ushort steps);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgListName(CKammer* pChamber, ushort num, sbyte* name);

         /// <summary>
         /// The setter is Self_SetZpgCountPrg and the getter Self_GetZpgPrgCount. The word order
         /// differs between the two exports.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgCountPrg(CKammer* pChamber, ushort count);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgName(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgPrgDownName(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgNameStopper(CKammer* pChamber, sbyte* name);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgNameStarter(CKammer* pChamber, sbyte* name);

         /// <summary>
         /// The times are signed 32-bit ints, like the archive start and stop times.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgTimeStop(CKammer* pChamber, int time);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetZpgTimeStart(CKammer* pChamber, int time);

         /// <summary>
         /// The getters take num as their only selector and return their setters' types.
         /// Self_GetZpgPrgActLineTime returns uint, like its setter.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgTotalLoops(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgActLoops(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgNum(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetZpgPrgTimeTotal(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern double Self_GetZpgPrgTimeActive(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgActLine(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetZpgPrgActLineTime(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgActLoopMode(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgActWait(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgForerunStep(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern uint Self_GetZpgForerunTime(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgDownPrgNumber(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgMode(CKammer* pChamber);

         /// <summary>
         /// Used comes back as int, the type it was set with.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetZpgPrgUsed(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgCount(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetZpgPrgListName(CKammer* pChamber, ushort num);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetZpgPrgName(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetZpgPrgDownName(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetZpgNameStopper(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetZpgNameStarter(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetZpgAutoState(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetZpgTimeStop(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetZpgTimeStart(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetZpgPrgListSteps(CKammer* pChamber, ushort num);

         /// <summary>
         /// host is a byte string for each interface no. The port is ushort, which spans the whole
         /// TCP port range 0..65535.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetTCPIP_Host(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetTCPIP_Port(CKammer* pChamber, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern ushort Self_GetComInterface(CKammer* pChamber, ushort no);

         /// <summary>
         /// ifcTyp comes first and the interface no second.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetComInterface(CKammer* pChamber, ushort ifcTyp, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetTCPIP_Host(CKammer* pChamber, sbyte* host, ushort no);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetTCPIP_Port(CKammer* pChamber, ushort port, ushort no);

         /// <summary>
         /// Remote host and user are read separately but written in one combined call,
         /// Self_SetRemoteUserHostName.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetRemoteHost(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetRemoteUser(CKammer* pChamber);

         /// <summary>
         /// Two byte strings in one call, so both buffers must stay pinned together, for example in
         /// nested fixed blocks.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetRemoteUserHostName(CKammer* pChamber, sbyte* user, sbyte* host);

         /// <summary>
         /// prgPlace is ushort here but int in Self_ProgStart, so passing a value from one to the
         /// other needs a cast.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_ProgDownload(CKammer* pChamber, sbyte* prgName, ushort prgPlace);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_ProgStart(CKammer* pChamber, int prgPlace, int loops);

         /// <summary>
         /// convert comes before prgname here, the reverse of the name-then-number order of
         /// Self_ProgDownload.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_ProgConvert(CKammer* pChamber, ushort convert, sbyte* prgname);

         /// <summary>
         /// Process action, state and progress are int in both directions.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetProcessAction(CKammer* pChamber, int art);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetProcessAction(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetProcessState(CKammer* pChamber, int state);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetProcessState(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetProgress(CKammer* pChamber, int percent);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_GetProgress(CKammer* pChamber);

         /// <summary>
         /// Order number and version texts go in as byte strings and come out as native text.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetOrderNo(CKammer* pChamber, sbyte* txt);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetOrderNo(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetFlashVer(CKammer* pChamber, sbyte* txt);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetFlashVer(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetSpsVer(CKammer* pChamber, sbyte* txt);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetSpsVer(CKammer* pChamber);

         /// <summary>
         /// The setter is Self_SetSpsSize and the getter Self_getSpsSize, with a lower-case g. The
         /// casing must match each export.
         /// </summary>
         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetSpsSize(CKammer* pChamber, int size);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern int Self_getSpsSize(CKammer* pChamber);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern void Self_SetTouchVer(CKammer* pChamber, sbyte* txt);

         [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
         public static extern sbyte* Self_GetTouchVer(CKammer* pChamber);
      }
   }
}
