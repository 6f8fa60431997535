/*
 * Checks Platform's version and path against this assembly, its slot count read from
 * PC_PLATFORM_SLOTS, and its performance counter. Parallel runs are disabled for the whole
 * assembly because tests set process-wide environment variables.
 */
using System;
using System.IO;
using System.Threading;
using LANNOTRA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlatformTests
{
    [Fact]
    public void ReportsVersionApplicationPathAndPlatform()
    {
        var assembly = typeof(Platform).Assembly;
        Assert.Equal(assembly.GetName().Version.ToString(), Platform.GetVersion());
        Assert.Equal(Path.GetDirectoryName(assembly.Location), Platform.GetAppPath());
        Assert.Equal((int)OSType.PC, Platform.GetPlatForm());
    }

    [Fact]
    public void CountsSlotsAndChangesSlot()
    {
        // Without the variable the count is 0; it is cleared again at the end so later tests see
        // no slots.
        Environment.SetEnvironmentVariable("PC_PLATFORM_SLOTS", null);
        Assert.Equal(0, Platform.GetSlotCount());
        Environment.SetEnvironmentVariable("PC_PLATFORM_SLOTS", "4");
        Assert.Equal(4, Platform.GetSlotCount());
        Platform.ChangeToSlot(2);
        Environment.SetEnvironmentVariable("PC_PLATFORM_SLOTS", null);
    }

    [Fact]
    public void HighSpeedCounterMeasuresElapsedTime()
    {
        long frequency = 0, start = 0, end = 0;
        // Both queries return 1 on success.
        Assert.Equal(1, Platform.QueryPerformanceFrequency(ref frequency));
        Assert.Equal(1, Platform.QueryPerformanceCounter(ref start));
        Thread.Sleep(50);
        Platform.QueryPerformanceCounter(ref end);
        double seconds = (end - start) / (double)frequency;
        // A 50 ms sleep gives at least 0.05 s, and the 5 s upper bound allows for a slow machine.
        Assert.InRange(seconds, 0.05, 5);
    }
}
