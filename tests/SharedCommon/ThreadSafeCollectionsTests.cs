/*
 * Tests the thread-safe collections. It checks that ThreadSafeHashSet holds one item per key when
 * written from many threads and how it handles an equal item on add. It also checks that
 * ThreadSafeQueue can refuse repeats and hands out batches in FIFO order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Common.ThreadSafe;
using Xunit;

namespace Tests.SharedCommon
{
    /// <summary>
    /// The locators and the task managers keep their items in these collections from many threads.
    /// </summary>
    public class ThreadSafeCollectionsTests
    {
        /// <summary>
        /// Items are equal by Key alone, so Version shows which of two equal items the set holds.
        /// </summary>
        private class Item
        {
            public Item(string key, int version) { Key = key; Version = version; }
            public string Key { get; }
            public int Version { get; }
            public override bool Equals(object obj) => obj is Item other && other.Key == Key;
            public override int GetHashCode() => Key.GetHashCode();
        }

        [Fact]
        public void HashSetKeepsEveryItemAddedFromManyThreadsOnce()
        {
            var set = new ThreadSafeHashSet<Item>();

            // 2000 adds over 500 keys run on parallel threads while other calls count and
            // enumerate the set; these must not throw, and one item per key must remain.
            Parallel.For(0, 2000, i =>
            {
                set.SafeAddOrUpdate(new Item((i % 500).ToString(), i));
                set.SafeCount(item => item.Version >= 0);
                foreach (var item in set) { }
            });

            Assert.Equal(500, set.Count);
            Assert.Equal(500, set.SafeToList().Select(i => i.Key).Distinct().Count());
        }

        [Fact]
        public void HashSetAddIgnoresOrReplacesAnEqualItemAsAsked()
        {
            var set = new ThreadSafeHashSet<Item>();
            set.SafeAddOrUpdate(new Item("a", 1), out bool added);
            Assert.True(added);

            // With true, an equal item already held is kept and the add returns false, so version
            // 1 stays; with false, the add is accepted.
            Assert.False(set.SafeAdd(new Item("a", 2), true));
            Assert.True(set.SafeTryGetValue(new Item("a", 0), out var held));
            Assert.Equal(1, held.Version);

            Assert.True(set.SafeAdd(new Item("a", 3), false));
            // Adding an equal item through SafeAddOrUpdate reports added as false and replaces the
            // held item, so version 4 is held and the count stays 1.
            set.SafeAddOrUpdate(new Item("a", 4), out added);
            Assert.False(added);
            Assert.Equal(4, set.SafeSingleOrDefault(i => i.Key == "a").Version);
            Assert.Equal(1, set.Count);

            set.SafeAdd(new Item("b", 4));
            // Two items now have version 4, so SafeSingleOrDefault throws, as SingleOrDefault
            // does.
            Assert.Throws<InvalidOperationException>(() => set.SafeSingleOrDefault(i => i.Version == 4));
            // SafeRemoveWhere returns how many items it removed.
            Assert.Equal(1, set.SafeRemoveWhere(i => i.Key == "b"));
        }

        [Fact]
        public void QueueHandsOutBatchesInOrderAndMayRefuseRepeats()
        {
            var queue = new ThreadSafeQueue<string>();
            // With false, repeats are allowed, so "a" is queued twice.
            foreach (var s in new[] { "a", "b", "c", "a" })
                queue.SafeEnqueue(s, false);
            // With true, "b" is refused because it is already queued, while the new "d" is
            // accepted.
            Assert.False(queue.SafeEnqueue("b", true));
            Assert.True(queue.SafeEnqueue("d", true));

            Assert.Equal(new[] { "a", "b" }, queue.SafeDequeue(2));
            Assert.True(queue.SafeTryPeek(out var head));
            Assert.Equal("c", head);
            // Asking for 10 when 3 remain returns the 3 in order, and an empty queue gives an
            // empty batch.
            Assert.Equal(new[] { "c", "a", "d" }, queue.SafeDequeue(10));
            Assert.Empty(queue.SafeDequeue(1));
        }
    }
}
