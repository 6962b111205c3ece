/*
 * Exposes the state of one chamber, reached through the opaque pointer m_pChamber, as getter and
 * setter methods that mostly forward to a Glue function after converting arguments and results.
 * Strings go out through Marshal.StringToHGlobalAnsi into an unmanaged buffer that is freed as
 * soon as the Glue call returns, and come back by building a managed string from the pointer Glue
 * returns. Booleans travel as 1 or 0 and return through Convert.ToBoolean. Prefixed aliases such
 * as MV_, CV_, SP_, DI_, DO_, MSG_ and CT_ reach the same Glue functions as the longer-named
 * members. Most instance methods pass m_pChamber, so it must be set before they are used.
 */
using System;
using System.Runtime.InteropServices;

namespace ObriRa.Pos.Shm.Wrapper
{
   public partial class Chamber
   {
      /// <summary>
      /// Declares no fields and is used only as the pointee type of m_pChamber, so C# never reads
      /// chamber data through it; the pointer acts as an opaque handle passed back into each Glue
      /// call. The layout and charset attributes therefore affect no code in this class.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
      private struct CKammer
      {
      };

      /// <summary>
      /// Only GetIndex reads it, returning it as is; no Glue call involves it.
      /// </summary>
      private int m_Index;
      /// <summary>
      /// Passed as the first argument to the Glue call in most instance methods; the static methods
      /// DeleteShmFile, DeleteAllShmFiles, GetReportPath and GetInitPath make no use of it. None of
      /// the methods here tests it for null before passing it on.
      /// </summary>
      unsafe private CKammer* m_pChamber;

      /// <summary>
      /// Answers from the managed field alone, so unlike the Glue-backed accessors it works
      /// whatever m_pChamber holds.
      /// </summary>
      public int GetIndex()
      {
         return m_Index;
      }

      /// <summary>
      /// Hands back Glue's int result with no conversion and raises no exception, so the caller has
      /// to interpret the code itself.
      /// </summary>
      unsafe public int GetLastError()
      {
         return Glue.Self_GetLastError(m_pChamber);
      }
      
      /// <summary>
      /// The string setters in this class share this sequence: copy the managed string into a newly
      /// allocated unmanaged ANSI buffer with a terminating zero, pass the raw pointer to Glue,
      /// then free the buffer. Characters with no mapping in the system ANSI code page are replaced
      /// during conversion, so such text may not come back unchanged from a matching getter.
      /// </summary>
      unsafe public void WriteLastError(string name)
      {
         sbyte* nameP = null;
         IntPtr nameH;

         // A null name makes StringToHGlobalAnsi return IntPtr.Zero, so Glue then receives a null
         // pointer rather than a pointer to an empty string.
         nameH = Marshal.StringToHGlobalAnsi(name);
         // ToPointer only reinterprets the address; no characters are copied, and the sbyte* type
         // is what the Glue call takes.
         nameP = (sbyte*)nameH.ToPointer();
         // This call has to finish before FreeHGlobal runs: once the buffer is freed, nameP points
         // to released memory, so Glue may use the text only for the duration of the call.
         Glue.Self_WriteLastError(m_pChamber, nameP);
         // FreeHGlobal on IntPtr.Zero does nothing.
         Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Forwards only the chamber pointer and returns nothing, so success or failure is not
      /// reported through this method's result.
      /// </summary>
      unsafe public void SaveSHMToFile()
      {
         Glue.Self_SaveSHMToFile(m_pChamber);
      }

      /// <summary>
      /// Same shape as SaveSHMToFile: one Glue call on the chamber, with no further arguments and
      /// no result.
      /// </summary>
      unsafe public void WriteConfigDatei()
      {
      	Glue.Self_WriteConfigDatei(m_pChamber);      
      }


      /// <summary>
      /// Builds a new managed string from the pointer Glue returns, copying characters up to the
      /// first terminator; a null pointer gives String.Empty, not null. The pointer is not freed
      /// here, and later changes to the memory it points into do not alter a string already
      /// returned.
      /// </summary>
      unsafe public string GetLName()
      {
         return new string(Glue.Self_GetLName(m_pChamber));
      }
      
      /// <summary>
      /// Uses the allocate, call, free sequence described at WriteLastError; the unmanaged copy
      /// exists only while Self_SetLName runs.
      /// </summary>
      unsafe public void SetLName(string name)
      {
         sbyte* nameP = null;
         IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
         nameP = (sbyte*)nameH.ToPointer();
         Glue.Self_SetLName(m_pChamber, nameP);
         Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Reads through a returned pointer exactly like GetLName, but from Self_GetSName.
      /// </summary>
      unsafe public string GetSName()
      {
         return new string(Glue.Self_GetSName(m_pChamber));
      }

      /// <summary>
      /// Mirrors SetLName with Self_SetSName; a null argument reaches Glue as a null pointer.
      /// </summary>
      unsafe public void SetSName(string name)
      {
         sbyte* nameP = null;
         IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
         nameP = (sbyte*)nameH.ToPointer();
         Glue.Self_SetSName(m_pChamber, nameP);
         Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Takes no value; SetResetAllErrors and DelResetAllErrors each make one Glue call, and
      /// GetResetAllErrors is the query that goes with them.
      /// </summary>
      unsafe public void SetResetAllErrors()
      {
         Glue.Self_SetResetAllErrors(m_pChamber);
      }

      unsafe public void DelResetAllErrors()
      {
         Glue.Self_DelResetAllErrors(m_pChamber);
      }

      /// <summary>
      /// Convert.ToBoolean turns any nonzero Glue result into true and only zero into false, so a
      /// result of 2 reads as true just like 1.
      /// </summary>
      unsafe public bool GetResetAllErrors()
      {
         return Convert.ToBoolean(Glue.Self_GetResetAllErrors(m_pChamber));
      }

      /// <summary>
      /// Makes a single Glue call on the chamber with no arguments and nothing returned.
      /// </summary>
      unsafe public void CheckAllInternalErrors()
      {
         Glue.Self_CheckAllInternalErrors(m_pChamber);
      }

      /// <summary>
      /// The index is passed through unchanged; nothing here compares it with GetNumAnalogIns or
      /// any other count, so range handling is left entirely to Glue. A nonzero result becomes
      /// true.
      /// </summary>
      unsafe public bool CheckAlarmsAnalogInput(UInt16 index)
      {
      	return Convert.ToBoolean(Glue.Self_CheckAlarmsAnalogInput(m_pChamber, index));
      }

      /// <summary>
      /// Same conversion as CheckAlarmsAnalogInput, applied to Self_CheckWarningsAnalogInput for
      /// the same index.
      /// </summary>
      unsafe public bool CheckWarningsAnalogInput(UInt16 index)
      {
      	return Convert.ToBoolean(Glue.Self_CheckWarningsAnalogInput(m_pChamber, index));
      }
      
      /// <summary>
      /// Counter variant; the index is not compared with GetNumCounters before the call.
      /// </summary>
      unsafe public bool CheckAlarmsCounter(UInt16 index)
      {
      	return Convert.ToBoolean(Glue.Self_CheckAlarmsCounter(m_pChamber, index));
      }
      
      /// <summary>
      /// Controller variant; like every Check method here it reports only true or false, because
      /// Convert.ToBoolean collapses every nonzero result to true.
      /// </summary>
      unsafe public bool CheckAlarmsController(UInt16 index)
      {
      	return Convert.ToBoolean(Glue.Self_CheckAlarmsController(m_pChamber, index));
      }
            
      /// <summary>
      /// Warning counterpart of CheckAlarmsController, with the same nonzero-is-true rule.
      /// </summary>
      unsafe public bool CheckWarningsController(UInt16 index)
      {
      	return Convert.ToBoolean(Glue.Self_CheckWarningsController(m_pChamber, index));
      }
      
      /// <summary>
      /// Passes val as a double next to the index, without rounding or clamping; the boolean comes
      /// from Glue's nonzero result.
      /// </summary>
      unsafe public bool CheckInputLimitController(UInt16 index, double val)
      {
      	return Convert.ToBoolean(Glue.Self_CheckInputLimitController(m_pChamber, index, val));
      }

      /// <summary>
      /// Analog-output counterpart of CheckInputLimitController, with val likewise passed
      /// unmodified.
      /// </summary>
      unsafe public bool CheckInputLimitAnalogOutput(UInt16 index, double val)
      {
      	return Convert.ToBoolean(Glue.Self_CheckInputLimitAnalogOutput(m_pChamber, index, val));
      }


      /// <summary>
      /// Static, so it needs neither a Chamber instance nor m_pChamber; only the name goes to Glue,
      /// marshalled with the same allocate, call, free sequence as the instance setters.
      /// </summary>
      unsafe public static void DeleteShmFile(string name)
      {
      	sbyte* nameP = null;
     	IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
      	nameP = (sbyte*)nameH.ToPointer();
	 	Glue.Self_DeleteShmFile(nameP);
         Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Static and argument-free; its effect cannot depend on which Chamber instance exists.
      /// </summary>
      public static void DeleteAllShmFiles()
      {
         Glue.Self_DeleteAllShmFiles();
      }


      
      /// <summary>
      /// Encodes true as 1 and false as 0; GetBusy turns any nonzero result back into true. Every
      /// bool argument sent to Glue in this class uses this same 1 or 0 encoding.
      /// </summary>
      unsafe public void SetBusy(bool state)
      {
      	Glue.Self_SetBusy(m_pChamber, state ? 1 : 0);
      }

      unsafe public bool GetBusy()
      {
      	return Convert.ToBoolean(Glue.Self_GetBusy(m_pChamber));
      }

      /// <summary>
      /// Being parameterless and named GetType, it hides object.GetType for calls made through a
      /// Chamber-typed reference and returns Glue's UInt16 type code instead; code that needs the
      /// runtime Type must call through an object reference or use typeof(Chamber).
      /// </summary>
      unsafe public UInt16 GetType()
      {
      	return Glue.Self_GetType(m_pChamber);
      }

      /// <summary>
      /// The UInt16 goes to Glue unchanged; GetType is the query for the same Glue value family.
      /// </summary>
      unsafe public void SetType(UInt16 val)
      {
      	Glue.Self_SetType(m_pChamber, val);
      }

      /// <summary>
      /// The symbol name exists in unmanaged memory only while Self_SetSymbolName runs; the buffer
      /// is freed immediately afterwards.
      /// </summary>
      unsafe public void SetSymbolName(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetSymbolName(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Returns a fresh managed copy on every call, so two results compare equal by text with ==
      /// but are not the same object.
      /// </summary>
      unsafe public string GetSymbolName()
      {
		return new string(Glue.Self_GetSymbolName(m_pChamber));
      }

      /// <summary>
      /// Same marshalling as SetSymbolName, routed to Self_SetManualName.
      /// </summary>
      unsafe public void SetManualName(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetManualName(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// A null pointer from Glue produces String.Empty, so an empty result does not tell the
      /// caller whether a name was ever set.
      /// </summary>
      unsafe public string GetManualName()
      {
		return new string(Glue.Self_GetManualName(m_pChamber));
      }

      /// <summary>
      /// The format code is forwarded as a raw UInt16; the wrapper does not validate it.
      /// </summary>
      unsafe public void SetDataFormat(UInt16 val)
      {
      	Glue.Self_SetDataFormat(m_pChamber, val);
      }

      unsafe public UInt16 GetDataFormat()
      {
      	return Glue.Self_GetDataFormat(m_pChamber);
      }

      /// <summary>
      /// The parameter type caps the rate at 65535; the value reaches Glue unchanged.
      /// </summary>
      unsafe public void SetScanningRate(UInt16 val)
      {
      	Glue.Self_SetScanningRate(m_pChamber, val);
      }

      unsafe public UInt16 GetScanningRate()
      {
      	return Glue.Self_GetScanningRate(m_pChamber);
      }

      /// <summary>
      /// User name text follows the usual ANSI marshalling, so characters outside the system code
      /// page are replaced before Glue sees them.
      /// </summary>
      unsafe public void SetNameUser(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetNameUser(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Copies the user name out of Glue's buffer into a managed string on each call.
      /// </summary>
      unsafe public string GetNameUser()
      {
		return new string(Glue.Self_GetNameUser(m_pChamber));
      }

      /// <summary>
      /// The access level travels as a plain UInt16 in both directions, with no mapping or checks
      /// in the wrapper.
      /// </summary>
      unsafe public void SetAccessUser(UInt16 val)
      {
         Glue.Self_SetAccessUser(m_pChamber, val);
      }

      unsafe public UInt16 GetAccessUser()
      {
      	return Glue.Self_GetAccessUser(m_pChamber);
      }

      /// <summary>
      /// Path text is converted to the ANSI code page before the call, so characters outside that
      /// code page are replaced in the path Glue receives.
      /// </summary>
      unsafe public void SetArchivePath(string sPath)
      {
      	sbyte* sPathP = null;
		IntPtr sPathH;

         sPathH = Marshal.StringToHGlobalAnsi(sPath);
      	sPathP = (sbyte*)sPathH.ToPointer();
		Glue.Self_SetArchivePath(m_pChamber, sPathP);
        Marshal.FreeHGlobal(sPathH);
      }

      /// <summary>
      /// A null pointer yields String.Empty, so callers cannot tell it apart from an empty path.
      /// </summary>
      unsafe public string GetArchivePath()
      {
        return new string(Glue.Self_GetArchivePath(m_pChamber));
      }

      /// <summary>
      /// Same marshalling as SetArchivePath, sent to Self_SetPrgPath.
      /// </summary>
      unsafe public void SetPrgPath(string sPath)
      {
		sbyte* sPathP = null;
		IntPtr sPathH;

         sPathH = Marshal.StringToHGlobalAnsi(sPath);
		sPathP = (sbyte*)sPathH.ToPointer();
      	Glue.Self_SetPrgPath(m_pChamber, sPathP);
        Marshal.FreeHGlobal(sPathH);
   }

      /// <summary>
      /// Reads the program path through a returned pointer and copies it into a new managed string.
      /// </summary>
      unsafe public string GetPrgPath()
      {
		return new string(Glue.Self_GetPrgPath(m_pChamber));
      }
      
      /// <summary>
      /// The mode is returned as the raw UInt16 from Glue, with no decoding here.
      /// </summary>
      unsafe public UInt16 GetOperatingMode()
      {
      	return Glue.Self_GetOperatingMode(m_pChamber);
      }

      unsafe public void SetOperatingMode(UInt16 val)
      {
      	Glue.Self_SetOperatingMode(m_pChamber, val);
      }

      /// <summary>
      /// Unlike DelResetAllErrors, this Del takes a value just as SetOperatingMode does; the
      /// wrapper does not read or merge the current mode itself, it only forwards the argument.
      /// </summary>
      unsafe public void DelOperatingMode(UInt16 val)
      {
      	Glue.Self_DelOperatingMode(m_pChamber, val);
      }

      /// <summary>
      /// Returns the raw UInt16 state from Glue; SetOperatingState and DelOperatingState take a
      /// value of the same type.
      /// </summary>
      unsafe public UInt16 GetOperatingState()
      {
      	return Glue.Self_GetOperatingState(m_pChamber);
      }

      unsafe public void SetOperatingState(UInt16 val)
      {
      	Glue.Self_SetOperatingState(m_pChamber, val);
      }

      /// <summary>
      /// Forwards the value unchanged, matching the shape of DelOperatingMode.
      /// </summary>
      unsafe public void DelOperatingState(UInt16 val)
      {
      	Glue.Self_DelOperatingState(m_pChamber, val);
      }

      /// <summary>
      /// true becomes 1 and false 0; GetPrinterState reads the result back with the nonzero-is-true
      /// rule.
      /// </summary>
      unsafe public void SetPrinterState(bool state)
      {
      	Glue.Self_SetPrinterState(m_pChamber, state ? 1 : 0);
      }

      unsafe public bool GetPrinterState()
      {
      	return Convert.ToBoolean(Glue.Self_GetPrinterState(m_pChamber));
      }

      /// <summary>
      /// Same bool encoding as SetPrinterState, sent to Self_SetPrinterAvailable.
      /// </summary>
      unsafe public void SetPrinterAvailable(bool state)
      {
      	Glue.Self_SetPrinterAvailable(m_pChamber, state ? 1 : 0);
      }

      unsafe public bool GetPrinterAvailable()
      {
      	return Convert.ToBoolean(Glue.Self_GetPrinterAvailable(m_pChamber));
      }

      /// <summary>
      /// The feed travels as a double in both setter and getter, so the wrapper itself does no
      /// narrowing.
      /// </summary>
      unsafe public void SetPrinterFeed(double val)
      {
      	Glue.Self_SetPrinterFeed(m_pChamber, val);
      }

      unsafe public double GetPrinterFeed()
      {
      	return Glue.Self_GetPrinterFeed(m_pChamber);
      }

      /// <summary>
      /// Printer type is a raw UInt16 code, forwarded without validation.
      /// </summary>
      unsafe public void SetPrinterType(UInt16 val)
      {
      	Glue.Self_SetPrinterType(m_pChamber, val);
      }

      unsafe public UInt16 GetPrinterType()
      {
      	return Glue.Self_GetPrinterType(m_pChamber);
      }

      /// <summary>
      /// The index selects which minimum to set; index and value both reach Glue unchanged.
      /// </summary>
      unsafe public void SetPrinterMin(UInt16 index, double val)
      {
      	Glue.Self_SetPrinterMin(m_pChamber, index, val);
      }
      
      unsafe public double GetPrinterMin(UInt16 index)
      {
      	return Glue.Self_GetPrinterMin(m_pChamber, index);
      }
      
      /// <summary>
      /// Counterpart of SetPrinterMin for the maximum; the wrapper does not check that the maximum
      /// stays above the minimum.
      /// </summary>
      unsafe public void SetPrinterMax(UInt16 index, double val)
      {
      	Glue.Self_SetPrinterMax(m_pChamber, index, val);
      }

      unsafe public double GetPrinterMax(UInt16 index)
      {
      	return Glue.Self_GetPrinterMax(m_pChamber, index);
      }

      /// <summary>
      /// In the serial and network accessors the selector no comes last, after the value, unlike
      /// the channel accessors where the index comes first; swapping two UInt16 arguments compiles
      /// without any warning.
      /// </summary>
      unsafe public void SetRs232ComName(string name, UInt16 no)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetRs232ComName(m_pChamber, nameP, no);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// The UInt32 baud rate is cast to int: rates up to 2147483647 are unchanged, e.g. 9600 stays
      /// 9600, while larger values become negative ints with the same bit pattern.
      /// </summary>
      unsafe public void SetRs232Baudrate(UInt32 baud, UInt16 no)
      {
      	Glue.Self_SetRs232Baudrate(m_pChamber, (int)baud, no);
      }

      /// <summary>
      /// Data bits and the port selector are both UInt16 and forwarded in value-then-selector
      /// order.
      /// </summary>
      unsafe public void SetRs232Data(UInt16 val, UInt16 no)
      {
      	Glue.Self_SetRs232Data(m_pChamber, val, no);
      }

      /// <summary>
      /// Stop bits go through unchanged, with the port selector last.
      /// </summary>
      unsafe public void SetRs232Stop(UInt16 val, UInt16 no)
      {
      	Glue.Self_SetRs232Stop(m_pChamber, val, no);
      }

      /// <summary>
      /// Parity is written as text but GetRs232Parity reads it back as a UInt16, so the setter and
      /// getter are not direct inverses in this API.
      /// </summary>
      unsafe public void SetRs232Parity(string sParity, UInt16 no)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(sParity);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetRs232Parity(m_pChamber, nameP, no);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Value first, port selector second, as in the Rs232 setters; GetAddress takes only the
      /// selector.
      /// </summary>
      unsafe public void SetAddress(UInt16 val, UInt16 no)
      {
      	Glue.Self_SetAddress(m_pChamber, val, no);
      }

      /// <summary>
      /// Returns the address stored for port no as a UInt16.
      /// </summary>
      unsafe public UInt16 GetAddress(UInt16 no)
      {
      	return Glue.Self_GetAddress(m_pChamber, no);
      }

      /// <summary>
      /// Reads the COM name for port no through a returned pointer and copies it into a managed
      /// string.
      /// </summary>
      unsafe public string GetRs232ComName(UInt16 no)
      {
		return new string(Glue.Self_GetRs232ComName(m_pChamber, no));
      }

      /// <summary>
      /// Casting the int result back to UInt32 reverses the cast in SetRs232Baudrate, so a negative
      /// int from Glue shows up as a large unsigned value, e.g. -1 becomes 4294967295.
      /// </summary>
      unsafe public UInt32 GetRs232Baudrate(UInt16 no)
      {
      	return (UInt32)Glue.Self_GetRs232Baudrate(m_pChamber, no);
      }

      unsafe public UInt16 GetRs232Data(UInt16 no)
      {
      	return Glue.Self_GetRs232Data(m_pChamber, no);
      }

      /// <summary>
      /// The explicit cast narrows the Glue result to UInt16; in an unchecked context any bits
      /// above the low 16 are dropped.
      /// </summary>
      unsafe public UInt16 GetRs232Stop(UInt16 no)
      {
      	return (UInt16)Glue.Self_GetRs232Stop(m_pChamber, no);
      }

      /// <summary>
      /// Same narrowing cast as GetRs232Stop; the parity comes back as a number even though
      /// SetRs232Parity sends text.
      /// </summary>
      unsafe public UInt16 GetRs232Parity(UInt16 no)
      {
      	return (UInt16)Glue.Self_GetRs232Parity(m_pChamber, no);
      }

      /// <summary>
      /// Power-failure settings are chamber-wide: none of these setters takes an index or port
      /// selector.
      /// </summary>
      unsafe public void SetPowerFailureTime(UInt16 val)
      {
      	Glue.Self_SetPowerFailureTime(m_pChamber, val);
      }

      /// <summary>
      /// Forwards the UInt16 unchanged, like SetPowerFailureTime.
      /// </summary>
      unsafe public void SetPowerFailureNomCh(UInt16 val)
      {
      	Glue.Self_SetPowerFailureNomCh(m_pChamber, val);
      }

      unsafe public void SetPowerFailureActCh(UInt16 val)
      {
      	Glue.Self_SetPowerFailureActCh(m_pChamber, val);
      }

      /// <summary>
      /// Narrows the double to float before the call, keeping only about seven significant digits;
      /// 0.1 becomes 0.100000001490116 when widened back to double.
      /// </summary>
      unsafe public void SetPowerFailureDelta(double val)
      {
      	Glue.Self_SetPowerFailureDelta(m_pChamber, (float)val);
      }

      /// <summary>
      /// Returns the UInt16 Glue reports, unconverted.
      /// </summary>
      unsafe public UInt16 GetPowerFailureTime()
      {
      	return Glue.Self_GetPowerFailureTime(m_pChamber);
      }

      unsafe public UInt16 GetPowerFailureNomCh()
      {
      	return Glue.Self_GetPowerFailureNomCh(m_pChamber);
      }

      unsafe public UInt16 GetPowerFailureActCh()
      {
      	return Glue.Self_GetPowerFailureActCh(m_pChamber);
      }

      /// <summary>
      /// Declared as double, while SetPowerFailureDelta sends a float, so values set through this
      /// class carry float precision at most.
      /// </summary>
      unsafe public double GetPowerFailureDelta()
      {
      	return Glue.Self_GetPowerFailureDelta(m_pChamber);
      }

      /// <summary>
      /// Channel counts come straight from Glue; the per-channel accessors below take UInt16
      /// indices that the wrapper never checks against these counts.
      /// </summary>
      unsafe public UInt16 GetNumControllers()
      {
      	return Glue.Self_GetNumControllers(m_pChamber);
      }

      /// <summary>
      /// Count of analog inputs, returned as reported by Glue; GetNumAnalogInIntern and
      /// GetNumAnalogInExtern are separate Glue queries.
      /// </summary>
      unsafe public UInt16 GetNumAnalogIns()
      {
      	return Glue.Self_GetNumAnalogIns(m_pChamber);
      }

      unsafe public UInt16 GetNumAnalogOuts()
      {
      	return Glue.Self_GetNumAnalogOuts(m_pChamber);
      }

      unsafe public UInt16 GetNumDigitalIns()
      {
      	return Glue.Self_GetNumDigitalIns(m_pChamber);
      }

      unsafe public UInt16 GetNumDigitalOuts()
      {
      	return Glue.Self_GetNumDigitalOuts(m_pChamber);
      }

      /// <summary>
      /// Count of counters; CheckAlarmsCounter and the Counter accessors do not consult it.
      /// </summary>
      unsafe public UInt16 GetNumCounters()
      {
      	return Glue.Self_GetNumCounters(m_pChamber);
      }

      /// <summary>
      /// GetNumErrors and GetNumErrorsExt are separate Glue queries; the wrapper neither adds nor
      /// relates the two.
      /// </summary>
      unsafe public UInt16 GetNumErrors()
      {
      	return Glue.Self_GetNumErrors(m_pChamber);
      }

      unsafe public UInt16 GetNumErrorsExt()
      {
      	return Glue.Self_GetNumErrorsExt(m_pChamber);
      }


      /// <summary>
      /// The UInt32 argument is cast to UInt16, so values above 65535 lose their upper bits: 70000
      /// is sent as 4464, and 65536 as 0.
      /// </summary>
      unsafe public void SetTypeMode(UInt32 val)
      {
         Glue.Self_SetTypeMode(m_pChamber, (UInt16)val);
      }

      /// <summary>
      /// The char is cast to byte, keeping only its low 8 bits; a char with code 300 is sent as 44.
      /// </summary>
      unsafe public void SetChbArt(char val)
      {
      	Glue.Self_SetChbArt(m_pChamber, (byte)val);
      }

      /// <summary>
      /// Editor flags pass as a full UInt32, with no narrowing, unlike SetTypeMode.
      /// </summary>
      unsafe public void SetEditorFlags(UInt32 val)
      {
      	Glue.Self_SetEditorFlags(m_pChamber, val);
      }

      /// <summary>
      /// Same char-to-byte cast as SetChbArt; only codes 0 to 255 arrive unchanged.
      /// </summary>
      unsafe public void SetMaxUpPrg(char val)
      {
      	Glue.Self_SetMaxUpPrg(m_pChamber, (byte)val);
      }

      /// <summary>
      /// Mirrors SetMaxUpPrg with the same low-8-bit cast.
      /// </summary>
      unsafe public void SetMaxDownPrg(char val)
      {
      	Glue.Self_SetMaxDownPrg(m_pChamber, (byte)val);
      }

      /// <summary>
      /// Returns a UInt32 although SetTypeMode drops the upper 16 bits before sending, so values
      /// written through this class never exceed 65535.
      /// </summary>
      unsafe public UInt32 GetTypeMode()
      {
      	return Glue.Self_GetTypeMode(m_pChamber);
      }

      /// <summary>
      /// Convert.ToChar turns the numeric code from Glue into a char, e.g. 65 becomes 'A'.
      /// </summary>
      unsafe public char GetChbArt()
      {
      	return Convert.ToChar(Glue.Self_GetChbArt(m_pChamber));
      }

      unsafe public UInt32 GetEditorFlags()
      {
      	return Glue.Self_GetEditorFlags(m_pChamber);
      }

      /// <summary>
      /// Same numeric-code-to-char conversion as GetChbArt.
      /// </summary>
      unsafe public char GetMaxUpPrg()
      {
      	return Convert.ToChar(Glue.Self_GetMaxUpPrg(m_pChamber));
      }

      unsafe public char GetMaxDownPrg()
      {
      	return Convert.ToChar(Glue.Self_GetMaxDownPrg(m_pChamber));
      }

      /// <summary>
      /// Position coordinates are UInt16, so negative positions cannot be expressed through these
      /// accessors.
      /// </summary>
      unsafe public UInt16 GetSymbolPosX()
      {
      	return Glue.Self_GetSymbolPosX(m_pChamber);
      }

      unsafe public UInt16 GetSymbolPosY()
      {
      	return Glue.Self_GetSymbolPosY(m_pChamber);
      }

      /// <summary>
      /// Forwards the X coordinate unchanged; SetSymbolPosY is its independent partner.
      /// </summary>
      unsafe public void SetSymbolPosX(UInt16 val)
      {
      	Glue.Self_SetSymbolPosX(m_pChamber, val);
      }

      unsafe public void SetSymbolPosY(UInt16 val)
      {
      	Glue.Self_SetSymbolPosY(m_pChamber, val);
      }


      /// <summary>
      /// Separate Glue query from GetNumAnalogIns; the wrapper does not combine
      /// GetNumAnalogInIntern and GetNumAnalogInExtern.
      /// </summary>
      unsafe public UInt16 GetNumAnalogInIntern()
      {
      	return Glue.Self_GetNumAnalogInIntern(m_pChamber);
      }

      unsafe public UInt16 GetNumAnalogInExtern()
      {
      	return Glue.Self_GetNumAnalogInExtern(m_pChamber);
      }

      /// <summary>
      /// Takes a category type, an index within it and a UInt32 pattern, and returns Glue's UInt32
      /// result; the pattern is an input even for this getter.
      /// </summary>
      unsafe public UInt32 GetFlags(int type, int index, UInt32 pattern)
      {
      	return Glue.Self_GetFlags(m_pChamber, type, index, pattern);
      }

      /// <summary>
      /// SetFlags and DelFlags take the same three arguments as GetFlags; the wrapper neither reads
      /// nor merges existing flags, it only forwards the pattern.
      /// </summary>
      unsafe public void SetFlags(int type, int index, UInt32 pattern)
      {
      	Glue.Self_SetFlags(m_pChamber, type, index, pattern);
      }

      unsafe public void DelFlags(int type, int index, UInt32 pattern)
      {
      	Glue.Self_DelFlags(m_pChamber, type, index, pattern);
      }

      /// <summary>
      /// Three int selectors address the reserve value; the result is cast to UInt16, dropping any
      /// higher bits in an unchecked context.
      /// </summary>
      unsafe public UInt16 GetIReserve(int profileType, int profileIndex, int reserveIndex)
      {
      	return (UInt16)Glue.Self_GetIReserve(m_pChamber, profileType, profileIndex, reserveIndex);
      }

      /// <summary>
      /// Writes a UInt16 addressed by three ints; negative or large selectors are passed to Glue as
      /// is.
      /// </summary>
      unsafe public void SetIReserve(int profileType, int profileIndex, int reserveIndex, UInt16 value)
      {
      	Glue.Self_SetIReserve(m_pChamber, profileType, profileIndex, reserveIndex, value);
      }

      /// <summary>
      /// Double counterpart of GetIReserve, with the same three selectors and no cast.
      /// </summary>
      unsafe public double GetDReserve(int profileType, int profileIndex, int reserveIndex)
      {
      	return Glue.Self_GetDReserve(m_pChamber, profileType, profileIndex, reserveIndex);
      }

      /// <summary>
      /// Double value and three int selectors forwarded unchanged.
      /// </summary>
      unsafe public void SetDReserve(int profileType, int profileIndex, int reserveIndex, double value)
      {
      	Glue.Self_SetDReserve(m_pChamber, profileType, profileIndex, reserveIndex, value);
      }

      /// <summary>
      /// These accessors use lowercase is/set names, but the encoding is the same as elsewhere: 1
      /// or 0 out, nonzero-is-true back.
      /// </summary>
      unsafe public bool isCheckErrorOff()
      {
      	return Convert.ToBoolean(Glue.Self_isCheckErrorOff(m_pChamber));
      }

      /// <summary>
      /// Sends 1 for true and 0 for false to Self_setCheckErrorOff.
      /// </summary>
      unsafe public void setCheckErrorOff(bool state)
      {
      	Glue.Self_setCheckErrorOff(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// Separate PLC variant of isCheckErrorOff, backed by its own Glue function.
      /// </summary>
      unsafe public bool isCheckErrorPLCOff()
      {
      	return Convert.ToBoolean(Glue.Self_isCheckErrorPLCOff(m_pChamber));
      }

      unsafe public void setCheckErrorPLCOff(bool state)
      {
      	Glue.Self_setCheckErrorPLCOff(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// Reads Self_isWatchdogDriver with the nonzero-is-true rule; isWatchdogDriverActive is a
      /// separate query.
      /// </summary>
      unsafe public bool isWatchdogDriver()
      {
      	return Convert.ToBoolean(Glue.Self_isWatchdogDriver(m_pChamber));
      }

      unsafe public void setWatchdogDriver(bool state)
      {
      	Glue.Self_setWatchdogDriver(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// Independent of isWatchdogDriver: each reads its own Glue function.
      /// </summary>
      unsafe public bool isWatchdogDriverActive()
      {
      	return Convert.ToBoolean(Glue.Self_isWatchdogDriverActive(m_pChamber));
      }

      unsafe public void setWatchdogDriverActive(bool state)
      {
      	Glue.Self_setWatchdogDriverActive(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// Sends the error state as 1 or 0; this class offers no read-back for it.
      /// </summary>
      unsafe public void setWatchdogDriverError(bool state)
      {
      	Glue.Self_setWatchdogDriverError(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// Each SByte is cast to byte, so negative values arrive as their two's-complement bytes: -1
      /// is sent as 255 and -128 as 128. Glue's UInt16 result is returned unchanged.
      /// </summary>
      unsafe public UInt16 WriteQueue(SByte  command, SByte coCommand, SByte no, float val)
      {
      	return Glue.Self_WriteQueue(m_pChamber, (byte)command, (byte)coCommand, (byte)no, val);
      }

      /// <summary>
      /// Each string is copied into its own unmanaged ANSI buffer sized to that string plus a
      /// terminator. The native side may write into these buffers and into *val, but it cannot
      /// safely write longer text than the input provided room for. What it leaves there comes back
      /// through the ref arguments.
      /// </summary>
      unsafe public UInt16 ReadQueue(ref string command, ref string coCommand, ref string no, float* val)
      {
      	// The three pointers start as null and are set just below from their own allocations.
      	sbyte* commandP, coCommandP, noP;
      	commandP = coCommandP = noP = null;
		IntPtr commandH, coCommandH, noH;

         // Each argument gets its own buffer; a null string yields IntPtr.Zero and thus a null
         // pointer for that argument.
         commandH = Marshal.StringToHGlobalAnsi(command);
		commandP = (sbyte*)commandH.ToPointer();
         coCommandH = Marshal.StringToHGlobalAnsi(coCommand);
		coCommandP = (sbyte*)coCommandH.ToPointer();
         noH = Marshal.StringToHGlobalAnsi(no);
		noP = (sbyte*)noH.ToPointer();

		// The sbyte* buffers are reinterpreted as byte* for Glue; only the pointer type changes,
		// not the address or the bytes.
		UInt16 retVal = Glue.Self_ReadQueue(m_pChamber, (byte*)commandP, (byte*)coCommandP, (byte*)noP, val);
	  
		// Strings are rebuilt from the buffers before any FreeHGlobal runs, since reading after
		// the frees would touch released memory; a null buffer pointer turns into String.Empty
		// here.
		command = new string(commandP);
		coCommand = new string(coCommandP);
		no = new string(noP);
        // Each buffer is freed exactly once, after all three strings have been copied out.
        Marshal.FreeHGlobal(commandH);
        Marshal.FreeHGlobal(coCommandH);
        Marshal.FreeHGlobal(noH);
		
		// The updated texts reach the caller only through the ref arguments; *val holds whatever
		// Glue left there, and the caller owns that memory.
		return retVal;
      }

      /// <summary>
      /// One Glue call on the chamber with no other arguments and no result.
      /// </summary>
      unsafe public void WriteReport()
      {
      	Glue.Self_WriteReport(m_pChamber);
      }

        public void WriteEvent(
                    string value)
        {
        }

      /// <summary>
      /// Sends the entry text through a temporary ANSI buffer together with the UInt16 code; the
      /// buffer is freed right after the call returns.
      /// </summary>
      unsafe public void WriteReportEntry(string value, UInt16 code)
      {
		sbyte* valueP = null;
      	IntPtr valueH;

        valueH = Marshal.StringToHGlobalAnsi(value);
		valueP = (sbyte*)valueH.ToPointer();
      	Glue.Self_WriteReportEntry(m_pChamber, valueP, code);
        Marshal.FreeHGlobal(valueH);
      }

      /// <summary>
      /// Static, with no chamber pointer, so the result cannot depend on which Chamber instance is
      /// used.
      /// </summary>
      unsafe public static string GetReportPath()
      {
      	return new string(Glue.Self_GetReportPath());
      }

      /// <summary>
      /// Static, like GetReportPath; it copies the returned text into a new managed string.
      /// </summary>
      unsafe public static string GetInitPath()
      {
      	return new string(Glue.Self_GetInitPath());
      }

      /// <summary>
      /// Index and id are separate UInt16 arguments passed unchanged; the wrapper keeps no lookup
      /// of its own between them.
      /// </summary>
      unsafe public void SetAnalogInputId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetAnalogInputId(m_pChamber, index, id);
      }

      /// <summary>
      /// The mode is a full UInt32 here, wider than the UInt16 used for chamber-level modes.
      /// </summary>
      unsafe public void SetAnalogInputMode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetAnalogInputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// The short name for the input at position index goes through the usual temporary ANSI
      /// buffer.
      /// </summary>
      unsafe public void SetAnalogInputSName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogInputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Same marshalling as SetAnalogInputSName, sent to Self_SetAnalogInputLName.
      /// </summary>
      unsafe public void SetAnalogInputLName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogInputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Unit text is marshalled to ANSI like the names, so unit symbols outside the system code
      /// page are replaced.
      /// </summary>
      unsafe public void SetAnalogInputUnit(UInt16 index, string unit)
      {
		sbyte* unitP = null;
		IntPtr unitH;

         unitH = Marshal.StringToHGlobalAnsi(unit);
		unitP = (sbyte*)unitH.ToPointer();
      	Glue.Self_SetAnalogInputUnit(m_pChamber, index, unitP);
        Marshal.FreeHGlobal(unitH);
      }
      
      /// <summary>
      /// Each limit is forwarded on its own; the wrapper does not check that a minimum stays below
      /// the matching maximum.
      /// </summary>
      unsafe public void SetAnalogInputAlarmMin(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputAlarmMin(m_pChamber, index, value);
      }

      unsafe public void SetAnalogInputAlarmMax(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputAlarmMax(m_pChamber, index, value);
      }

      /// <summary>
      /// Warning bounds are independent of the alarm bounds; no ordering between them is enforced
      /// in the wrapper.
      /// </summary>
      unsafe public void SetAnalogInputWarnMin(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputWarnMin(m_pChamber, index, value);
      }

      unsafe public void SetAnalogInputWarnMax(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputWarnMax(m_pChamber, index, value);
      }

      /// <summary>
      /// Takes a second selector nr after the index, so one input can have several thresholds; both
      /// selectors reach Glue unchanged.
      /// </summary>
      unsafe public void SetAnalogInputThreshold(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetAnalogInputThreshold(m_pChamber, index, nr, value);
      }

      /// <summary>
      /// Writes the value for the input by position; SetAnalogInputById reaches a value through an
      /// id instead.
      /// </summary>
      unsafe public void SetAnalogInputValue(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputValue(m_pChamber, index, value);
      }

      /// <summary>
      /// Takes a UInt16 id, forwarded unchanged, like SetAnalogInputId.
      /// </summary>
      unsafe public void SetAnalogInputControllerNoTol(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetAnalogInputControllerNoTol(m_pChamber, index, id);
      }

      /// <summary>
      /// The SByte colour component is cast to byte, so -1 is sent as 255 and -56 as 200; use the
      /// negative form to express components above 127.
      /// </summary>
      unsafe public void SetAnalogInputRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogInputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetAnalogInputGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogInputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetAnalogInputBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogInputBlue(m_pChamber, index, (byte)value);
      }

      /// <summary>
      /// Returns the id for the input at index, unconverted.
      /// </summary>
      unsafe public UInt16 GetAnalogInputId(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputId(m_pChamber, index);
      }

      unsafe public UInt32 GetAnalogInputMode(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputMode(m_pChamber, index);
      }

      /// <summary>
      /// Copies the long name out of Glue's buffer; a null pointer gives String.Empty.
      /// </summary>
      unsafe public string GetAnalogInputLName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogInputLName(m_pChamber, index));
      }

      unsafe public string GetAnalogInputSName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogInputSName(m_pChamber, index));
      }

      unsafe public string GetAnalogInputUnit(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogInputUnit(m_pChamber, index));
      }

      /// <summary>
      /// Returned as double with no conversion; this class offers only read access to the MinOrg
      /// and MaxOrg values.
      /// </summary>
      unsafe public double GetAnalogInputMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputMinOrg(m_pChamber, index);
      }

      unsafe public double GetAnalogInputMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputMaxOrg(m_pChamber, index);
      }

      unsafe public double GetAnalogInputAlarmMin(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputAlarmMin(m_pChamber, index);
      }

      unsafe public double GetAnalogInputAlarmMax(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputAlarmMax(m_pChamber, index);
      }

      unsafe public double GetAnalogInputWarnMin(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputWarnMin(m_pChamber, index);
      }

      unsafe public double GetAnalogInputWarnMax(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputWarnMax(m_pChamber, index);
      }

      /// <summary>
      /// Reads the threshold chosen by both index and nr, as set through SetAnalogInputThreshold.
      /// </summary>
      unsafe public double GetAnalogInputThreshold(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetAnalogInputThreshold(m_pChamber, index, nr);
      }

      /// <summary>
      /// Reads the value by position; GetAnalogInputById reads by id.
      /// </summary>
      unsafe public double GetAnalogInputValue(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputValue(m_pChamber, index);
      }

      unsafe public UInt16 GetAnalogInputControllerNoTol(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputControllerNoTol(m_pChamber, index);
      }

      /// <summary>
      /// The byte from Glue is cast back to SByte, so 200 comes back as -56 and 255 as -1,
      /// reversing the cast in SetAnalogInputRed.
      /// </summary>
      unsafe public SByte GetAnalogInputRed(UInt16 index)
      {
      	return  (SByte)Glue.Self_GetAnalogInputRed(m_pChamber, index);
      }

      unsafe public SByte GetAnalogInputGreen(UInt16 index)
      {
      	return  (SByte)Glue.Self_GetAnalogInputGreen(m_pChamber, index);
      }

      unsafe public SByte GetAnalogInputBlue(UInt16 index)
      {
      	return  (SByte)Glue.Self_GetAnalogInputBlue(m_pChamber, index);
      }

      /// <summary>
      /// Addresses the input by id rather than position; the id is passed unchanged.
      /// </summary>
      unsafe public void SetAnalogInputById(UInt16 id, double value)
      {
      	Glue.Self_SetAnalogInputById(m_pChamber, id, value);
      }
      
      unsafe public double GetAnalogInputById(UInt16 id)
      {
      	return  Glue.Self_GetAnalogInputById(m_pChamber, id);
      }

      /// <summary>
      /// The int result is returned without a cast, so any negative value Glue produces reaches the
      /// caller unchanged.
      /// </summary>
      unsafe public int GetAnalogInputIndexById(UInt16 id)
      {
      	return Glue.Self_GetAnalogInputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// From here the MV_ members call the same Glue functions as the AnalogInput members above
      /// and add no conversion of their own, so the two naming schemes are interchangeable; a
      /// change to one does not carry over, since neither calls the other.
      /// </summary>
      unsafe public void SetMV_Id(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetAnalogInputId(m_pChamber, index, id);
      }

      unsafe public void SetMV_Mode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetAnalogInputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Calls Self_SetAnalogInputSName directly with its own marshalling rather than delegating to
      /// SetAnalogInputSName.
      /// </summary>
      unsafe public void SetMV_SName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogInputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }
      
      unsafe public void SetMV_LName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogInputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Same Glue call as SetAnalogInputUnit, with its own copy of the marshalling sequence.
      /// </summary>
      unsafe public void SetMV_Unit(UInt16 index, string unit)
      {
		sbyte* unitP = null;
		IntPtr unitH;

         unitH = Marshal.StringToHGlobalAnsi(unit);
		unitP = (sbyte*)unitH.ToPointer();
      	Glue.Self_SetAnalogInputUnit(m_pChamber, index, unitP);
        Marshal.FreeHGlobal(unitH);
      }

      unsafe public void SetMV_AlarmMin(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputAlarmMin(m_pChamber, index, value);
      }

      unsafe public void SetMV_AlarmMax(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputAlarmMax(m_pChamber, index, value);
      }

      unsafe public void SetMV_WarnMin(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputWarnMin(m_pChamber, index, value);
      }

      unsafe public void SetMV_WarnMax(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputWarnMax(m_pChamber, index, value);
      }

      /// <summary>
      /// Same index-then-nr order as SetAnalogInputThreshold.
      /// </summary>
      unsafe public void SetMV_Threshold(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetAnalogInputThreshold(m_pChamber, index, nr, value);
      }

      /// <summary>
      /// Equivalent to SetAnalogInputValue; both reach Self_SetAnalogInputValue.
      /// </summary>
      unsafe public void SetMV(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogInputValue(m_pChamber, index, value);
      }

      unsafe public void SetMV_ControllerNoTol(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetAnalogInputControllerNoTol(m_pChamber, index, id);
      }

      /// <summary>
      /// Same SByte-to-byte cast as SetAnalogInputRed: -1 is sent as 255.
      /// </summary>
      unsafe public void SetMV_Red(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogInputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetMV_Green(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogInputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetMV_Blue(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogInputBlue(m_pChamber, index, (byte)value);
      }

      /// <summary>
      /// Equivalent to GetAnalogInputId.
      /// </summary>
      unsafe public UInt16 GetMV_Id(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputId(m_pChamber, index);
      }

      unsafe public UInt32 GetMV_Mode(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputMode(m_pChamber, index);
      }

      unsafe public string GetMV_LName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogInputLName(m_pChamber, index));
      }

      unsafe public string GetMV_SName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogInputSName(m_pChamber, index));
      }

      unsafe public string GetMV_Unit(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogInputUnit(m_pChamber, index));
      }

      /// <summary>
      /// Equivalent to GetAnalogInputMinOrg.
      /// </summary>
      unsafe public double GetMV_MinOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputMinOrg(m_pChamber, index);
      }

      unsafe public double GetMV_MaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputMaxOrg(m_pChamber, index);
      }

      unsafe public double GetMV_AlarmMin(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputAlarmMin(m_pChamber, index);
      }

      unsafe public double GetMV_AlarmMax(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputAlarmMax(m_pChamber, index);
      }

      unsafe public double GetMV_WarnMin(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputWarnMin(m_pChamber, index);
      }

      unsafe public double GetMV_WarnMax(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputWarnMax(m_pChamber, index);
      }

      unsafe public double GetMV_Threshold(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetAnalogInputThreshold(m_pChamber, index, nr);
      }

      /// <summary>
      /// Equivalent to GetAnalogInputValue.
      /// </summary>
      unsafe public double GetMV(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputValue(m_pChamber, index);
      }

      unsafe public UInt16 GetMV_ControllerNoTol(UInt16 index)
      {
      	return  Glue.Self_GetAnalogInputControllerNoTol(m_pChamber, index);
      }

      /// <summary>
      /// Byte-to-SByte cast as in GetAnalogInputRed: 200 comes back as -56.
      /// </summary>
      unsafe public SByte GetMV_Red(UInt16 index)
      {
      	return  (SByte)Glue.Self_GetAnalogInputRed(m_pChamber, index);
      }

      unsafe public SByte GetMV_Green(UInt16 index)
      {
      	return  (SByte)Glue.Self_GetAnalogInputGreen(m_pChamber, index);
      }

      unsafe public SByte GetMV_Blue(UInt16 index)
      {
      	return  (SByte)Glue.Self_GetAnalogInputBlue(m_pChamber, index);
      }

      /// <summary>
      /// Equivalent to SetAnalogInputById.
      /// </summary>
      unsafe public void SetMV_ById(UInt16 id, double value)
      {
      	Glue.Self_SetAnalogInputById(m_pChamber, id, value);
      }
      
      unsafe public double GetMV_ById(UInt16 id)
      {
      	return  Glue.Self_GetAnalogInputById(m_pChamber, id);
      }

      /// <summary>
      /// Returns the int from Self_GetAnalogInputIndexById without a cast, like
      /// GetAnalogInputIndexById.
      /// </summary>
      unsafe public int GetMV_IndexById(UInt16 id)
      {
      	return Glue.Self_GetAnalogInputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// Controllers have their own Glue family, parallel to the analog inputs, with index and id
      /// passed unchanged.
      /// </summary>
      unsafe public void SetControllerId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetControllerId(m_pChamber, index, id);
      }

      /// <summary>
      /// Controller mode is a UInt32, forwarded unchanged.
      /// </summary>
      unsafe public void SetControllerMode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetControllerMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Long name goes through the temporary ANSI buffer and is freed right after
      /// Self_SetControllerLName returns.
      /// </summary>
      unsafe public void SetControllerLName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetControllerLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetControllerSName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetControllerSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Unit text follows the same ANSI conversion as the names.
      /// </summary>
      unsafe public void SetControllerUnit(UInt16 index, string unit)
      {
		sbyte* unitP = null;
		IntPtr unitH;

         unitH = Marshal.StringToHGlobalAnsi(unit);
		unitP = (sbyte*)unitH.ToPointer();
      	Glue.Self_SetControllerUnit(m_pChamber, index, unitP);
        Marshal.FreeHGlobal(unitH);
      }
      
      /// <summary>
      /// Each alarm bound is forwarded on its own, with no cross-check between minimum and maximum.
      /// </summary>
      unsafe public void SetControllerAlarmMin(UInt16 index, double value)
      {
      	Glue.Self_SetControllerAlarmMin(m_pChamber, index, value);
      }

      unsafe public void SetControllerAlarmMax(UInt16 index, double value)
      {
      	Glue.Self_SetControllerAlarmMax(m_pChamber, index, value);
      }

      unsafe public void SetControllerWarnMin(UInt16 index, double value)
      {
      	Glue.Self_SetControllerWarnMin(m_pChamber, index, value);
      }

      unsafe public void SetControllerWarnMax(UInt16 index, double value)
      {
      	Glue.Self_SetControllerWarnMax(m_pChamber, index, value);
      }

      /// <summary>
      /// Input limits are separate Glue values from the alarm and warning bounds; nothing here
      /// relates them.
      /// </summary>
      unsafe public void SetControllerLimitInputMax(UInt16 index, double value)
      {
      	Glue.Self_SetControllerLimitInputMax(m_pChamber, index, value);
      }

      unsafe public void SetControllerLimitInputMin(UInt16 index, double value)
      {
      	Glue.Self_SetControllerLimitInputMin(m_pChamber, index, value);
      }

      /// <summary>
      /// Tolerance values take a second selector nr after the index, like the thresholds.
      /// </summary>
      unsafe public void SetControllerTolMin(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetControllerTolMin(m_pChamber, index, nr, value);
      }

      unsafe public void SetControllerTolMax(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetControllerTolMax(m_pChamber, index, nr, value);
      }

      /// <summary>
      /// Index then nr, both forwarded unchanged.
      /// </summary>
      unsafe public void SetControllerThreshold(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetControllerThreshold(m_pChamber, index, nr, value);
      }

      /// <summary>
      /// Lowercase setSetpointValue calls Self_setSetpointValue, a different Glue function from
      /// SetControllerSetpointValue's Self_SetControllerSetpointValue; the wrapper does not link
      /// the two.
      /// </summary>
      unsafe public void setSetpointValue(UInt16 index, double value)
      {
      	Glue.Self_setSetpointValue(m_pChamber, index, value);
      }

      /// <summary>
      /// Likewise separate from SetControllerActualValue: this goes to Self_setActualValue.
      /// </summary>
      unsafe public void setActualValue(UInt16 index, double value)
      {
      	Glue.Self_setActualValue(m_pChamber, index, value);
      }

      /// <summary>
      /// Each controller has two colour triplets, Set and Act, six components in all, each sent
      /// through the SByte-to-byte cast.
      /// </summary>
      unsafe public void SetControllerSetRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerSetRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetControllerSetGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerSetGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetControllerSetBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerSetBlue(m_pChamber, index, (byte)value);
      }

      /// <summary>
      /// The Act triplet is independent of the Set triplet; each component has its own Glue
      /// function.
      /// </summary>
      unsafe public void SetControllerActRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerActRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetControllerActGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerActGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetControllerActBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerActBlue(m_pChamber, index, (byte)value);
      }

      /// <summary>
      /// Returns the controller id for the position index, unconverted.
      /// </summary>
      unsafe public UInt16 GetControllerId(UInt16 index)
      {
      	return  Glue.Self_GetControllerId(m_pChamber, index);
      }

      unsafe public UInt32 GetControllerMode(UInt16 index)
      {
      	return  Glue.Self_GetControllerMode(m_pChamber, index);
      }

      /// <summary>
      /// Copies the long name from Glue's buffer into a new managed string.
      /// </summary>
      unsafe public string GetControllerLName(UInt16 index)
      {
        return new string(Glue.Self_GetControllerLName(m_pChamber, index));
      }

      unsafe public string GetControllerSName(UInt16 index)
      {
        return new string(Glue.Self_GetControllerSName(m_pChamber, index));
      }
      
      unsafe public string GetControllerUnit(UInt16 index)
      {
        return new string(Glue.Self_GetControllerUnit(m_pChamber, index));
      }

      unsafe public double GetControllerAlarmMin(UInt16 index)
      {
      	return  Glue.Self_GetControllerAlarmMin(m_pChamber, index);
      }

      unsafe public double GetControllerAlarmMax(UInt16 index)
      {
      	return  Glue.Self_GetControllerAlarmMax(m_pChamber, index);
      }

      unsafe public double GetControllerWarnMin(UInt16 index)
      {
      	return  Glue.Self_GetControllerWarnMin(m_pChamber, index);
      }

      unsafe public double GetControllerWarnMax(UInt16 index)
      {
      	return  Glue.Self_GetControllerWarnMax(m_pChamber, index);
      }

      /// <summary>
      /// Reads the input minimum that SetControllerLimitInputMin sets; InputMinOrg below is a
      /// separate read-only value.
      /// </summary>
      unsafe public double GetControllerLimitInputMin(UInt16 index)
      {
      	return  Glue.Self_GetControllerLimitInputMin(m_pChamber, index);
      }

      unsafe public double GetControllerLimitInputMax(UInt16 index)
      {
      	return  Glue.Self_GetControllerLimitInputMax(m_pChamber, index);
      }

      /// <summary>
      /// Read-only through this class; no matching setter exists here.
      /// </summary>
      unsafe public double GetControllerInputMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetControllerInputMinOrg(m_pChamber, index);
      }

      unsafe public double GetControllerInputMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetControllerInputMaxOrg(m_pChamber, index);
      }

      /// <summary>
      /// Reads the tolerance chosen by index and nr.
      /// </summary>
      unsafe public double GetControllerTolMin(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetControllerTolMin(m_pChamber, index, nr);
      }

      unsafe public double GetControllerTolMax(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetControllerTolMax(m_pChamber, index, nr);
      }

      unsafe public double GetControllerThreshold(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetControllerThreshold(m_pChamber, index, nr);
      }

      /// <summary>
      /// Reads through Self_GetSetpointValue, separate from GetControllerSetpointValue's Glue
      /// function.
      /// </summary>
      unsafe public double GetSetpointValue(UInt16 index)
      {
      	return  Glue.Self_GetSetpointValue(m_pChamber, index);
      }

      /// <summary>
      /// Separate from GetControllerActualValue; each reads its own Glue function.
      /// </summary>
      unsafe public double GetActualValue(UInt16 index)
      {
      	return  Glue.Self_GetActualValue(m_pChamber, index);
      }

      /// <summary>
      /// Byte from Glue cast back to SByte: 255 reads as -1.
      /// </summary>
      unsafe public SByte GetControllerSetRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerSetRed(m_pChamber, index);
      }

      unsafe public SByte GetControllerSetGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerSetGreen(m_pChamber, index);
      }

      unsafe public SByte GetControllerSetBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerSetBlue(m_pChamber, index);
      }

      unsafe public SByte GetControllerActRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerActRed(m_pChamber, index);
      }

      unsafe public SByte GetControllerActGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerActGreen(m_pChamber, index);
      }

      unsafe public SByte GetControllerActBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerActBlue(m_pChamber, index);
      }

      /// <summary>
      /// Index-addressed; SetControllerSetpointValueById below takes an id for the same Glue
      /// family.
      /// </summary>
      unsafe public void SetControllerSetpointValue(UInt16 index, double value)
      {
      	Glue.Self_SetControllerSetpointValue(m_pChamber, index, value);
      }

      /// <summary>
      /// Addresses the controller by id; the id is passed unchanged.
      /// </summary>
      unsafe public void SetControllerSetpointValueById(UInt16 id, double value)
      {
      	Glue.Self_SetControllerSetpointValueById(m_pChamber, id, value);
      }

      /// <summary>
      /// Index-addressed counterpart of SetControllerActualValueById.
      /// </summary>
      unsafe public void SetControllerActualValue(UInt16 index, double value)
      {
      	Glue.Self_SetControllerActualValue(m_pChamber, index, value);
      }
      
      unsafe public void SetControllerActualValueById(UInt16 id, double value)
      {
      	Glue.Self_SetControllerActualValueById(m_pChamber, id, value);
      }

      /// <summary>
      /// Reads by position; the ById variant below reads by id.
      /// </summary>
      unsafe public double GetControllerActualValue(UInt16 index)
      {
      	return  Glue.Self_GetControllerActualValue(m_pChamber, index);
      }
      
      unsafe public double GetControllerActualValueById(UInt16 id)
      {
      	return  Glue.Self_GetControllerActualValueById(m_pChamber, id);
      }
      
      unsafe public double GetControllerSetpointValue(UInt16 index)
      {
      	return  Glue.Self_GetControllerSetpointValue(m_pChamber, index);
      }
      
      unsafe public double GetControllerSetpointValueById(UInt16 id)
      {
      	return  Glue.Self_GetControllerSetpointValueById(m_pChamber, id);
      }

      /// <summary>
      /// Returns the int result without a cast, so negative values from Glue reach the caller.
      /// </summary>
      unsafe public int GetControllerIndexById(UInt16 id)
      {
      	return Glue.Self_GetControllerIndexById(m_pChamber, id);
      }
      
      /// <summary>
      /// The CV_ aliases mix two styles: some delegate to the Controller methods in this class and
      /// some call Glue directly, so a change to a Controller method carries over only to the
      /// aliases that delegate to it.
      /// </summary>
      unsafe public void SetCV_Id(UInt16 index, UInt16 id)
      {
      	SetControllerId(index, id);
      }

      /// <summary>
      /// Delegates to SetControllerMode, so any change there applies here too.
      /// </summary>
      unsafe public void SetCV_Mode(UInt16 index, UInt32 value)
      {
      	SetControllerMode(index, value);
      }

      /// <summary>
      /// Calls Self_SetControllerLName directly with its own marshalling, not through
      /// SetControllerLName.
      /// </summary>
      unsafe public void SetCV_LName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetControllerLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetCV_SName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetControllerSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetCV_Unit(UInt16 index, string unit)
      {
		sbyte* unitP = null;
		IntPtr unitH;

         unitH = Marshal.StringToHGlobalAnsi(unit);
		unitP = (sbyte*)unitH.ToPointer();
      	Glue.Self_SetControllerUnit(m_pChamber, index, unitP);
        Marshal.FreeHGlobal(unitH);
      }
      
      /// <summary>
      /// Delegates to SetControllerAlarmMin, as do the other CV_ alarm, warning and limit setters
      /// just below.
      /// </summary>
      unsafe public void SetCV_AlarmMin(UInt16 index, double value)
      {
      	SetControllerAlarmMin(index, value);
      }

      unsafe public void SetCV_AlarmMax(UInt16 index, double value)
      {
      	SetControllerAlarmMax(index, value);
      }

      unsafe public void SetCV_WarnMin(UInt16 index, double value)
      {
      	SetControllerWarnMin(index, value);
      }

      unsafe public void SetCV_WarnMax(UInt16 index, double value)
      {
      	SetControllerWarnMax(index, value);
      }

      /// <summary>
      /// Delegates to SetControllerLimitInputMax.
      /// </summary>
      unsafe public void SetCV_LimitInputMax(UInt16 index, double value)
      {
      	SetControllerLimitInputMax(index, value);
      }

      unsafe public void SetCV_LimitInputMin(UInt16 index, double value)
      {
      	SetControllerLimitInputMin(index, value);
      }
      
      /// <summary>
      /// Calls Glue directly instead of delegating to SetControllerTolMin.
      /// </summary>
      unsafe public void SetCV_TolMin(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetControllerTolMin(m_pChamber, index, nr, value);
      }

      unsafe public void SetCV_TolMax(UInt16 index, UInt16 nr, double value)
      {
      	Glue.Self_SetControllerTolMax(m_pChamber, index, nr, value);
      }

      /// <summary>
      /// Delegates to SetControllerThreshold.
      /// </summary>
      unsafe public void SetCV_Threshold(UInt16 index, UInt16 nr, double value)
      {
      	SetControllerThreshold(index, nr, value);
      }

      /// <summary>
      /// Delegates to SetControllerSetRed, which applies the SByte-to-byte cast.
      /// </summary>
      unsafe public void SetCV_SetRed(UInt16 index, SByte value)
      {
      	SetControllerSetRed(index, value);
      }

      unsafe public void SetCV_SetGreen(UInt16 index, SByte value)
      {
      	SetControllerSetGreen(index, value);
      }

      unsafe public void SetCV_SetBlue(UInt16 index, SByte value)
      {
      	SetControllerSetBlue(index, value);
      }

      /// <summary>
      /// Unlike SetCV_SetRed, the Act colour aliases call Glue directly with their own byte cast.
      /// </summary>
      unsafe public void SetCV_ActRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerActRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetCV_ActGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerActGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetCV_ActBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetControllerActBlue(m_pChamber, index, (byte)value);
      }

      /// <summary>
      /// Delegates to GetControllerId.
      /// </summary>
      unsafe public UInt16 GetCV_Id(UInt16 index)
      {
      	return  GetControllerId(index);
      }

      unsafe public UInt32 GetCV_Mode(UInt16 index)
      {
      	return  GetControllerMode(index);
      }

      /// <summary>
      /// Calls Glue directly rather than GetControllerLName.
      /// </summary>
      unsafe public string GetCV_LName(UInt16 index)
      {
        return new string(Glue.Self_GetControllerLName(m_pChamber, index));
      }

      unsafe public string GetCV_SName(UInt16 index)
      {
        return new string(Glue.Self_GetControllerSName(m_pChamber, index));
      }

      unsafe public string GetCV_Unit(UInt16 index)
      {
        return new string(Glue.Self_GetControllerUnit(m_pChamber, index));
      }
      
      /// <summary>
      /// Calls Self_GetControllerAlarmMin directly, although SetCV_AlarmMin delegates; the results
      /// are the same Glue value either way.
      /// </summary>
      unsafe public double GetCV_AlarmMin(UInt16 index)
      {
      	return  Glue.Self_GetControllerAlarmMin(m_pChamber, index);
      }

      unsafe public double GetCV_AlarmMax(UInt16 index)
      {
      	return  Glue.Self_GetControllerAlarmMax(m_pChamber, index);
      }

      unsafe public double GetCV_WarnMin(UInt16 index)
      {
      	return  Glue.Self_GetControllerWarnMin(m_pChamber, index);
      }

      unsafe public double GetCV_WarnMax(UInt16 index)
      {
      	return  Glue.Self_GetControllerWarnMax(m_pChamber, index);
      }

      unsafe public double GetCV_LimitInputMin(UInt16 index)
      {
      	return  Glue.Self_GetControllerLimitInputMin(m_pChamber, index);
      }

      unsafe public double GetCV_LimitInputMax(UInt16 index)
      {
      	return  Glue.Self_GetControllerLimitInputMax(m_pChamber, index);
      }

      unsafe public double GetCV_InputMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetControllerInputMinOrg(m_pChamber, index);
      }

      unsafe public double GetCV_InputMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetControllerInputMaxOrg(m_pChamber, index);
      }

      unsafe public double GetCV_TolMin(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetControllerTolMin(m_pChamber, index, nr);
      }

      unsafe public double GetCV_TolMax(UInt16 index, UInt16 nr)
      {
        return  Glue.Self_GetControllerTolMax(m_pChamber, index, nr);
      }

      /// <summary>
      /// Delegates to GetControllerThreshold, unlike GetCV_TolMin and GetCV_TolMax, which call Glue
      /// directly.
      /// </summary>
      unsafe public double GetCV_Threshold(UInt16 index, UInt16 nr)
      {
        return  GetControllerThreshold(index, nr);
      }

      /// <summary>
      /// Delegates to GetControllerSetRed, which casts the byte back to SByte.
      /// </summary>
      unsafe public SByte GetCV_SetRed(UInt16 index)
      {
      	return GetControllerSetRed(index);
      }

      unsafe public SByte GetCV_SetGreen(UInt16 index)
      {
      	return GetControllerSetGreen(index);
      }

      unsafe public SByte GetCV_SetBlue(UInt16 index)
      {
      	return GetControllerSetBlue(index);
      }

      /// <summary>
      /// Calls Glue directly with its own SByte cast, not through GetControllerActRed.
      /// </summary>
      unsafe public SByte GetCV_ActRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerActRed(m_pChamber, index);
      }

      unsafe public SByte GetCV_ActGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerActGreen(m_pChamber, index);
      }

      unsafe public SByte GetCV_ActBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetControllerActBlue(m_pChamber, index);
      }


      /// <summary>
      /// Goes to Self_SetControllerSetpointValue, the same function as SetControllerSetpointValue,
      /// not to the lowercase setSetpointValue.
      /// </summary>
      unsafe public void SetCV_SP(UInt16 index, double value)
      {
      	Glue.Self_SetControllerSetpointValue(m_pChamber, index, value);
      }

      unsafe public void SetCV_SP_ById(UInt16 id, double value)
      {
      	Glue.Self_SetControllerSetpointValueById(m_pChamber, id, value);
      }

      /// <summary>
      /// Delegates to SetControllerActualValue.
      /// </summary>
      unsafe public void SetCV_AV(UInt16 index, double value)
      {
      	SetControllerActualValue(index, value);
      }
      
      unsafe public void SetCV_AV_ById(UInt16 id, double value)
      {
      	Glue.Self_SetControllerActualValueById(m_pChamber, id, value);
      }

      /// <summary>
      /// Delegates to GetControllerActualValue.
      /// </summary>
      unsafe public double GetCV_AV(UInt16 index)
      {
      	return  GetControllerActualValue(index);
      }
      
      unsafe public double GetCV_AV_ById(UInt16 id)
      {
      	return  Glue.Self_GetControllerActualValueById(m_pChamber, id);
      }
      
      /// <summary>
      /// Calls Self_GetControllerSetpointValue directly, matching GetControllerSetpointValue rather
      /// than GetSetpointValue.
      /// </summary>
      unsafe public double GetCV_SP(UInt16 index)
      {
      	return  Glue.Self_GetControllerSetpointValue(m_pChamber, index);
      }
      
      unsafe public double GetCV_SP_ById(UInt16 id)
      {
      	return  Glue.Self_GetControllerSetpointValueById(m_pChamber, id);
      }

      /// <summary>
      /// Same Glue call and uncast int result as GetControllerIndexById.
      /// </summary>
      unsafe public int GetCV_IndexById(UInt16 id)
      {
      	return Glue.Self_GetControllerIndexById(m_pChamber, id);
      }

      /// <summary>
      /// Analog outputs have their own Glue family; getters come first here, then setters, then
      /// by-id access.
      /// </summary>
      unsafe public string GetAnalogOutputLName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogOutputLName(m_pChamber, index));
      }

      unsafe public string GetAnalogOutputSName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogOutputSName(m_pChamber, index));
      }

      unsafe public string GetAnalogOutputUnit(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogOutputUnit(m_pChamber, index));
      }

      /// <summary>
      /// Input limits for outputs; they are not compared with InputMinOrg or InputMaxOrg in the
      /// wrapper.
      /// </summary>
      unsafe public double GetAnalogOutputLimitInputMin(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputLimitInputMin(m_pChamber, index);
      }

      unsafe public double GetAnalogOutputLimitInputMax(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputLimitInputMax(m_pChamber, index);
      }

      /// <summary>
      /// Read-only through this class, like the controller and analog input Org values.
      /// </summary>
      unsafe public double GetAnalogOutputInputMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputInputMinOrg(m_pChamber, index);
      }

      unsafe public double GetAnalogOutputInputMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputInputMaxOrg(m_pChamber, index);
      }

      unsafe public UInt16 GetAnalogOutputId(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputId(m_pChamber, index);
      }

      unsafe public UInt32 GetAnalogOutputMode(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputMode(m_pChamber, index);
      }

      /// <summary>
      /// Reads the output value by position; GetAnalogOutputValueById reads by id.
      /// </summary>
      unsafe public double GetAnalogOutputValue(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputValue(m_pChamber, index);
      }

      /// <summary>
      /// Byte cast back to SByte, so components above 127 come back negative, e.g. 128 reads as
      /// -128.
      /// </summary>
      unsafe public SByte GetAnalogOutputRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetAnalogOutputRed(m_pChamber, index);
      }

      unsafe public SByte GetAnalogOutputGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetAnalogOutputGreen(m_pChamber, index);
      }

      unsafe public SByte GetAnalogOutputBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetAnalogOutputBlue(m_pChamber, index);
      }

      /// <summary>
      /// Long name marshalled through a temporary ANSI buffer freed right after the call.
      /// </summary>
      unsafe public void SetAnalogOutputLName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogOutputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetAnalogOutputSName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
      	nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogOutputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetAnalogOutputUnit(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogOutputUnit(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }
      
      /// <summary>
      /// Forwards the limit without comparing it to the maximum.
      /// </summary>
      unsafe public void SetAnalogOutputLimitInputMin(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogOutputLimitInputMin(m_pChamber, index, value);
      }

      unsafe public void SetAnalogOutputLimitInputMax(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogOutputLimitInputMax(m_pChamber, index, value);
      }

      /// <summary>
      /// Index and id both forwarded unchanged.
      /// </summary>
      unsafe public void SetAnalogOutputId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetAnalogOutputId(m_pChamber, index, id);
      }

      unsafe public void SetAnalogOutputMode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetAnalogOutputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Writes the output value by position.
      /// </summary>
      unsafe public void SetAnalogOutputValue(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogOutputValue(m_pChamber, index, value);
      }

      /// <summary>
      /// SByte-to-byte cast: -1 is sent as 255.
      /// </summary>
      unsafe public void SetAnalogOutputRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogOutputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetAnalogOutputGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogOutputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetAnalogOutputBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogOutputBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// By-id read, separate from the index-addressed GetAnalogOutputValue.
      /// </summary>
      unsafe public double GetAnalogOutputValueById(UInt16 id)
      {
      	return  Glue.Self_GetAnalogOutputValueById(m_pChamber, id);
      }

      unsafe public void SetAnalogOutputValueById(UInt16 id, double value)
      {
      	Glue.Self_SetAnalogOutputValueById(m_pChamber, id, value);
      }

      /// <summary>
      /// Uncast int result, so a negative value from Glue reaches the caller.
      /// </summary>
      unsafe public int GetAnalogOutputIndexById(UInt16 id)
      {
      	return Glue.Self_GetAnalogOutputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// The SP_ members call the same AnalogOutput Glue functions directly, with their own copies
      /// of the casts and marshalling; none delegates to the AnalogOutput methods.
      /// </summary>
      unsafe public string GetSP_LName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogOutputLName(m_pChamber, index));
      }

      unsafe public string GetSP_SName(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogOutputSName(m_pChamber, index));
      }

      unsafe public string GetSP_Unit(UInt16 index)
      {
        return new string(Glue.Self_GetAnalogOutputUnit(m_pChamber, index));
      }

      unsafe public double GetSP_LimitInputMin(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputLimitInputMin(m_pChamber, index);
      }

      unsafe public double GetSP_LimitInputMax(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputLimitInputMax(m_pChamber, index);
      }

      unsafe public double GetSP_InputMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputInputMinOrg(m_pChamber, index);
      }

      unsafe public double GetSP_InputMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputInputMaxOrg(m_pChamber, index);
      }

      unsafe public UInt16 GetSP_Id(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputId(m_pChamber, index);
      }

      unsafe public UInt32 GetSP_Mode(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputMode(m_pChamber, index);
      }

      /// <summary>
      /// Equivalent to GetAnalogOutputValue.
      /// </summary>
      unsafe public double GetSP(UInt16 index)
      {
      	return  Glue.Self_GetAnalogOutputValue(m_pChamber, index);
      }

      /// <summary>
      /// Same byte-to-SByte cast as GetAnalogOutputRed.
      /// </summary>
      unsafe public SByte GetSP_Red(UInt16 index)
      {
      	return (SByte)Glue.Self_GetAnalogOutputRed(m_pChamber, index);
      }

      unsafe public SByte GetSP_Green(UInt16 index)
      {
      	return (SByte)Glue.Self_GetAnalogOutputGreen(m_pChamber, index);
      }

      unsafe public SByte GetSP_Blue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetAnalogOutputBlue(m_pChamber, index);
      }

      /// <summary>
      /// Same marshalling and Glue call as SetAnalogOutputLName.
      /// </summary>
      unsafe public void SetSP_LName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogOutputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetSP_SName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
      	nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogOutputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetSP_Unit(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetAnalogOutputUnit(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }
    
      unsafe public void SetSP_LimitInputMin(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogOutputLimitInputMin(m_pChamber, index, value);
      }

      unsafe public void SetSP_LimitInputMax(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogOutputLimitInputMax(m_pChamber, index, value);
      }

      unsafe public void SetSP_Id(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetAnalogOutputId(m_pChamber, index, id);
      }

      unsafe public void SetSP_Mode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetAnalogOutputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Equivalent to SetAnalogOutputValue.
      /// </summary>
      unsafe public void SetSP(UInt16 index, double value)
      {
      	Glue.Self_SetAnalogOutputValue(m_pChamber, index, value);
      }

      /// <summary>
      /// Same cast as SetAnalogOutputRed.
      /// </summary>
      unsafe public void SetSP_Red(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogOutputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetSP_Green(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogOutputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetSP_Blue(UInt16 index, SByte value)
      {
      	Glue.Self_SetAnalogOutputBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// Equivalent to GetAnalogOutputValueById.
      /// </summary>
      unsafe public double GetSP_ById(UInt16 id)
      {
      	return  Glue.Self_GetAnalogOutputValueById(m_pChamber, id);
      }

      unsafe public void SetSP_ById(UInt16 id, double value)
      {
      	Glue.Self_SetAnalogOutputValueById(m_pChamber, id, value);
      }

      /// <summary>
      /// Equivalent to GetAnalogOutputIndexById.
      /// </summary>
      unsafe public int GetSP_IndexById(UInt16 id)
      {
      	return Glue.Self_GetAnalogOutputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// Digital inputs form their own Glue family; there are no alarm, warning or unit accessors
      /// for them here.
      /// </summary>
      unsafe public string GetDigitalInputLName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalInputLName(m_pChamber, index));
      }

      unsafe public string GetDigitalInputSName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalInputSName(m_pChamber, index));
      }

      /// <summary>
      /// The index-addressed value comes back as bool through the nonzero-is-true rule, while
      /// GetDigitalInputValueById returns the raw number as UInt16.
      /// </summary>
      unsafe public bool GetDigitalInputValue(UInt16 index)
      {
         return Convert.ToBoolean(Glue.Self_GetDigitalInputValue(m_pChamber, index));
      }

      unsafe public UInt16 GetDigitalInputId(UInt16 index)
      {
      	return  Glue.Self_GetDigitalInputId(m_pChamber, index);
      }

      unsafe public UInt32 GetDigitalInputMode(UInt16 index)
      {
      	return  Glue.Self_GetDigitalInputMode(m_pChamber, index);
      }

      unsafe public SByte GetDigitalInputRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalInputRed(m_pChamber, index);
      }

      unsafe public SByte GetDigitalInputGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalInputGreen(m_pChamber, index);
      }

      unsafe public SByte GetDigitalInputBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalInputBlue(m_pChamber, index);
      }

      /// <summary>
      /// Index and id both go to Glue unchanged.
      /// </summary>
      unsafe public void SetDigitalInputId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetDigitalInputId(m_pChamber, index, id);
      }

      unsafe public void SetDigitalInputMode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetDigitalInputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// The double is cast to int, truncating toward zero: 0.9 is sent as 0, 1.7 as 1 and -0.5 as
      /// 0. Because an int argument converts implicitly to double but not to bool, a call such as
      /// SetDigitalInValue(i, 1) resolves to this overload.
      /// </summary>
      unsafe public void SetDigitalInValue(UInt16 index, double value)
      {
      	Glue.Self_SetDigitalInValue(m_pChamber, index, (int)value);
      }

      /// <summary>
      /// Sends exactly 1 or 0, unlike the double overload, which can send any truncated integer.
      /// </summary>
      unsafe public void SetDigitalInValue(UInt16 index, bool value)
      {
      	Glue.Self_SetDigitalInValue(m_pChamber, index, value ? 1 : 0);
      }

      /// <summary>
      /// Long name marshalled like the other name setters.
      /// </summary>
      unsafe public void SetDigitalInputLName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalInputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetDigitalInputSName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalInputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// SByte-to-byte cast: -1 is sent as 255.
      /// </summary>
      unsafe public void SetDigitalInputRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalInputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDigitalInputGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalInputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDigitalInputBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalInputBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// The Glue result is cast to UInt16 instead of bool, so values other than 0 and 1 stay
      /// visible to the caller.
      /// </summary>
      unsafe public UInt16 GetDigitalInputValueById(UInt16 id)
      {
      	return  (UInt16)Glue.Self_GetDigitalInputValueById(m_pChamber, id);
      }

      /// <summary>
      /// The by-id setter has only a bool form, sending 1 or 0.
      /// </summary>
      unsafe public void SetDigitalInValueById(UInt16 id, bool value)
      {
      	Glue.Self_SetDigitalInValueById(m_pChamber, id, value ? 1 : 0);
      }

      /// <summary>
      /// Uncast int result from Glue.
      /// </summary>
      unsafe public int GetDigitalInputIndexById(UInt16 id)
      {
      	return Glue.Self_GetDigitalInputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// The DI_ members call the same DigitalInput Glue functions directly, with the same
      /// conversions as the long-named methods.
      /// </summary>
      unsafe public string GetDI_LName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalInputLName(m_pChamber, index));
      }

      unsafe public string GetDI_SName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalInputSName(m_pChamber, index));
      }

      /// <summary>
      /// Equivalent to GetDigitalInputValue, with the nonzero-is-true rule.
      /// </summary>
      unsafe public bool GetDI(UInt16 index)
      {
         return Convert.ToBoolean(Glue.Self_GetDigitalInputValue(m_pChamber, index));
      }

      unsafe public UInt16 GetDI_Id(UInt16 index)
      {
      	return  Glue.Self_GetDigitalInputId(m_pChamber, index);
      }

      unsafe public UInt32 GetDI_Mode(UInt16 index)
      {
      	return  Glue.Self_GetDigitalInputMode(m_pChamber, index);
      }

      unsafe public SByte GetDI_Red(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalInputRed(m_pChamber, index);
      }

      unsafe public SByte GetDI_Green(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalInputGreen(m_pChamber, index);
      }

      unsafe public SByte GetDI_Blue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalInputBlue(m_pChamber, index);
      }
      
      unsafe public void SetDI_Id(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetDigitalInputId(m_pChamber, index, id);
      }

      unsafe public void SetDI_Mode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetDigitalInputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Same truncating double-to-int cast as SetDigitalInValue(UInt16, double); an int argument
      /// also resolves here rather than to the bool overload.
      /// </summary>
      unsafe public void SetDI(UInt16 index, double value)
      {
      	Glue.Self_SetDigitalInValue(m_pChamber, index, (int)value);
      }

      /// <summary>
      /// Sends 1 or 0, like SetDigitalInValue(UInt16, bool).
      /// </summary>
      unsafe public void SetDI(UInt16 index, bool value)
      {
      	Glue.Self_SetDigitalInValue(m_pChamber, index, value ? 1 : 0);
      }

      unsafe public void SetDI_LName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalInputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetDI_SName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalInputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetDI_Red(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalInputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDI_Green(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalInputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDI_Blue(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalInputBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// Raw UInt16 value by id, as in GetDigitalInputValueById.
      /// </summary>
      unsafe public UInt16 GetDI_ById(UInt16 id)
      {
      	return  (UInt16)Glue.Self_GetDigitalInputValueById(m_pChamber, id);
      }

      /// <summary>
      /// Bool-only by-id setter, same as SetDigitalInValueById.
      /// </summary>
      unsafe public void SetDI_ById(UInt16 id, bool value)
      {
      	Glue.Self_SetDigitalInValueById(m_pChamber, id, value ? 1 : 0);
      }

      unsafe public int GetDI_IndexById(UInt16 id)
      {
      	return Glue.Self_GetDigitalInputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// Digital outputs mirror the digital input family with their own Glue functions.
      /// </summary>
      unsafe public string GetDigitalOutputLName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalOutputLName(m_pChamber, index));
      }

      unsafe public string GetDigitalOutputSName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalOutputSName(m_pChamber, index));
      }

      /// <summary>
      /// Index-addressed read returned as bool; GetDigitalOutputValueById returns the raw UInt16.
      /// </summary>
      unsafe public bool GetDigitalOutputValue(UInt16 index)
      {
         return Convert.ToBoolean(Glue.Self_GetDigitalOutputValue(m_pChamber, index));
      }

      unsafe public UInt16 GetDigitalOutputId(UInt16 index)
      {
      	return  Glue.Self_GetDigitalOutputId(m_pChamber, index);
      }

      unsafe public UInt32 GetDigitalOutputMode(UInt16 index)
      {
      	return  Glue.Self_GetDigitalOutputMode(m_pChamber, index);
      }

      unsafe public SByte GetDigitalOutputRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalOutputRed(m_pChamber, index);
      }

      unsafe public SByte GetDigitalOutputGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalOutputGreen(m_pChamber, index);
      }

      unsafe public SByte GetDigitalOutputBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalOutputBlue(m_pChamber, index);
      }

      unsafe public void SetDigitalOutputId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetDigitalOutputId(m_pChamber, index, id);
      }

      unsafe public void SetDigitalOutputMode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetDigitalOutputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Sends 1 or 0; the double overload below accepts other integers after truncation.
      /// </summary>
      unsafe public void SetDigitalOutputValue(UInt16 index, bool value)
      {
      	Glue.Self_SetDigitalOutputValue(m_pChamber, index, value ? 1 : 0);
      }

      /// <summary>
      /// Truncates toward zero before the call, so 0.9 becomes 0; an int argument picks this
      /// overload rather than the bool one.
      /// </summary>
      unsafe public void SetDigitalOutputValue(UInt16 index, double value)
      {
      	Glue.Self_SetDigitalOutputValue(m_pChamber, index, (int)value);
      }

      /// <summary>
      /// Long name marshalled through a temporary ANSI buffer.
      /// </summary>
      unsafe public void SetDigitalOutputLName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalOutputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetDigitalOutputSName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalOutputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// SByte-to-byte cast: -56 is sent as 200.
      /// </summary>
      unsafe public void SetDigitalOutputRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalOutputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDigitalOutputGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalOutputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDigitalOutputBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalOutputBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// Raw UInt16 by id, not converted to bool.
      /// </summary>
      unsafe public UInt16 GetDigitalOutputValueById(UInt16 id)
      {
      	return  (UInt16)Glue.Self_GetDigitalOutputValueById(m_pChamber, id);
      }

      /// <summary>
      /// The setter uses Out in its name and Self_SetDigitalOutValueById, while the index lookup
      /// below is GetDigitalOutIndexById backed by Self_GetDigitalOutputIndexById.
      /// </summary>
      unsafe public void SetDigitalOutValueById(UInt16 id, bool value)
      {
      	Glue.Self_SetDigitalOutValueById(m_pChamber, id, value ? 1 : 0);
      }

      /// <summary>
      /// Uncast int result from Glue.
      /// </summary>
      unsafe public int GetDigitalOutIndexById(UInt16 id)
      {
      	return Glue.Self_GetDigitalOutputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// The DO_ members call the DigitalOutput Glue functions directly with the same conversions
      /// as the long-named methods.
      /// </summary>
      unsafe public string GetDO_LName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalOutputLName(m_pChamber, index));
      }

      unsafe public string GetDO_SName(UInt16 index)
      {
        return new string(Glue.Self_GetDigitalOutputSName(m_pChamber, index));
      }

      /// <summary>
      /// Equivalent to GetDigitalOutputValue.
      /// </summary>
      unsafe public bool GetDO(UInt16 index)
      {
         return Convert.ToBoolean(Glue.Self_GetDigitalOutputValue(m_pChamber, index));
      }

      unsafe public UInt16 GetDO_Id(UInt16 index)
      {
      	return  Glue.Self_GetDigitalOutputId(m_pChamber, index);
      }

      unsafe public UInt32 GetDO_Mode(UInt16 index)
      {
      	return  Glue.Self_GetDigitalOutputMode(m_pChamber, index);
      }

      unsafe public SByte GetDO_Red(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalOutputRed(m_pChamber, index);
      }

      unsafe public SByte GetDO_Green(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalOutputGreen(m_pChamber, index);
      }

      unsafe public SByte GetDO_Blue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetDigitalOutputBlue(m_pChamber, index);
      }
      
      unsafe public void SetDO_Id(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetDigitalOutputId(m_pChamber, index, id);
      }

      unsafe public void SetDO_Mode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetDigitalOutputMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Equivalent to SetDigitalOutputValue(UInt16, bool).
      /// </summary>
      unsafe public void SetDO(UInt16 index, bool value)
      {
      	Glue.Self_SetDigitalOutputValue(m_pChamber, index, value ? 1 : 0);
      }

      /// <summary>
      /// Same truncating cast as SetDigitalOutputValue(UInt16, double).
      /// </summary>
      unsafe public void SetDO(UInt16 index, double value)
      {
      	Glue.Self_SetDigitalOutputValue(m_pChamber, index, (int)value);
      }

      unsafe public void SetDO_LName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalOutputLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetDO_SName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetDigitalOutputSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetDO_Red(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalOutputRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDO_Green(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalOutputGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetDO_Blue(UInt16 index, SByte value)
      {
      	Glue.Self_SetDigitalOutputBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// Equivalent to GetDigitalOutputValueById.
      /// </summary>
      unsafe public UInt16 GetDO_ById(UInt16 id)
      {
      	return  (UInt16)Glue.Self_GetDigitalOutputValueById(m_pChamber, id);
      }

      unsafe public void SetDO_ById(UInt16 id, bool value)
      {
      	Glue.Self_SetDigitalOutValueById(m_pChamber, id, value ? 1 : 0);
      }

      unsafe public int GetDO_IndexById(UInt16 id)
      {
      	return Glue.Self_GetDigitalOutputIndexById(m_pChamber, id);
      }

      /// <summary>
      /// Error entries are addressed by index here and by id in the ById methods further down; the
      /// class is a raw UInt32.
      /// </summary>
      unsafe public UInt32 GetErrorClass(UInt16 index)
      {
      	return Glue.Self_GetErrorClass(m_pChamber, index);
      }

      /// <summary>
      /// Copies the error text from Glue's buffer; a null pointer yields String.Empty.
      /// </summary>
      unsafe public string GetErrorText(UInt16 index)
      {
		return new string(Glue.Self_GetErrorText(m_pChamber, index));
      }

      /// <summary>
      /// Nonzero-is-true conversion of the entry's status.
      /// </summary>
      unsafe public bool GetErrorStatus(UInt16 index)
      { 
      	return Convert.ToBoolean(Glue.Self_GetErrorStatus(m_pChamber, index));
      }

      unsafe public UInt16 GetErrorId(UInt16 index)
      {
      	return Glue.Self_GetErrorId(m_pChamber, index);
      }

      /// <summary>
      /// Class passes as a full UInt32, unchanged.
      /// </summary>
      unsafe public void SetErrorClass(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetErrorClass(m_pChamber, index, value);
      }

      /// <summary>
      /// Text is marshalled to ANSI, so characters outside the system code page are replaced in the
      /// stored text.
      /// </summary>
      unsafe public void SetErrorText(UInt16 index, string text)
      {
		sbyte* textP = null;
		IntPtr textH;
         textH = Marshal.StringToHGlobalAnsi(text);
		textP = (sbyte*)textH.ToPointer();
      	Glue.Self_SetErrorText(m_pChamber, index, textP);
        Marshal.FreeHGlobal(textH);
      }

      /// <summary>
      /// Sends 1 or 0 for the entry at index.
      /// </summary>
      unsafe public void SetErrorStatus(UInt16 index, bool value)
      {
      	Glue.Self_SetErrorStatus(m_pChamber, index, value ? 1 : 0);
      }

      unsafe public void SetErrorId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetErrorId(m_pChamber, index, id);
      }
	  
	  /// <summary>
	  /// By-id status read with the nonzero-is-true rule.
	  /// </summary>
	  unsafe public bool GetErrorStatusById(UInt16 id)
      {
      	return Convert.ToBoolean(Glue.Self_GetErrorStatusById(m_pChamber, id));
      }
	  
	  /// <summary>
	  /// By-id status write, 1 or 0.
	  /// </summary>
	  unsafe public void SetErrorStatusById(UInt16 id, bool value)
      {
      	Glue.Self_SetErrorStatusById(m_pChamber, id, value ? 1 : 0);
      }

      /// <summary>
      /// Uncast int result, so negative values from Glue reach the caller.
      /// </summary>
      unsafe public int GetErrorIndexById(UInt16 id)
      {
      	return Glue.Self_GetErrorIndexById(m_pChamber, id);
      }

      /// <summary>
      /// By-id text read, copied into a new managed string.
      /// </summary>
      unsafe public string GetErrorTextById(UInt16 id)
      {
		return new string(Glue.Self_GetErrorTextById(m_pChamber, id));
      }

      unsafe public void SetErrorTextById(UInt16 id, string text)
      {
		sbyte* textP = null;
		IntPtr textH;

         textH = Marshal.StringToHGlobalAnsi(text);
		textP = (sbyte*)textH.ToPointer();
      	Glue.Self_SetErrorTextById(m_pChamber, id, textP);
        Marshal.FreeHGlobal(textH);
      }

      /// <summary>
      /// The check-active flag is separate from the status flag; each has its own Glue function.
      /// </summary>
      unsafe public bool GetErrorCheckActive(UInt16 index)
      { 
      	return Convert.ToBoolean(Glue.Self_GetErrorCheckActive(m_pChamber, index));
      }

      unsafe public bool GetErrorCheckActiveById(UInt16 id)
      {
      	return Convert.ToBoolean(Glue.Self_GetErrorCheckActiveById(m_pChamber, id));
      }
      
      /// <summary>
      /// Sends 1 or 0 for the entry's check-active flag.
      /// </summary>
      unsafe public void SetErrorCheckActive(UInt16 index, bool value)
      {
      	Glue.Self_SetErrorCheckActive(m_pChamber, index, value ? 1 : 0);
      }

      unsafe public void SetErrorCheckActiveById(UInt16 id, bool value)
      {
      	Glue.Self_SetErrorCheckActiveById(m_pChamber, id, value ? 1 : 0);
      }

      /// <summary>
      /// The MSG_ members call the same Error Glue functions directly with identical conversions,
      /// so they are interchangeable with the Error methods above.
      /// </summary>
      unsafe public UInt32 GetMSG_Class(UInt16 index)
      {
      	return Glue.Self_GetErrorClass(m_pChamber, index);
      }

      unsafe public string GetMSG_Text(UInt16 index)
      {
		return new string(Glue.Self_GetErrorText(m_pChamber, index));
      }

      /// <summary>
      /// Equivalent to GetErrorStatus.
      /// </summary>
      unsafe public bool GetMSG_Status(UInt16 index)
      { 
      	return Convert.ToBoolean(Glue.Self_GetErrorStatus(m_pChamber, index));
      }

      unsafe public UInt16 GetMSG_Id(UInt16 index)
      {
      	return Glue.Self_GetErrorId(m_pChamber, index);
      }

      unsafe public void SetMSG_Class(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetErrorClass(m_pChamber, index, value);
      }

      /// <summary>
      /// Same marshalling and Glue call as SetErrorText.
      /// </summary>
      unsafe public void SetMSG_Text(UInt16 index, string text)
      {
		sbyte* textP = null;
		IntPtr textH;

         textH = Marshal.StringToHGlobalAnsi(text);
		textP = (sbyte*)textH.ToPointer();
      	Glue.Self_SetErrorText(m_pChamber, index, textP);
        Marshal.FreeHGlobal(textH);
      }

      unsafe public void SetMSG_Status(UInt16 index, bool value)
      {
      	Glue.Self_SetErrorStatus(m_pChamber, index, value ? 1 : 0);
      }

      unsafe public void SetMSG_Id(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetErrorId(m_pChamber, index, id);
      }
	  
	  /// <summary>
	  /// Equivalent to GetErrorStatusById.
	  /// </summary>
	  unsafe public bool GetMSG_StatusById(UInt16 id)
      {
      	return Convert.ToBoolean(Glue.Self_GetErrorStatusById(m_pChamber, id));
      }
	  
	  unsafe public void SetMSG_StatusById(UInt16 id, bool value)
      {
      	Glue.Self_SetErrorStatusById(m_pChamber, id, value ? 1 : 0);
      }

      unsafe public int GetMSG_IndexById(UInt16 id)
      {
      	return Glue.Self_GetErrorIndexById(m_pChamber, id);
      }

      unsafe public string GetMSG_TextById(UInt16 id)
      {
		return new string(Glue.Self_GetErrorTextById(m_pChamber, id));
      }

      /// <summary>
      /// Same as SetErrorTextById, with its own copy of the marshalling.
      /// </summary>
      unsafe public void SetMSG_TextById(UInt16 id, string text)
      {
		sbyte* textP = null;
		IntPtr textH;

         textH = Marshal.StringToHGlobalAnsi(text);
		textP = (sbyte*)textH.ToPointer();
      	Glue.Self_SetErrorTextById(m_pChamber, id, textP);
        Marshal.FreeHGlobal(textH);
      }

      /// <summary>
      /// Equivalent to GetErrorCheckActive.
      /// </summary>
      unsafe public bool GetMSG_CheckActive(UInt16 index)
      { 
      	return Convert.ToBoolean(Glue.Self_GetErrorCheckActive(m_pChamber, index));
      }

      unsafe public bool GetMSG_CheckActiveById(UInt16 id)
      {
      	return Convert.ToBoolean(Glue.Self_GetErrorCheckActiveById(m_pChamber, id));
      }
      
      unsafe public void SetMSG_CheckActive(UInt16 index, bool value)
      {
      	Glue.Self_SetErrorCheckActive(m_pChamber, index, value ? 1 : 0);
      }

      unsafe public void SetMSG_CheckActiveById(UInt16 id, bool value)
      {
      	Glue.Self_SetErrorCheckActiveById(m_pChamber, id, value ? 1 : 0);
      }

      /// <summary>
      /// Counters have their own Glue family, with names, unit, an error text, alarm bounds, a
      /// divisor, a mode and colours.
      /// </summary>
      unsafe public string GetCounterLName(UInt16 index)
      {
        return new string(Glue.Self_GetCounterLName(m_pChamber, index));
      }

      unsafe public string GetCounterSName(UInt16 index)
      {
        return new string(Glue.Self_GetCounterSName(m_pChamber, index));
      }

      unsafe public string GetCounterUnit(UInt16 index)
      {
        return new string(Glue.Self_GetCounterUnit(m_pChamber, index));
      }

      /// <summary>
      /// Each counter carries its own error text, read through a pointer like the names.
      /// </summary>
      unsafe public string GetCounterErrorText(UInt16 index)
      {
        return new string(Glue.Self_GetCounterErrorText(m_pChamber, index));
      }

      /// <summary>
      /// Reads the counter value as double by position.
      /// </summary>
      unsafe public double GetCounterValue(UInt16 index)
      {
      	return  Glue.Self_GetCounterValue(m_pChamber, index);
      }

      unsafe public double GetCounterAlarmMin(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMin(m_pChamber, index);
      }

      unsafe public double GetCounterAlarmMax(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMax(m_pChamber, index);
      }

      /// <summary>
      /// Read-only through this class, like the Org values of the other channel families.
      /// </summary>
      unsafe public double GetCounterAlarmMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMinOrg(m_pChamber, index);
      }

      unsafe public double GetCounterAlarmMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMaxOrg(m_pChamber, index);
      }

      /// <summary>
      /// Returned as double; the wrapper does not interpret it.
      /// </summary>
      unsafe public double GetCounterDivisor(UInt16 index)
      {
      	return  Glue.Self_GetCounterDivisor(m_pChamber, index);
      }

      unsafe public UInt32 GetCounterMode(UInt16 index)
      {
      	return  Glue.Self_GetCounterMode(m_pChamber, index);
      }

      unsafe public UInt16 GetCounterId(UInt16 index)
      {
      	return  Glue.Self_GetCounterId(m_pChamber, index);
      }

      /// <summary>
      /// Byte cast back to SByte: 255 reads as -1.
      /// </summary>
      unsafe public SByte GetCounterRed(UInt16 index)
      {
      	return (SByte)Glue.Self_GetCounterRed(m_pChamber, index);
      }

      unsafe public SByte GetCounterGreen(UInt16 index)
      {
      	return (SByte)Glue.Self_GetCounterGreen(m_pChamber, index);
      }

      unsafe public SByte GetCounterBlue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetCounterBlue(m_pChamber, index);
      }

      unsafe public void SetCounterId(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetCounterId(m_pChamber, index, id);
      }

      /// <summary>
      /// Long name marshalled through a temporary ANSI buffer.
      /// </summary>
      unsafe public void SetCounterLName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetCounterSName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetCounterUnit(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterUnit(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Writes the per-counter error text, marshalled like the names.
      /// </summary>
      unsafe public void SetCounterErrorText(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterErrorText(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// The setter is named SetCounter while the getter is GetCounterValue; both address the
      /// counter by position.
      /// </summary>
      unsafe public void SetCounter(UInt16 index, double value)
      {
      	Glue.Self_SetCounter(m_pChamber, index, value);
      }

      unsafe public void SetCounterAlarmMin(UInt16 index, double value)
      {
      	Glue.Self_SetCounterAlarmMin(m_pChamber, index, value);
      }

      unsafe public void SetCounterAlarmMax(UInt16 index, double value)
      {
      	Glue.Self_SetCounterAlarmMax(m_pChamber, index, value);
      }

      /// <summary>
      /// The divisor is forwarded as is; the wrapper does not reject zero.
      /// </summary>
      unsafe public void SetCounterDivisor(UInt16 index, double value)
      {
      	Glue.Self_SetCounterDivisor(m_pChamber, index, value);
      }

      /// <summary>
      /// With a constant int argument in UInt32 range, such as 3, overload resolution prefers this
      /// UInt32 overload over the double one.
      /// </summary>
      unsafe public void SetCounterMode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetCounterMode(m_pChamber, index, value);
      }

      /// <summary>
      /// The double is cast to UInt32, truncating toward zero: 3.9 is sent as 3. A non-constant int
      /// argument resolves here, since int has no implicit conversion to UInt32.
      /// </summary>
      unsafe public void SetCounterMode(UInt16 index, double value)
      {
      	Glue.Self_SetCounterMode(m_pChamber, index, (UInt32)value);
      }
   
      unsafe public void SetCounterRed(UInt16 index, SByte value)
      {
      	Glue.Self_SetCounterRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetCounterGreen(UInt16 index, SByte value)
      {
      	Glue.Self_SetCounterGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetCounterBlue(UInt16 index, SByte value)
      {
      	Glue.Self_SetCounterBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// By-id read, separate from the index-addressed GetCounterValue.
      /// </summary>
      unsafe public double GetCounterValueById(UInt16 id)
      {
      	return  Glue.Self_GetCounterValueById(m_pChamber, id);
      }
      
      /// <summary>
      /// By-id write, with the id passed unchanged.
      /// </summary>
      unsafe public void SetCounterById(UInt16 id, double value)
      {
      	Glue.Self_SetCounterById(m_pChamber, id, value);
      }

      /// <summary>
      /// The three CT_ string getters delegate to the Counter methods, while the other CT_ members
      /// call Glue directly.
      /// </summary>
      unsafe public string GetCT_LName(UInt16 index)
      {
        return GetCounterLName(index);
      }

      unsafe public string GetCT_SName(UInt16 index)
      {
        return GetCounterSName(index);
      }

      unsafe public string GetCT_Unit(UInt16 index)
      {
        return GetCounterUnit(index);
      }

      /// <summary>
      /// Reads the per-counter error text, the same Glue function as GetCounterErrorText.
      /// </summary>
      unsafe public string GetCT_MSG_Text(UInt16 index)
      {
        return new string(Glue.Self_GetCounterErrorText(m_pChamber, index));
      }

      /// <summary>
      /// Equivalent to GetCounterValue.
      /// </summary>
      unsafe public double GetCT(UInt16 index)
      {
      	return  Glue.Self_GetCounterValue(m_pChamber, index);
      }

      unsafe public double GetCT_AlarmMin(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMin(m_pChamber, index);
      }

      unsafe public double GetCT_AlarmMax(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMax(m_pChamber, index);
      }

      unsafe public double GetCT_AlarmMinOrg(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMinOrg(m_pChamber, index);
      }

      unsafe public double GetCT_AlarmMaxOrg(UInt16 index)
      {
      	return  Glue.Self_GetCounterAlarmMaxOrg(m_pChamber, index);
      }

      unsafe public double GetCT_Divisor(UInt16 index)
      {
      	return  Glue.Self_GetCounterDivisor(m_pChamber, index);
      }

      /// <summary>
      /// Equivalent to GetCounterMode, returning the raw UInt32.
      /// </summary>
      unsafe public UInt32 GetCT_Mode(UInt16 index)
      {
      	return  Glue.Self_GetCounterMode(m_pChamber, index);
      }

      unsafe public UInt16 GetCT_Id(UInt16 index)
      {
      	return  Glue.Self_GetCounterId(m_pChamber, index);
      }

      unsafe public SByte GetCT_Red(UInt16 index)
      {
      	return (SByte)Glue.Self_GetCounterRed(m_pChamber, index);
      }

      unsafe public SByte GetCT_Green(UInt16 index)
      {
      	return (SByte)Glue.Self_GetCounterGreen(m_pChamber, index);
      }

      unsafe public SByte GetCT_Blue(UInt16 index)
      {
      	return (SByte)Glue.Self_GetCounterBlue(m_pChamber, index);
      }

      unsafe public void SetCT_Id(UInt16 index, UInt16 id)
      {
      	Glue.Self_SetCounterId(m_pChamber, index, id);
      }

      /// <summary>
      /// Same marshalling and Glue call as SetCounterLName.
      /// </summary>
      unsafe public void SetCT_LName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterLName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetCT_SName(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterSName(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetCT_Unit(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterUnit(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Writes the same error text as SetCounterErrorText.
      /// </summary>
      unsafe public void SetCT_MSG_Text(UInt16 index, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetCounterErrorText(m_pChamber, index, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Equivalent to SetCounter.
      /// </summary>
      unsafe public void SetCT(UInt16 index, double value)
      {
      	Glue.Self_SetCounter(m_pChamber, index, value);
      }

      unsafe public void SetCT_AlarmMin(UInt16 index, double value)
      {
      	Glue.Self_SetCounterAlarmMin(m_pChamber, index, value);
      }

      unsafe public void SetCT_AlarmMax(UInt16 index, double value)
      {
      	Glue.Self_SetCounterAlarmMax(m_pChamber, index, value);
      }

      unsafe public void SetCT_Divisor(UInt16 index, double value)
      {
      	Glue.Self_SetCounterDivisor(m_pChamber, index, value);
      }

      /// <summary>
      /// Same overload choice as SetCounterMode: an in-range constant int picks this UInt32 form.
      /// </summary>
      unsafe public void SetCT_Mode(UInt16 index, UInt32 value)
      {
      	Glue.Self_SetCounterMode(m_pChamber, index, value);
      }

      /// <summary>
      /// Truncating double-to-UInt32 cast, as in SetCounterMode(UInt16, double).
      /// </summary>
      unsafe public void SetCT_Mode(UInt16 index, double value)
      {
      	Glue.Self_SetCounterMode(m_pChamber, index, (UInt32)value);
      }
   
      unsafe public void SetCT_Red(UInt16 index, SByte value)
      {
      	Glue.Self_SetCounterRed(m_pChamber, index, (byte)value);
      }

      unsafe public void SetCT_Green(UInt16 index, SByte value)
      {
      	Glue.Self_SetCounterGreen(m_pChamber, index, (byte)value);
      }

      unsafe public void SetCT_Blue(UInt16 index, SByte value)
      {
      	Glue.Self_SetCounterBlue(m_pChamber, index, (byte)value);
      }
      
      /// <summary>
      /// Equivalent to GetCounterValueById.
      /// </summary>
      unsafe public double GetCT_ById(UInt16 id)
      {
      	return  Glue.Self_GetCounterValueById(m_pChamber, id);
      }
      
      unsafe public void SetCT_ById(UInt16 id, double value)
      {
      	Glue.Self_SetCounterById(m_pChamber, id, value);
      }

      /// <summary>
      /// Sends the archive name through a temporary ANSI buffer together with the two UInt16 times
      /// and the conditional flag as 1 or 0; the buffer is freed right after the call.
      /// </summary>
      unsafe public void StartArchiv(string name, UInt16 timeNormal, UInt16 timeTurbo, bool archiveConditional)
      {
      	sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_StartArchiv(m_pChamber, nameP, timeNormal, timeTurbo, (archiveConditional ? 1 : 0));
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Single call on the chamber with no arguments; any name set with SetArchiveNameStopper is
      /// not passed here.
      /// </summary>
      unsafe public void StopArchiv()
      {
      	Glue.Self_StopArchiv(m_pChamber);
      }

      /// <summary>
      /// The name is marshalled and freed like the other string setters.
      /// </summary>
      unsafe public void SetArchiveNameStarter(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetArchiveNameStarter(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetArchiveNameStopper(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetArchiveNameStopper(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Same marshalling, sent to Self_SetArchiveName.
      /// </summary>
      unsafe public void SetArchiveName(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetArchiveName(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// The UInt32 is cast to int, so values above 2147483647 are sent as negatives with the same
      /// bits: 4294967295 becomes -1.
      /// </summary>
      unsafe public void SetArchiveTimeStart(UInt32 time)
      {
      	Glue.Self_SetArchiveTimeStart(m_pChamber, (int)time);
      }
      
      /// <summary>
      /// Sends 1 or 0.
      /// </summary>
      unsafe public void SetArchiveState(bool state)
      {
      	Glue.Self_SetArchiveState(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// Same UInt32-to-int cast as SetArchiveTimeStart.
      /// </summary>
      unsafe public void SetArchiveTimeStop(UInt32 time)
      {
      	Glue.Self_SetArchiveTimeStop(m_pChamber, (int)time);
      }

      /// <summary>
      /// Comment text is converted to ANSI before the call and freed right after.
      /// </summary>
      unsafe public void SetArchiveComment(string comment)
      {
		sbyte* commentP = null;
		IntPtr commentH;

         commentH = Marshal.StringToHGlobalAnsi(comment);
		commentP = (sbyte*)commentH.ToPointer();
      	Glue.Self_SetArchiveComment(m_pChamber, commentP);
        Marshal.FreeHGlobal(commentH);
      }

      /// <summary>
      /// Raw UInt16 passed unchanged, as are the other archive time setters.
      /// </summary>
      unsafe public void SetArchiveTimeRefresh(UInt16 secs)
      {
      	Glue.Self_SetArchiveTimeRefresh(m_pChamber, secs);
      }

      unsafe public void SetArchiveTimeScroll(UInt16 hours)
      {
      	Glue.Self_SetArchiveTimeScroll(m_pChamber, hours);
      }

      unsafe public void SetArchiveTimeNormal(UInt16 secs)
      {
      	Glue.Self_SetArchiveTimeNormal(m_pChamber, secs);
      }

      unsafe public void SetArchiveTimeTurbo(UInt16 secs)
      {
      	Glue.Self_SetArchiveTimeTurbo(m_pChamber, secs);
      }

      /// <summary>
      /// Sends 1 or 0; GetArchiveModeTurbo reads it back with the nonzero-is-true rule.
      /// </summary>
      unsafe public void SetArchiveModeTurbo(bool state)
      {
      	Glue.Self_SetArchiveModeTurbo(m_pChamber, state ? 1 : 0);
      }

      /// <summary>
      /// SetArchiveOption and DelArchivOption both take a UInt16 and forward it without reading or
      /// merging the current option.
      /// </summary>
      unsafe public void SetArchiveOption(UInt16 value)
      {
      	Glue.Self_SetArchiveOption(m_pChamber, value);
      }

      /// <summary>
      /// Note the spelling: this method and its Glue function use Archiv, while the setter uses
      /// Archive.
      /// </summary>
      unsafe public void DelArchivOption(UInt16 value)
      {
      	Glue.Self_DelArchivOption(m_pChamber, value);
      }

      unsafe public void SetArchiveActPage(UInt16 value)
      {
      	Glue.Self_SetArchiveActPage(m_pChamber, value);
      }

      /// <summary>
      /// Index and value are both UInt16, index first.
      /// </summary>
      unsafe public void SetArchiveReserve(UInt16 index, UInt16 value)
      {
      	Glue.Self_SetArchiveReserve(m_pChamber, index, value);
      }

      /// <summary>
      /// SByte-to-byte cast: -1 is sent as 255.
      /// </summary>
      unsafe public void SetArchiveFlags(UInt16 index, SByte value)
      {
      	Glue.Self_SetArchiveFlags(m_pChamber, index, (byte)value);
      }

      unsafe public UInt16 GetArchiveTimeRefresh()
      {
      	return Glue.Self_GetArchiveTimeRefresh(m_pChamber);
      }

      unsafe public UInt16 GetArchiveTimeScroll()
      {
      	return Glue.Self_GetArchiveTimeScroll(m_pChamber);
      }

      /// <summary>
      /// Casting the int back to UInt32 reverses the cast in SetArchiveTimeStart, so -1 from Glue
      /// reads as 4294967295.
      /// </summary>
      unsafe public UInt32 GetArchiveTimeStart()
      {
      	return (UInt32)Glue.Self_GetArchiveTimeStart(m_pChamber);
      }

      /// <summary>
      /// Same reversal as GetArchiveTimeStart.
      /// </summary>
      unsafe public UInt32 GetArchiveTimeStop()
      {
      	return (UInt32)Glue.Self_GetArchiveTimeStop(m_pChamber);
      }

      /// <summary>
      /// Nonzero-is-true conversion of the archive state.
      /// </summary>
      unsafe public bool GetArchiveState()
      {
      	return Convert.ToBoolean(Glue.Self_GetArchiveState(m_pChamber));
      }

      /// <summary>
      /// Copies the archive name from Glue's buffer; a null pointer yields String.Empty.
      /// </summary>
      unsafe public string GetArchiveName()
      {
		return new string(Glue.Self_GetArchiveName(m_pChamber));
      }

      unsafe public string GetArchiveNameStarter()
      {
		return new string(Glue.Self_GetArchiveNameStarter(m_pChamber));
      }

      unsafe public string GetArchiveNameStopper()
      {
		return new string(Glue.Self_GetArchiveNameStopper(m_pChamber));
      }

      unsafe public UInt16 GetArchiveTimeNormal()
      {
      	return Glue.Self_GetArchiveTimeNormal(m_pChamber);
      }

      unsafe public UInt16 GetArchiveTimeTurbo()
      {
      	return Glue.Self_GetArchiveTimeTurbo(m_pChamber);
      }

      unsafe public bool GetArchiveModeTurbo()
      {
      	return Convert.ToBoolean(Glue.Self_GetArchiveModeTurbo(m_pChamber));
      }

      unsafe public string GetArchiveComment()
      {
		return new string(Glue.Self_GetArchiveComment(m_pChamber));
      }

      /// <summary>
      /// Returns the raw UInt16 option value.
      /// </summary>
      unsafe public UInt16 GetArchiveOption()
      {
      	return Glue.Self_GetArchiveOption(m_pChamber);
      }

      unsafe public UInt16 GetArchiveActPage()
      {
      	return Glue.Self_GetArchiveActPage(m_pChamber);
      }

      unsafe public UInt16 GetArchiveReserve(UInt16 index)
      {
      	return Glue.Self_GetArchiveReserve(m_pChamber, index);
      }

      /// <summary>
      /// Byte cast back to SByte: 200 reads as -56.
      /// </summary>
      unsafe public SByte GetArchiveFlags(UInt16 index)
      {
      	return (SByte)Glue.Self_GetArchiveFlags(m_pChamber, index);
      }

      /// <summary>
      /// The Zpg accessors that follow form their own group; this call takes only the chamber
      /// pointer.
      /// </summary>
      unsafe public void InitZpgPrgList()
      {
      	Glue.Self_InitZpgPrgList(m_pChamber);
      }

      /// <summary>
      /// The program name is marshalled to ANSI and freed after the call; mem goes through
      /// unchanged.
      /// </summary>
      unsafe public void DoZpgDownload(string prgName, UInt16 mem)
      {
      	sbyte* prgNameP = null;
		IntPtr prgNameH;

         prgNameH = Marshal.StringToHGlobalAnsi(prgName);
		prgNameP = (sbyte*)prgNameH.ToPointer();
      	Glue.Self_DoZpgDownload(m_pChamber, prgNameP, mem);
        Marshal.FreeHGlobal(prgNameH);
      }

      unsafe public void DoZpgUpload()
      {
      	Glue.Self_DoZpgUpload(m_pChamber);
      }

      /// <summary>
      /// Same marshalling as DoZpgDownload; val is forwarded as a UInt16.
      /// </summary>
      unsafe public void StartZpgPrg(string prgName, UInt16 val)
      {
      	sbyte* prgNameP = null;
		IntPtr prgNameH;

         prgNameH = Marshal.StringToHGlobalAnsi(prgName);
		prgNameP = (sbyte*)prgNameH.ToPointer();
      	Glue.Self_StartZpgPrg(m_pChamber, prgNameP, val);
        Marshal.FreeHGlobal(prgNameH);
      }

      /// <summary>
      /// Single call with only the chamber pointer.
      /// </summary>
      unsafe public void StopZpgPrg()
      {
      	Glue.Self_StopZpgPrg(m_pChamber);
      }

      /// <summary>
      /// The Zpg per-program setters take the value first and the selector num last, so swapping
      /// the two UInt16 arguments compiles without complaint.
      /// </summary>
      unsafe public void SetZpgTotalLoops(UInt16 val, UInt16 num)
      {
      	Glue.Self_SetZpgTotalLoops(m_pChamber, val, num);
      }

      unsafe public void SetZpgActLoops(UInt16 val, UInt16 num)
      {
      	Glue.Self_SetZpgActLoops(m_pChamber, val, num);
      }

      unsafe public void SetZpgPrgNum(UInt16 val, UInt16 num)
      {
      	Glue.Self_SetZpgPrgNum(m_pChamber, val, num);
      }

      /// <summary>
      /// Time is passed as a double, not as an integer count.
      /// </summary>
      unsafe public void SetZpgPrgTimeTotal(double sec, UInt16 num)
      {
      	Glue.Self_SetZpgPrgTimeTotal(m_pChamber, sec, num);
      }

      unsafe public void SetZpgPrgTimeActive(double sec, UInt16 num)
      {
      	Glue.Self_SetZpgPrgTimeActive(m_pChamber, sec, num);
      }

      /// <summary>
      /// Value then num, both UInt16.
      /// </summary>
      unsafe public void SetZpgPrgActLine(UInt16 val, UInt16 num)
      {
      	Glue.Self_SetZpgPrgActLine(m_pChamber, val, num);
      }

      /// <summary>
      /// Line time is a UInt32, passed unchanged; GetZpgPrgActLineTime returns it as UInt32.
      /// </summary>
      unsafe public void SetZpgPrgActLineTime(UInt32 val, UInt16 num)
      {
      	Glue.Self_SetZpgPrgActLineTime(m_pChamber, val, num);
      }

      unsafe public void SetZpgPrgActLoopMode(UInt16 val, UInt16 num)
      {
      	Glue.Self_SetZpgPrgActLoopMode(m_pChamber, val, num);
      }

      unsafe public void SetZpgPrgActWait(UInt16 val, UInt16 num)
      {
      	Glue.Self_SetZpgPrgActWait(m_pChamber, val, num);
      }

      /// <summary>
      /// Takes no selector, unlike the per-program setters above.
      /// </summary>
      unsafe public void SetZpgForerunStep(UInt16 step)
      {
      	Glue.Self_SetZpgForerunStep(m_pChamber, step);
      }

      /// <summary>
      /// UInt32 time forwarded without the int cast used by SetZpgTimeStart.
      /// </summary>
      unsafe public void SetZpgForerunTime(UInt32 time)
      {
      	Glue.Self_SetZpgForerunTime(m_pChamber, time);
      }

      /// <summary>
      /// The setter name ends in Num while its getter is GetZpgDownPrgNumber.
      /// </summary>
      unsafe public void SetZpgDownPrgNum(UInt16 num)
      {
      	Glue.Self_SetZpgDownPrgNum(m_pChamber, num);
      }

      /// <summary>
      /// SetZpgPrgMode and DelZpgPrgMode both take the mode value and forward it without reading
      /// the current mode.
      /// </summary>
      unsafe public void SetZpgPrgMode(UInt16 mode)
      {
      	Glue.Self_SetZpgPrgMode(m_pChamber, mode);
      }

      unsafe public void DelZpgPrgMode(UInt16 mode)
      {
      	Glue.Self_DelZpgPrgMode(m_pChamber, mode);
      }

      /// <summary>
      /// Here num comes first and the bool, sent as 1 or 0, second, the reverse of the value-first
      /// Zpg setters.
      /// </summary>
      unsafe public void SetZpgPrgUsed(UInt16 num, bool state)
      {
      	Glue.Self_SetZpgPrgUsed(m_pChamber, num, state ? 1 : 0);
      }

      /// <summary>
      /// Selector first, steps second, like SetZpgPrgUsed.
      /// </summary>
      unsafe public void SetZpgPrgListSteps(UInt16 num, UInt16 steps)
      {
      	Glue.Self_SetZpgPrgListSteps(m_pChamber, num, steps);
      }

      /// <summary>
      /// Selector first, then the name marshalled through a temporary ANSI buffer.
      /// </summary>
      unsafe public void SetZpgPrgListName(UInt16 num, string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;
         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetZpgPrgListName(m_pChamber, num, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// The setter uses CountPrg while the getter is GetZpgPrgCount.
      /// </summary>
      unsafe public void SetZpgCountPrg(UInt16 count)
      {
      	Glue.Self_SetZpgCountPrg(m_pChamber, count);
      }

      /// <summary>
      /// Name marshalled to ANSI and freed after Self_SetZpgPrgName returns.
      /// </summary>
      unsafe public void SetZpgPrgName(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetZpgPrgName(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetZpgPrgDownName(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetZpgPrgDownName(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// Same marshalling, sent to Self_SetZpgNameStopper.
      /// </summary>
      unsafe public void SetZpgNameStopper(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetZpgNameStopper(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      unsafe public void SetZpgNameStarter(string name)
      {
		sbyte* nameP = null;
		IntPtr nameH;

         nameH = Marshal.StringToHGlobalAnsi(name);
		nameP = (sbyte*)nameH.ToPointer();
      	Glue.Self_SetZpgNameStarter(m_pChamber, nameP);
        Marshal.FreeHGlobal(nameH);
      }

      /// <summary>
      /// UInt32-to-int cast as in SetArchiveTimeStop: values above 2147483647 arrive negative.
      /// </summary>
      unsafe public void SetZpgTimeStop(UInt32 time)
      {
      	Glue.Self_SetZpgTimeStop(m_pChamber, (int)time);
      }

      /// <summary>
      /// Same cast as SetZpgTimeStop.
      /// </summary>
      unsafe public void SetZpgTimeStart(UInt32 time)
      {
      	Glue.Self_SetZpgTimeStart(m_pChamber, (int)time);
      }

      /// <summary>
      /// The per-program getters take only num and return the raw Glue value.
      /// </summary>
      unsafe public UInt16 GetZpgTotalLoops(UInt16 num)
      {
      	return Glue.Self_GetZpgTotalLoops(m_pChamber, num);
      }

      unsafe public UInt16 GetZpgActLoops(UInt16 num)
      {
      	return Glue.Self_GetZpgActLoops(m_pChamber, num);
      }

      unsafe public UInt16 GetZpgPrgNum(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgNum(m_pChamber, num);
      }

      /// <summary>
      /// Returned as double, matching SetZpgPrgTimeTotal.
      /// </summary>
      unsafe public double GetZpgPrgTimeTotal(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgTimeTotal(m_pChamber, num);
      }

      unsafe public double GetZpgPrgTimeActive(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgTimeActive(m_pChamber, num);
      }

      unsafe public UInt16 GetZpgPrgActLine(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgActLine(m_pChamber, num);
      }

      unsafe public UInt32 GetZpgPrgActLineTime(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgActLineTime(m_pChamber, num);
      }

      unsafe public UInt16 GetZpgPrgActLoopMode(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgActLoopMode(m_pChamber, num);
      }

      unsafe public UInt16 GetZpgPrgActWait(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgActWait(m_pChamber, num);
      }

      unsafe public UInt16 GetZpgForerunStep()
      {
      	return Glue.Self_GetZpgForerunStep(m_pChamber);
      }

      unsafe public UInt32 GetZpgForerunTime()
      {
      	return Glue.Self_GetZpgForerunTime(m_pChamber);
      }

      unsafe public UInt16 GetZpgDownPrgNumber()
      {
      	return Glue.Self_GetZpgDownPrgNumber(m_pChamber);
      }

      unsafe public UInt16 GetZpgPrgMode()
      {
      	return Glue.Self_GetZpgPrgMode(m_pChamber);
      }

      /// <summary>
      /// Nonzero-is-true conversion of the used flag for program num.
      /// </summary>
      unsafe public bool GetZpgPrgUsed(UInt16 num)
      {
      	return Convert.ToBoolean(Glue.Self_GetZpgPrgUsed(m_pChamber, num));
      }

      unsafe public UInt16 GetZpgPrgCount()
      {
      	return Glue.Self_GetZpgPrgCount(m_pChamber);
      }

      /// <summary>
      /// Copies the listed name for num from Glue's buffer into a new managed string.
      /// </summary>
      unsafe public string GetZpgPrgListName(UInt16 num)
      {
		return new string(Glue.Self_GetZpgPrgListName(m_pChamber, num));
      }

      unsafe public string GetZpgPrgName()
      {
		return new string(Glue.Self_GetZpgPrgName(m_pChamber));
      }

      unsafe public string GetZpgPrgDownName()
      {
		return new string(Glue.Self_GetZpgPrgDownName(m_pChamber));
      }

      unsafe public string GetZpgNameStopper()
      {
		return new string(Glue.Self_GetZpgNameStopper(m_pChamber));
      }

      unsafe public string GetZpgNameStarter()
      {
		return new string(Glue.Self_GetZpgNameStarter(m_pChamber));
      }

      /// <summary>
      /// Reads Self_GetZpgAutoState with the nonzero-is-true rule; this class has no setter for it.
      /// </summary>
      unsafe public bool GetZpgAutoState()
      {
      	return Convert.ToBoolean(Glue.Self_GetZpgAutoState(m_pChamber));
      }


      /// <summary>
      /// Casting the int back to UInt32 reverses the cast in SetZpgTimeStop, so -1 reads as
      /// 4294967295.
      /// </summary>
      unsafe public UInt32 GetZpgTimeStop()
      {
      	return (UInt32)Glue.Self_GetZpgTimeStop(m_pChamber);
      }

      unsafe public UInt32 GetZpgTimeStart()
      {
      	return (UInt32)Glue.Self_GetZpgTimeStart(m_pChamber);
      }

      /// <summary>
      /// Steps for program num, returned unconverted.
      /// </summary>
      unsafe public UInt16 GetZpgPrgListSteps(UInt16 num)
      {
      	return Glue.Self_GetZpgPrgListSteps(m_pChamber, num);
      }

      /// <summary>
      /// Host text for connection no, copied from Glue's buffer; a null pointer gives String.Empty.
      /// </summary>
      unsafe public string GetTCPIP_Host(UInt16 no)
      {
      	return new string(Glue.Self_GetTCPIP_Host(m_pChamber, no));
      }

      unsafe public UInt16 GetTCPIP_Port(UInt16 no)
      {
      	return Glue.Self_GetTCPIP_Port(m_pChamber, no);
      }

      /// <summary>
      /// Returns the interface type code for connection no.
      /// </summary>
      unsafe public UInt16 GetComInterface(UInt16 no)
      {
      	return Glue.Self_GetComInterface(m_pChamber, no);
      }

      /// <summary>
      /// Interface type first, connection selector no second, following the value-first order of
      /// the serial setters.
      /// </summary>
      unsafe public void SetComInterface(UInt16 ifcTyp, UInt16 no)
      {
      	Glue.Self_SetComInterface(m_pChamber, ifcTyp, no);
      }

      /// <summary>
      /// Host text marshalled to ANSI and freed after the call; no comes last.
      /// </summary>
      unsafe public void SetTCPIP_Host(string host, UInt16 no)
      {
		sbyte* hostP = null;
		IntPtr hostH;

         hostH = Marshal.StringToHGlobalAnsi(host);
		hostP = (sbyte*)hostH.ToPointer();
      	Glue.Self_SetTCPIP_Host(m_pChamber, hostP, no);
        Marshal.FreeHGlobal(hostH);
      }

      /// <summary>
      /// Port first, connection selector second, both UInt16.
      /// </summary>
      unsafe public void SetTCPIP_Port(UInt16 port, UInt16 no)
      {
      	Glue.Self_SetTCPIP_Port(m_pChamber, port, no);
      }

      /// <summary>
      /// Copies the remote host text out of Glue's buffer.
      /// </summary>
      unsafe public string GetRemoteHost()
      {
      	return new string(Glue.Self_GetRemoteHost(m_pChamber));
      }

      unsafe public string GetRemoteUser()
      {
      	return new string(Glue.Self_GetRemoteUser(m_pChamber));
      }
      
      /// <summary>
      /// Two buffers are allocated, both passed in one call, and both freed only after it returns;
      /// either argument may be null and then arrives as a null pointer.
      /// </summary>
      unsafe public void SetRemoteUserHostName(string user, string host)
      {
		sbyte* userP, hostP;
		userP = hostP = null;
		IntPtr userH, hostH;

         userH = Marshal.StringToHGlobalAnsi(user);
		userP = (sbyte*)userH.ToPointer();
         hostH = Marshal.StringToHGlobalAnsi(host);
		hostP = (sbyte*)hostH.ToPointer();
      	Glue.Self_SetRemoteUserHostName(m_pChamber, userP, hostP);
        Marshal.FreeHGlobal(userH);
        Marshal.FreeHGlobal(hostH);
      }

		/// <summary>
		/// Not declared unsafe as a whole; the pointer work is confined to the inner unsafe block.
		/// </summary>
		public void ProgDownload(
			string prgName,
			int prgPlace
		)
      {
		unsafe
		{
			sbyte * prgNameP = null;
			IntPtr prgNameH;

			prgNameH = Marshal.StringToHGlobalAnsi(prgName);
			prgNameP = (sbyte*)prgNameH.ToPointer();
			// prgPlace is cast from int to UInt16; in an unchecked context 70000 becomes 4464 and
			// -1 becomes 65535.
			Glue.Self_ProgDownload(m_pChamber, prgNameP, (UInt16)prgPlace);
			Marshal.FreeHGlobal(prgNameH);
		}
      }

      /// <summary>
      /// Both ints go to Glue uncast, unlike ProgDownload, which narrows its place argument to
      /// UInt16.
      /// </summary>
      unsafe public void ProgStart(int prgPlace, int loops)
      {
      	Glue.Self_ProgStart(m_pChamber, prgPlace, loops);
      }

      /// <summary>
      /// convert is narrowed to UInt16 before the call, so values outside 0 to 65535 wrap, e.g. -1
      /// becomes 65535.
      /// </summary>
      unsafe public void ProgConvert(int convert, string progname)
      {
		sbyte* prgnameP = null;
		IntPtr prgnameH;
         prgnameH = Marshal.StringToHGlobalAnsi(progname);
		prgnameP = (sbyte*)prgnameH.ToPointer();
      	Glue.Self_ProgConvert(m_pChamber, (UInt16)convert, prgnameP);
        Marshal.FreeHGlobal(prgnameH);
      }

      /// <summary>
      /// The action code is a plain int in both directions.
      /// </summary>
      unsafe public void SetProcessAction(int art)
      {
      	Glue.Self_SetProcessAction(m_pChamber, art);
      }

      unsafe public int GetProcessAction()
      {
      	return Glue.Self_GetProcessAction(m_pChamber);
      }

      /// <summary>
      /// State is a plain int, forwarded unchanged.
      /// </summary>
      unsafe public void SetProcessState(int state)
      {
      	Glue.Self_SetProcessState(m_pChamber, state);
      }

      unsafe public int GetProcessState()
      {
      	return Glue.Self_GetProcessState(m_pChamber);
      }

      /// <summary>
      /// The percentage is forwarded as given; the wrapper does not clamp it to 0 to 100.
      /// </summary>
      unsafe public void SetProgress(int percent)
      {
      	Glue.Self_SetProgress(m_pChamber, percent);
      }

      unsafe public int GetProgress()
      {
      	return Glue.Self_GetProgress(m_pChamber);
      }

      /// <summary>
      /// Order number text marshalled to ANSI and freed after the call.
      /// </summary>
      unsafe public void SetOrderNo(string txt)
      {
		sbyte* txtP = null;
		IntPtr txtH;
         txtH = Marshal.StringToHGlobalAnsi(txt);
		txtP = (sbyte*)txtH.ToPointer();
      	Glue.Self_SetOrderNo(m_pChamber, txtP);
        Marshal.FreeHGlobal(txtH);
      }

      unsafe public string GetOrderNo()
      {
      	return new string(Glue.Self_GetOrderNo(m_pChamber));
      }

      /// <summary>
      /// Version text marshalled like the order number.
      /// </summary>
      unsafe public void SetFlashVer(string txt)
      {
		sbyte* txtP = null;
		IntPtr txtH;
         txtH = Marshal.StringToHGlobalAnsi(txt);
		txtP = (sbyte*)txtH.ToPointer();
      	Glue.Self_SetFlashVer(m_pChamber, txtP);
        Marshal.FreeHGlobal(txtH);
      }

      unsafe public string GetFlashVer()
      {
      	return new string(Glue.Self_GetFlashVer(m_pChamber));
      }

      /// <summary>
      /// Same marshalling, sent to Self_SetSpsVer.
      /// </summary>
      unsafe public void SetSpsVer(string txt)
      {
		sbyte* txtP = null;
		IntPtr txtH;
         txtH = Marshal.StringToHGlobalAnsi(txt);
		txtP = (sbyte*)txtH.ToPointer();
      	Glue.Self_SetSpsVer(m_pChamber, txtP);
        Marshal.FreeHGlobal(txtH);
      }

      unsafe public string GetSpsVer()
      {
      	return new string(Glue.Self_GetSpsVer(m_pChamber));
      }

      /// <summary>
      /// Size passes as an int; getSpsSize returns the same type with no conversion.
      /// </summary>
      unsafe public void SetSpsSize(int size)
      {
      	Glue.Self_SetSpsSize(m_pChamber, size);
      }

      unsafe public Int32 getSpsSize()
      {
      	return Glue.Self_getSpsSize(m_pChamber);
      }

      /// <summary>
      /// Same marshalling, sent to Self_SetTouchVer.
      /// </summary>
      unsafe public void SetTouchVer(string txt)
      {
		sbyte* txtP = null;
		IntPtr txtH;
         txtH = Marshal.StringToHGlobalAnsi(txt);
		txtP = (sbyte*)txtH.ToPointer();
      	Glue.Self_SetTouchVer(m_pChamber, txtP);
        Marshal.FreeHGlobal(txtH);
      }

      unsafe public string GetTouchVer()
      {
      	return new string(Glue.Self_GetTouchVer(m_pChamber));
      }

		/// <summary>
		/// Calls GC.SuppressFinalize first, so the runtime will not run this object's finalizer
		/// again later, and then invokes Finalize directly, so the finalization logic runs at this
		/// call.
		/// </summary>
		public void xt()
		{
			System.GC.SuppressFinalize(this);
			this.Finalize();
		}
   }
}
