/*
 * xUnit builds a new LoggerTests for each test, so each test gets its own command and data
 * clients, reset in the constructor and removed in Dispose. Tests feed inputs through the
 * ET7H16_AI and ET7H16_DI environment variables and check the values read back.
 */
using System;
using System.IO;
using Xunit;
using static LANNOTRA.ET7HLogger;

public class LoggerTests : IDisposable
{
    /// <summary>
    /// The field initializers open both clients before the constructor body runs.
    /// </summary>
    readonly int cmd = AddCmdClient("127.0.0.1", 10000), data = AddDataClient("127.0.0.1", 10001);
    /// <summary>
    /// Output slots that GetScan fills, in GetScanParam's argument order.
    /// </summary>
    short chCnt, gain, trigger, method, autoRun;
    int rate;
    uint target;

    public LoggerTests()
    {
        // Restores the scan settings that ResetAndRebootRestorePowerOnState checks, so a test does
        // not see another test's configuration.
        ResetET7H16(cmd);
    }

    public void Dispose()
    {
        RemoveCmdClient(cmd);
        RemoveDataClient(data);
    }

    bool GetScan()
    {
        return GetScanParam(cmd, ref chCnt, ref gain, ref trigger, ref rate, ref target, ref method, ref autoRun);
    }

    [Fact]
    public void AddsAndRemovesClients()
    {
        Assert.True(cmd > 0 && data > 0);
        // An empty host or port 0 must give a non-positive handle.
        Assert.True(AddCmdClient("", 10000) <= 0);
        Assert.True(AddDataClient("127.0.0.1", 0) <= 0);
        // A command handle is not accepted as a data client, and a second removal fails. A scan on
        // a removed client fails too.
        Assert.False(RemoveDataClient(cmd));
        Assert.True(RemoveCmdClient(cmd));
        Assert.False(RemoveCmdClient(cmd));
        Assert.False(StartMagicScan(cmd));
    }

    [Fact]
    public void ConfiguresScanRmsAndGainsAndReadsCalibration()
    {
        Assert.True(SetScanParam(cmd, 4, 1, 2, 5000, 100, 3, 1));
        Assert.True(GetScan());
        Assert.Equal("4 1 2 5000 100 3 1", string.Join(" ", chCnt, gain, trigger, rate, target, method, autoRun));
        // A count of 17 channels is refused; with ReadGainOffset refusing index 16, valid channels
        // run from 0 to 15.
        Assert.False(SetScanParam(cmd, 17, 1, 2, 5000, 100, 3, 1));

        short rmsFreq = 0, rmsRate = 0;
        Assert.True(SetRMSParam(cmd, 50, 10) && GetRMSParam(cmd, ref rmsFreq, ref rmsRate));
        Assert.Equal("50 10", rmsFreq + " " + rmsRate);

        float extGain = 0;
        Assert.True(SetExtDevGain(cmd, 3, 2.5f) && GetExtDevGain(cmd, 3, ref extGain));
        Assert.Equal(2.5f, extGain);
        Assert.False(SetExtDevGain(cmd, 16, 1));

        ushort calGain = 0;
        short calOffset = 1;
        Assert.True(ReadGainOffset(cmd, 0, ref calGain, ref calOffset));
        Assert.Equal("32768 0", calGain + " " + calOffset);
        Assert.False(ReadGainOffset(cmd, 16, ref calGain, ref calOffset));
    }

    [Fact]
    public void ReadsAnalogInputsTimesExternalGain()
    {
        // Channel 0 reads 1.5, and channel 1 reads -2 times its external gain of 2, giving -4.
        // Channel 2 has no value and reads 0, and channel 3 lies beyond the 3 scanned channels and
        // stays 0.
        Environment.SetEnvironmentVariable("ET7H16_AI", "1.5,-2");
        SetScanParam(cmd, 3, 0, 0, 1000, 1, 0, 0);
        SetExtDevGain(cmd, 1, 2);
        var ai = new float[4];
        Assert.True(ReadAI(cmd, ai));
        Assert.Equal(new[] { 1.5f, -4f, 0f, 0f }, ai);
    }

    [Fact]
    public void WritesAndReadsDigitalIO()
    {
        // DI 9 sets bits 0 and 3. DO 5 sets bits 0 and 2; setting bit 1 gives 7 and clearing bit 0
        // gives 6. The byte arrays hold one entry per bit, lowest bit first.
        Environment.SetEnvironmentVariable("ET7H16_DI", "9");
        Assert.True(WriteDO(cmd, 5) && WriteDOBit(cmd, 1, true) && WriteDOBit(cmd, 0, false));
        Assert.False(WriteDOBit(cmd, 16, true));
        ushort di = 0, dout = 0;
        byte[] diBits = new byte[16], doBits = new byte[16];
        Assert.True(ReadDIO(cmd, ref di, ref dout, diBits, doBits));
        Assert.Equal(9, di);
        Assert.Equal(6, dout);
        Assert.Equal("1001000000000000 0110000000000000", string.Concat(diBits) + " " + string.Concat(doBits));
    }

    [Fact]
    public void MagicScanMovesSamplesAndCountsThem()
    {
        // 2 channels times 10 scans gives the 20 samples counted below; TransmitData succeeds only
        // between StartMagicScan and StopMagicScan.
        SetScanParam(cmd, 2, 0, 0, 1000, 10, 0, 0);
        uint received = 0, total = 0;
        Assert.False(TransmitData(cmd));
        Assert.True(StartMagicScan(cmd) && TransmitData(cmd) && StopMagicScan(cmd));
        Assert.False(TransmitData(cmd));
        Assert.Equal(1, GetTCPReceivedCnt(data, ref received));
        Assert.True(GetTotalReadCnt(cmd, ref total));
        Assert.Equal("20 20", received + " " + total);
        // Clearing the data client zeroes its received count only; the command client's total
        // stays 20.
        ClearCnt(data);
        GetTCPReceivedCnt(data, ref received);
        GetTotalReadCnt(cmd, ref total);
        Assert.Equal("0 20", received + " " + total);
    }

    [Fact]
    public void LogsToFileAndDumpsItBack()
    {
        // A fresh folder under the temp path keeps runs apart and is deleted at the end.
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        Environment.SetEnvironmentVariable("ET7H16_AI", "5,-10");
        SetScanParam(cmd, 2, 0, 0, 1000, 3, 0, 0);
        Assert.True(SetlogfolderConfig(cmd, "run.bin", 0));
        StartLogger(cmd, data, folder, 1);
        StopLogger(cmd, data);
        var samples = new short[6];
        // 2 channels times 3 scans log 6 samples, alternating between the two inputs; offset 1
        // skips the first, so 5 are read and the sixth slot stays 0.
        Assert.Equal(5u, DumpBinary(folder, "run.bin", 1, 6, samples));
        Assert.Equal(new short[] { -32767, 16383, -32767, 16383, -32767, 0 }, samples);
        Assert.Equal(0u, DumpBinary(folder, "missing.bin", 0, 6, samples));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ResetAndRebootRestorePowerOnState()
    {
        SetScanParam(cmd, 8, 1, 1, 10, 50, 1, 1);
        Assert.True(ResetET7H16(cmd) && GetScan());
        Assert.Equal("1 0 0 1000 10 0 0", string.Join(" ", chCnt, gain, trigger, rate, target, method, autoRun));

        WriteDO(cmd, 3);
        Reboot(cmd);
        // dout starts at 1, so reading 0 proves that Reboot cleared the outputs written by
        // WriteDO.
        ushort di = 0, dout = 1;
        ReadDIO(cmd, ref di, ref dout, new byte[16], new byte[16]);
        Assert.Equal(0, dout);
    }
}
