/*
 * Checks that RandomStream hands out each value in its range exactly once, in any order, then
 * throws on the next draw.
 */
using System;
using System.Linq;
using SudokuBackEnd;
using Xunit;

namespace SudokuBackEnd.Tests
{
    public class RandomStreamTests
    {
        [Fact]
        public void NextGivesEachValueOnceThenThrows()
        {
            // Both bounds are inclusive, so 3 to 12 gives ten values.
            RandomStream stream = new RandomStream(3, 12);

            int[] drawn = Enumerable.Range(0, 10).Select(i => stream.Next()).ToArray();

            Assert.Equal(Enumerable.Range(3, 10), drawn.OrderBy(v => v));
            Assert.Throws<ArgumentOutOfRangeException>(() => stream.Next());
        }
    }
}
