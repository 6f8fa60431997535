/* Stand-in for PC_PlatFormBase.dll: a high-speed counter on the monotonic clock, and the CPU
 * module's slots, whose count comes from PC_PLATFORM_SLOTS (0 where absent: a PC has none). */
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

static unsigned char currentSlot;

int QueryCounter(int64_t *count)
{
    struct timespec t;
    if (clock_gettime(CLOCK_MONOTONIC, &t) != 0) return 0;
    *count = (int64_t)t.tv_sec * 1000000000 + t.tv_nsec;
    return 1;
}

/* The counter counts nanoseconds. */
int QueryFrequency(int64_t *frequency) { *frequency = 1000000000; return 1; }

void ChangeSlot(unsigned char slot) { currentSlot = slot; }

int GetMCUSlotCount(void)
{
    const char *slots = getenv("PC_PLATFORM_SLOTS");
    return slots ? atoi(slots) : 0;
}
