/*
 * Exposes a native logger library to managed code as static extern methods, with no managed logic
 * of its own. A caller first opens a command connection with AddCmdClient and, for streaming, a
 * data connection with AddDataClient. The integer handles these return are passed to later calls
 * and released through RemoveCmdClient and RemoveDataClient. Most calls take only the command
 * handle, ClearCnt and GetTCPReceivedCnt take only the data handle, StartLogger and StopLogger
 * take both, and DumpBinary takes neither. Results come back through return values, ref parameters
 * or caller-allocated arrays that the native side fills.
 */
using System;
using System.Runtime.InteropServices;

namespace LANNOTRA
{
    /// <summary>
    /// All members are static, so the class holds no state; connection state lives in the native
    /// library and in the handles callers keep.
    /// </summary>
    public class ET7HLogger
    {
        #region SDK APIs 
        /// <summary>
        /// No CharSet is set, so the ip string is marshaled as ANSI by default.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "AddDataClient")]
        public static extern int AddDataClient(string ip, int dataPort);

        [DllImport("ET7H16Logger.dll", EntryPoint = "RemoveDataClient")]
        public static extern bool RemoveDataClient(int dataSkt);

        [DllImport("ET7H16Logger.dll", EntryPoint = "AddCmdClient")]
        public static extern int AddCmdClient(string ip, int cmdPort);

        [DllImport("ET7H16Logger.dll", EntryPoint = "RemoveCmdClient")]
        public static extern bool RemoveCmdClient(int cmdSkt);

        /// <summary>
        /// The LPStr attribute overrides CharSet.Unicode for filePath, so the path is passed as a
        /// null-terminated ANSI string. SetLastError lets callers read the native error code with
        /// Marshal.GetLastWin32Error after the call.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "StartLogger", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void StartLogger(int cmdSkt, int dataSkt,
                                          [MarshalAs(UnmanagedType.LPStr)] string filePath,
                                          int saveInverval_minute);

        [DllImport("ET7H16Logger.dll", EntryPoint = "StopLogger")]
        public static extern void StopLogger(int cmdSkt, int dataSkt);

        /// <summary>
        /// Here and elsewhere, a bool result is marshaled from a 4-byte Win32 BOOL, the default for
        /// bool returns.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "StartMagicScan")]
        public static extern bool StartMagicScan(int cmdSkt);

        [DllImport("ET7H16Logger.dll", EntryPoint = "StopMagicScan")]
        public static extern bool StopMagicScan(int cmdSkt);

        // get settings
        [DllImport("ET7H16Logger.dll", EntryPoint = "GetScanParam")]
        public static extern bool GetScanParam(int cmdSkt, ref short pacerChCnt, ref short pacerGain, ref short triggerMode,
                                              ref int sampleRate, ref uint targetCnt, ref short DataTransMethod, ref short AutoRun);

        // configure measurement paramter
        [DllImport("ET7H16Logger.dll", EntryPoint = "SetScanParam")]
        public static extern bool SetScanParam(int cmdSkt, short pacerChCnt, short pacerGain,
                                          short triggerMode, int sampleRate, uint targetCnt,
                                          short DataTransMethod, short AutoRun);

        [DllImport("ET7H16Logger.dll", EntryPoint = "SetlogfolderConfig")]
        public static extern bool SetlogfolderConfig(int cmdSkt, string format, int type);

        [DllImport("ET7H16Logger.dll", EntryPoint = "ReadGainOffset")]
        public static extern bool ReadGainOffset(int cmdSkt, int ch, ref ushort gainVal, ref short offsetVal);

        /// <summary>
        /// The count is written into totalReceiced; the short return value is a separate result.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "GetTCPReceivedCnt")]
        public static extern short GetTCPReceivedCnt(int dataSkt, ref uint totalReceiced);

        [DllImport("ET7H16Logger.dll", EntryPoint = "ClearCnt")]
        public static extern void ClearCnt(int dataSkt);

        [DllImport("ET7H16Logger.dll", EntryPoint = "TransmitData")]
        public static extern bool TransmitData(int cmdSkt);

        [DllImport("ET7H16Logger.dll", EntryPoint = "GetTotalReadCnt")]
        public static extern bool GetTotalReadCnt(int cmdSkt, ref uint totalRead);

        [DllImport("ET7H16Logger.dll", EntryPoint = "GetRMSParam")]
        public static extern bool GetRMSParam(int cmdSkt, ref short RMSFreq, ref short transferRate);

        [DllImport("ET7H16Logger.dll", EntryPoint = "SetRMSParam")]
        public static extern bool SetRMSParam(int cmdSkt, short RMSFreq, short transferRate);

        [DllImport("ET7H16Logger.dll", EntryPoint = "GetExtDevGain")]
        public static extern bool GetExtDevGain(int cmdSkt, short ch, ref float gainVal);

        [DllImport("ET7H16Logger.dll", EntryPoint = "SetExtDevGain")]
        public static extern bool SetExtDevGain(int cmdSkt, short ch, float gainVal);


        /// <summary>
        /// The float array is passed as a pointer to its first element with no length, and the
        /// native code writes the readings into the caller's array.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "ReadAI")]
        public static extern bool ReadAI(int cmdSkt, float[] ai);

        /// <summary>
        /// diVal and doVal receive whole-port values, while diBits and doBits are caller-allocated
        /// byte arrays passed without lengths.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "ReadDIO")]
        public static extern bool ReadDIO(int cmdSkt, ref ushort diVal, ref ushort doVal, byte[] diBits, byte[] doBits);

        [DllImport("ET7H16Logger.dll", EntryPoint = "WriteDO")]
        public static extern bool WriteDO(int cmdSkt, ushort val);

        [DllImport("ET7H16Logger.dll", EntryPoint = "WriteDOBit")]
        public static extern bool WriteDOBit(int cmdSkt, int index, bool val);

        [DllImport("ET7H16Logger.dll", EntryPoint = "ResetET7H16")]
        public static extern bool ResetET7H16(int cmdSkt);

        /// <summary>
        /// LPStr marshals both strings as ANSI despite CharSet.Unicode. dataArray is passed as a
        /// pointer alongside startIndex and dataCnt, and the UInt32 result is returned unchanged.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "DumpBinary", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern UInt32 DumpBinary([MarshalAs(UnmanagedType.LPStr)] string filePath,
                                           [MarshalAs(UnmanagedType.LPStr)] string name,
                                           UInt32 startIndex, UInt32 dataCnt, short[] dataArray);

        /// <summary>
        /// Unlike ResetET7H16, this returns void, so success cannot be checked from the call
        /// itself.
        /// </summary>
        [DllImport("ET7H16Logger.dll", EntryPoint = "Reboot")]
        public static extern void Reboot(int cmdSkt);
        #endregion

    }
}
