/* Stand-in for ET7H16Logger.dll and the ET7H16 data logger behind it: one device's state in
 * memory, no network. The analog inputs come from ET7H16_AI (volts, comma-separated), the
 * digital inputs from ET7H16_DI; both read 0 where absent. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CHANNELS 16
#define BITS 16
#define HANDLES 256

typedef struct {
    short chCnt, gain, trigger, transMethod, autoRun, rmsFreq, rmsRate;
    int sampleRate;
    unsigned int targetCnt, received, totalRead;
    float extGain[CHANNELS];
    unsigned short doVal;
    int scanning;
    char format[256];
    FILE *log;
} Device;

static Device dev;
static char handles[HANDLES]; /* 'c' for a command client, 'd' for a data client */
static int nextHandle = 1;

static void powerOn(void)
{
    int ch;
    if (dev.log) fclose(dev.log);
    memset(&dev, 0, sizeof dev);
    dev.chCnt = 1;
    dev.sampleRate = 1000;
    dev.targetCnt = 10;
    for (ch = 0; ch < CHANNELS; ch++) dev.extGain[ch] = 1.0f;
    strcpy(dev.format, "ET7H16.bin");
}

__attribute__((constructor)) static void boot(void) { powerOn(); }

static int add(const char *ip, int port, char kind)
{
    if (!ip || !*ip || port <= 0 || nextHandle >= HANDLES) return -1;
    handles[nextHandle] = kind;
    return nextHandle++;
}

static int remove_(int h, char kind)
{
    if (h <= 0 || h >= HANDLES || handles[h] != kind) return 0;
    handles[h] = 0;
    return 1;
}

static int cmd(int h) { return h > 0 && h < HANDLES && handles[h] == 'c'; }
static int data(int h) { return h > 0 && h < HANDLES && handles[h] == 'd'; }

/* The input voltage of channel ch times its external gain. */
static float ai(int ch)
{
    const char *s = getenv("ET7H16_AI");
    int i;
    for (i = 0; s && i < ch; i++) { s = strchr(s, ','); if (s) s++; }
    return (s ? strtof(s, NULL) : 0) * dev.extGain[ch];
}

int AddCmdClient(const char *ip, int port) { return add(ip, port, 'c'); }
int AddDataClient(const char *ip, int port) { return add(ip, port, 'd'); }
int RemoveCmdClient(int h) { return remove_(h, 'c'); }
int RemoveDataClient(int h) { return remove_(h, 'd'); }

int SetScanParam(int h, short chCnt, short gain, short trigger, int sampleRate,
                 unsigned int targetCnt, short transMethod, short autoRun)
{
    if (!cmd(h) || chCnt < 1 || chCnt > CHANNELS) return 0;
    dev.chCnt = chCnt; dev.gain = gain; dev.trigger = trigger; dev.sampleRate = sampleRate;
    dev.targetCnt = targetCnt; dev.transMethod = transMethod; dev.autoRun = autoRun;
    return 1;
}

int GetScanParam(int h, short *chCnt, short *gain, short *trigger, int *sampleRate,
                 unsigned int *targetCnt, short *transMethod, short *autoRun)
{
    if (!cmd(h)) return 0;
    *chCnt = dev.chCnt; *gain = dev.gain; *trigger = dev.trigger; *sampleRate = dev.sampleRate;
    *targetCnt = dev.targetCnt; *transMethod = dev.transMethod; *autoRun = dev.autoRun;
    return 1;
}

int SetRMSParam(int h, short freq, short rate)
{
    if (!cmd(h)) return 0;
    dev.rmsFreq = freq; dev.rmsRate = rate;
    return 1;
}

int GetRMSParam(int h, short *freq, short *rate)
{
    if (!cmd(h)) return 0;
    *freq = dev.rmsFreq; *rate = dev.rmsRate;
    return 1;
}

int SetExtDevGain(int h, short ch, float gain)
{
    if (!cmd(h) || ch < 0 || ch >= CHANNELS) return 0;
    dev.extGain[ch] = gain;
    return 1;
}

int GetExtDevGain(int h, short ch, float *gain)
{
    if (!cmd(h) || ch < 0 || ch >= CHANNELS) return 0;
    *gain = dev.extGain[ch];
    return 1;
}

/* The device's calibration data. */
int ReadGainOffset(int h, int ch, unsigned short *gain, short *offset)
{
    if (!cmd(h) || ch < 0 || ch >= CHANNELS) return 0;
    *gain = 32768; *offset = 0;
    return 1;
}

int ReadAI(int h, float *values)
{
    int ch;
    if (!cmd(h)) return 0;
    for (ch = 0; ch < dev.chCnt; ch++) values[ch] = ai(ch);
    return 1;
}

int WriteDO(int h, unsigned short val)
{
    if (!cmd(h)) return 0;
    dev.doVal = val;
    return 1;
}

int WriteDOBit(int h, int index, int val)
{
    if (!cmd(h) || index < 0 || index >= BITS) return 0;
    if (val) dev.doVal |= 1u << index; else dev.doVal &= ~(1u << index);
    return 1;
}

int ReadDIO(int h, unsigned short *diVal, unsigned short *doVal, unsigned char *diBits, unsigned char *doBits)
{
    const char *di = getenv("ET7H16_DI");
    int i;
    if (!cmd(h)) return 0;
    *diVal = di ? (unsigned short)strtoul(di, NULL, 0) : 0;
    *doVal = dev.doVal;
    for (i = 0; i < BITS; i++) { diBits[i] = (*diVal >> i) & 1; doBits[i] = (*doVal >> i) & 1; }
    return 1;
}

int StartMagicScan(int h) { if (!cmd(h)) return 0; dev.scanning = 1; return 1; }
int StopMagicScan(int h) { if (!cmd(h)) return 0; dev.scanning = 0; return 1; }

/* Moves one block of targetCnt scans over every scanned channel. */
int TransmitData(int h)
{
    unsigned int n = dev.targetCnt * dev.chCnt;
    if (!cmd(h) || !dev.scanning) return 0;
    dev.received += n; dev.totalRead += n;
    return 1;
}

short GetTCPReceivedCnt(int h, unsigned int *total)
{
    if (!data(h)) return 0;
    *total = dev.received;
    return 1;
}

void ClearCnt(int h) { if (data(h)) dev.received = 0; }

int GetTotalReadCnt(int h, unsigned int *total)
{
    if (!cmd(h)) return 0;
    *total = dev.totalRead;
    return 1;
}

int SetlogfolderConfig(int h, const char *format, int type)
{
    if (!cmd(h) || !format || !*format || strlen(format) >= sizeof dev.format) return 0;
    strcpy(dev.format, format);
    return 1;
}

static FILE *open_(const char *path, const char *name, const char *mode)
{
    char file[4096];
    snprintf(file, sizeof file, "%s/%s", path, name);
    return fopen(file, mode);
}

/* Logs targetCnt scans of the scanned channels, as 16-bit counts of a +/-10 V range, to the file
 * named by the log format under filePath. */
void StartLogger(int c, int d, const char *filePath, int interval)
{
    unsigned int i;
    if (!cmd(c) || !data(d) || dev.log || !(dev.log = open_(filePath, dev.format, "wb"))) return;
    for (i = 0; i < dev.targetCnt * dev.chCnt; i++) {
        float v = ai(i % dev.chCnt) / 10 * 32767;
        short raw = v > 32767 ? 32767 : v < -32767 ? -32767 : (short)v;
        fwrite(&raw, sizeof raw, 1, dev.log);
    }
}

void StopLogger(int c, int d)
{
    if (!cmd(c) || !data(d) || !dev.log) return;
    fclose(dev.log);
    dev.log = NULL;
}

unsigned int DumpBinary(const char *filePath, const char *name, unsigned int startIndex,
                        unsigned int dataCnt, short *dataArray)
{
    FILE *f = open_(filePath, name, "rb");
    unsigned int n = 0;
    if (!f) return 0;
    if (fseek(f, (long)startIndex * sizeof(short), SEEK_SET) == 0)
        n = fread(dataArray, sizeof(short), dataCnt, f);
    fclose(f);
    return n;
}

int ResetET7H16(int h) { if (!cmd(h)) return 0; powerOn(); return 1; }
void Reboot(int h) { if (cmd(h)) powerOn(); }
