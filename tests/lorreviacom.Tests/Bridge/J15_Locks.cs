/*
 * Tests the named WaitMutex and WaitSemaphore wrappers between threads of one process. A second
 * owner blocks until the first releases, an abandoned mutex can still be taken, and a semaphore
 * grants only as many holders as its count. Each test builds its name from a fresh GUID so that
 * runs do not share a lock.
 */
using System;
using System.Threading;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J15: named locks WaitMutex / WaitSemaphore (between threads; Mono does not lock named objects across processes).</summary>
    public class J15_Locks
    {
        [Fact]
        public void J15_WaitMutex_WaitsForHolder()
        {
            string name = "J15.Mutex." + Guid.NewGuid().ToString("N");
            int entered = 0;
            bool probeOwned = true;
            ManualResetEvent probed = new ManualResetEvent(false);
            // The other thread first probes with the Machine range and false, which must come back
            // without ownership while the holder has it. It then signals and blocks on a normal
            // WaitMutex until the holder's using block ends.
            Thread other = new Thread(() =>
            {
                using (WaitMutex probe = new WaitMutex(name, WaitMutex.MutexRangeCode.Machine, false))
                {
                    probeOwned = probe.HasOwnership;
                }
                probed.Set();
                using (new WaitMutex(name))
                {
                    Interlocked.Increment(ref entered);
                }
            });
            using (WaitMutex holder = new WaitMutex(name))
            {
                Assert.True(holder.HasOwnership);
                other.Start();
                Assert.True(probed.WaitOne(10000));
                Assert.False(probeOwned);
                // The 200 ms pause gives the other thread time to enter if the lock let it in, so
                // entered still being 0 shows that it is waiting.
                Thread.Sleep(200);
                Assert.Equal(0, entered);
            }
            Assert.True(other.Join(10000));
            Assert.Equal(1, entered);
        }

        [Fact]
        public void J15_WaitMutex_TakesAbandonedMutex()
        {
            string name = "J15.Abandoned." + Guid.NewGuid().ToString("N");
            WaitMutex left = null;
            // The owner thread ends without disposing its WaitMutex, which leaves the mutex
            // abandoned. The next WaitMutex on the same name must still gain ownership.
            Thread owner = new Thread(() => { left = new WaitMutex(name); });
            owner.Start();
            Assert.True(owner.Join(10000));
            Assert.True(left.HasOwnership);
            using (WaitMutex next = new WaitMutex(name))
            {
                Assert.True(next.HasOwnership);
            }
        }

        [Fact]
        public void J15_WaitSemaphore_Slots()
        {
            string name = "J15.Semaphore." + Guid.NewGuid().ToString("N");
            using (WaitSemaphore first = new WaitSemaphore(name, 2))
            {
                // Count 2 with a 200 ms timeout: first and second fill both slots and the third
                // times out without ownership. Once second is disposed, a new one gets the freed
                // slot.
                using (WaitSemaphore second = new WaitSemaphore(name, 2, 200))
                {
                    Assert.True(first.Ownership && second.Ownership);
                    using (WaitSemaphore third = new WaitSemaphore(name, 2, 200))
                    {
                        Assert.False(third.Ownership);
                    }
                }
                using (WaitSemaphore again = new WaitSemaphore(name, 2, 200))
                {
                    Assert.True(again.Ownership);
                }
            }
            // With count 0 there is no slot at all, so no ownership is granted.
            Assert.False(new WaitSemaphore(name, 0).Ownership);
        }
    }
}
