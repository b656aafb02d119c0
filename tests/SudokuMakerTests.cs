/*
 * Checks SudokuMaker from outside: Generate must give a full board whose text matches its cells,
 * the constructor must hide exactly the asked number of cells and reject out-of-range arguments,
 * and a Serialize string fed back to the string constructor must rebuild the same numbers and
 * visibility.
 */
using System;
using System.Linq;
using SudokuBackEnd;
using Xunit;

namespace SudokuBackEnd.Tests
{
    public class SudokuMakerTests
    {
        /// <summary>
        /// Every row, column and block of a generated board holds 1..Size once, and ToString lays
        /// out the same numbers row by row.
        /// </summary>
        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        public void GenerateGivesAValidBoard(int groups)
        {
            SudokuMaker maker = new SudokuMaker(groups, 0);
            maker.Generate();
            int size = maker.Size;
            int[] expected = Enumerable.Range(1, size).ToArray();
            // RemoveEmptyEntries drops any empty line, such as one after a trailing newline, so
            // the count check compares real rows only.
            string[] lines = maker.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(size, lines.Length);
            for (int i = 0; i < size; ++i)
            {
                int[] row = Enumerable.Range(0, size).Select(c => maker[i, c]).ToArray();
                // The loop index i also names block i: with groups 3, i = 5 gives top 3 and left
                // 6, the middle-right block.
                int top = (i / groups) * groups;
                int left = (i % groups) * groups;
                Assert.Equal(row, lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
                Assert.Equal(expected, row.OrderBy(v => v));
                Assert.Equal(expected, Enumerable.Range(0, size).Select(r => maker[r, i]).OrderBy(v => v));
                // k walks the block row by row: with groups 3, k = 4 lands on offset (1, 1) from
                // the block's corner.
                Assert.Equal(expected, Enumerable.Range(0, size).Select(k => maker[top + k / groups, left + k % groups]).OrderBy(v => v));
            }
        }

        /// <summary>
        /// 32 of 81 hides cells one by one; 60 starts all hidden and reveals 21; 81 is the most
        /// the constructor takes.
        /// </summary>
        [Theory]
        [InlineData(32)]
        [InlineData(60)]
        [InlineData(81)]
        public void ConstructorHidesExactlyTheAskedCount(int emptySpaces)
        {
            SudokuMaker maker = new SudokuMaker(3, emptySpaces);

            Assert.Equal(81, maker.Tiles);
            // Each cell of Visible is read as a bool, and each false entry counts as a hidden
            // cell.
            Assert.Equal(emptySpaces, maker.Visible.Cast<bool>().Count(visible => !visible));
        }

        [Theory]
        [InlineData(1, 0)]
        [InlineData(3, -1)]
        [InlineData(3, 82)]
        public void ConstructorRefusesOutOfRangeValues(int groups, int emptySpaces)
        {
            Assert.Throws<ArgumentException>(() => new SudokuMaker(groups, emptySpaces));
        }

        [Fact]
        public void SerializeReadsBackAsTheSamePuzzle()
        {
            SudokuMaker maker = new SudokuMaker(3, 40);
            maker.Generate();

            // The copy is rebuilt from the string alone, so matching text and Visible shows that
            // nothing was lost.
            SudokuMaker copy = new SudokuMaker(maker.Serialize());

            Assert.Equal(maker.ToString(), copy.ToString());
            Assert.Equal(maker.Visible, copy.Visible);
        }
    }
}
