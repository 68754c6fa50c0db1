/*
 * Tests ThreadSafeDictionary, whose keys are computed from the values, and the Sort extension on
 * IList, which orders items in place by a comparison and must keep tied items in their original
 * order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Xunit;

namespace Tests.SharedCommon
{
    /// <summary>
    /// The dictionary the company loader keeps its databases in, and the punch lists sorted in place.
    /// </summary>
    public class CollectionTests
    {
        [Fact]
        public void ADictionaryWalkedValueByValueMayChangeMeanwhile()
        {
            // The key selector upper-cases each value, so "north" and "NORTH" share a key;
            // SafeAddOrIgnore keeps the first, which leaves two entries.
            var companies = new ThreadSafeDictionary<string, string>(name => name.ToUpperInvariant());
            companies.SafeAddOrIgnore("north");
            companies.SafeAddOrIgnore("NORTH");
            companies.SafeAddOrIgnore("south");

            var visited = 0;
            // The callback removes the value it is visiting, and the walk must still visit both
            // entries without failing.
            companies.SafeForEach(name => { visited++; companies.SafeRemoveValue(name); });

            Assert.Equal(2, visited);
            Assert.False(companies.SafeAny());
            companies.SafeAddOrIgnore("east");
            Assert.True(companies.SafeContains("east"));
            // "EAST" would map to the same key, yet SafeContains is false, so it matches the
            // stored value and not the key.
            Assert.False(companies.SafeContains("EAST"));
            Assert.Equal("east", companies.SafeElementAt(0));
            Assert.Throws<ArgumentOutOfRangeException>(() => companies.SafeElementAt(1));
        }

        [Fact]
        public void AListSortedByAComparisonKeepsEqualItemsInOrder()
        {
            IList<string> punches = new Collection<string> { "0930b", "0800", "0930a", "0700" };

            // Only the first four characters are compared, so "0930b" and "0930a" tie and must
            // stay in the order they were given.
            punches.Sort((x, y) => string.CompareOrdinal(x.Substring(0, 4), y.Substring(0, 4)));

            Assert.Equal(new[] { "0700", "0800", "0930b", "0930a" }, punches);
        }
    }
}
