/*
 * Console run through the platform queries, the ET7HLogger calls (clients, scan settings, analog
 * and digital I/O, logging to a file and reading it back) and the LcdCellSettings sizes. It ends
 * by creating a Motor, which the tests expect to throw LicenseException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using LANNOTRA;
using Solvonex.Classes;
using Solvonex.Instrumentation.Professional;

static class Program
{
    static void Main()
    {
        long count = 0, frequency = 0;
        // Elapsed seconds would be a difference of two counter readings divided by the frequency.
        Platform.QueryPerformanceCounter(ref count);
        Platform.QueryPerformanceFrequency(ref frequency);
        Console.WriteLine("Platform {0}, path {1}, platform id {2}, slots {3}",
            Platform.GetVersion(), Platform.GetAppPath(), Platform.GetPlatForm(), Platform.GetSlotCount());
        Console.WriteLine("Counter {0} at {1} per second", count, frequency);

        // Each call returns a handle, which the tests expect to be positive on success.
        // Configuration and I/O take the command handle, and the logger start and stop take both
        // handles.
        int cmd = ET7HLogger.AddCmdClient("127.0.0.1", 10000);
        int data = ET7HLogger.AddDataClient("127.0.0.1", 10001);
        Console.WriteLine("Logger clients: command {0}, data {1}", cmd, data);
        // Arguments in GetScanParam's order: 2 channels, gain 0, trigger 0, 1000 Hz, 5 scans,
        // method 0, auto run 0.
        ET7HLogger.SetScanParam(cmd, 2, 0, 0, 1000, 5, 0, 0);
        short channels = 0, gain = 0, trigger = 0, method = 0, autoRun = 0;
        int rate = 0;
        uint target = 0;
        ET7HLogger.GetScanParam(cmd, ref channels, ref gain, ref trigger, ref rate, ref target, ref method, ref autoRun);
        Console.WriteLine("Scan: {0} channels, gain {1}, trigger {2}, {3} Hz, {4} scans, method {5}, auto run {6}",
            channels, gain, trigger, rate, target, method, autoRun);

        float[] ai = new float[16];
        ET7HLogger.ReadAI(cmd, ai);
        Console.WriteLine("AI: {0} V, {1} V", ai[0], ai[1]);

        ushort di = 0, dout = 0;
        // 0x0F sets bits 0 to 3 and the next call clears bit 0, so DO should read back as 0x000E.
        ET7HLogger.WriteDO(cmd, 0x0F);
        ET7HLogger.WriteDOBit(cmd, 0, false);
        ET7HLogger.ReadDIO(cmd, ref di, ref dout, new byte[16], new byte[16]);
        Console.WriteLine("DI 0x{0:X4}, DO 0x{1:X4}", di, dout);

        string folder = Path.GetTempPath();
        ET7HLogger.SetlogfolderConfig(cmd, "example.bin", 0);
        ET7HLogger.StartLogger(cmd, data, folder, 1);
        ET7HLogger.StopLogger(cmd, data);
        short[] samples = new short[10];
        // Reads up to 10 samples from offset 0 of the logged file and returns how many it read.
        uint read = ET7HLogger.DumpBinary(folder, "example.bin", 0, 10, samples);
        Console.WriteLine("Logged to {0}: {1} samples, {2}", Path.Combine(folder, "example.bin"), read, string.Join(", ", samples));
        Console.WriteLine("Removed: command {0}, data {1}", ET7HLogger.RemoveCmdClient(cmd), ET7HLogger.RemoveDataClient(data));

        LcdCellSettings cells = new LcdCellSettings();
        // Width is Size plus SpacingHorizontal and height is Size plus SpacingVertical: 5 x 5
        // here, so a 5 x 7 character takes 25 x 35.
        cells.Size = 4;
        cells.SpacingHorizontal = 1;
        cells.SpacingVertical = 1;
        Console.WriteLine("LCD cell: width {0}, height {1}, pixel size {2}, 5x7 character {3}",
            cells.Width, cells.Height, cells.PixelSize, cells.GetCharacterPixelSize(new Size(5, 7)));

        try
        {
            new Motor();
        }
        catch (LicenseException e)
        {
            Console.WriteLine("Motor refused: {0}", e.Message);
        }
    }
}
