using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SudokuBackEnd
{
    public static class Common
    {

        /// <summary>
        /// Initial cell size in pixels
        /// </summary>
        public const int CellSize = 35;

        public static Dictionary<int, TextBlock> TextblockDictionary { get; set; }
        /// <summary>
        /// Shows the sudoku
        /// </summary>
        /// <param name="sudokuGrid">Name of the WPF element which carries sudoku</param>
        /// <param name="cellSize">actual size pixels of cell</param>
        /// <param name="maker">Sudoku</param>
        public static void ShowSudokuGrid(Grid sudokuGrid, int cellSize, SudokuMaker maker)
        {
            // A redraw starts from an empty grid, with no rows or columns, and a fresh lookup.
            // Otherwise the last board's definitions would stay beside the new ones, and
            // TextblockDictionary.Add would throw on the keys left from the last board.
            sudokuGrid.Children.Clear();
            sudokuGrid.RowDefinitions.Clear();
            sudokuGrid.ColumnDefinitions.Clear();
            TextblockDictionary = new Dictionary<int, TextBlock>();
            // create dimensions
            SetGridSize(sudokuGrid, cellSize, maker);
            // add row definitions
            CreateRowDefinitions(sudokuGrid, cellSize, maker);
            // add column definitions
            CreateColumnDefinitions(sudokuGrid, cellSize, maker);
            // create the outer border
            CreateOuterBorder(sudokuGrid, maker);
            // create the border around groups
            CreateGroupBorders(sudokuGrid, maker);
            // create border around each cell
            CreateCellBorders(sudokuGrid, maker);
            // create the texts in the cells
            CreateCellText(sudokuGrid, maker, cellSize);
        }

        /// <summary>
        /// Sets Size of the WPF grid
        /// </summary>
        /// <param name="sudokuGrid"></param>
        /// <param name="cellSize"></param>
        /// <param name="sm">Sudoku</param>
        private static void SetGridSize(Grid sudokuGrid, int cellSize, SudokuMaker sm)
        {
            sudokuGrid.Height = sm.Size * cellSize;
            sudokuGrid.Width = sm.Size * cellSize;
        }
        /// <summary>
        /// Creates Row definitions to the WPF grid
        /// </summary>
        /// <param name="sudokuGrid"></param>
        /// <param name="cellSize"></param>
        /// <param name="sm">Sudoku</param>
        private static void CreateRowDefinitions(Grid sudokuGrid, int cellSize, SudokuMaker sm)
        {
            for (int i = 0; i < sm.Size; ++i)
            {
                RowDefinition row = new RowDefinition();
                row.Height = new GridLength(cellSize);
                sudokuGrid.RowDefinitions.Add(row);
            }
        }
        /// <summary>
        /// Creates Column definitions to the WPF grid
        /// </summary>
        /// <param name="sudokuGrid"></param>
        /// <param name="cellSize"></param>
        /// <param name="sm">Sudoku</param>
        private static void CreateColumnDefinitions(Grid sudokuGrid, int cellSize, SudokuMaker sm)
        {
            for (int i = 0; i < sm.Size; ++i)
            {
                ColumnDefinition column = new ColumnDefinition();
                column.Width = new GridLength(cellSize);
                sudokuGrid.ColumnDefinitions.Add(column);
            }
        }
        /// <summary>
        /// Creates the WPF grids outer border
        /// </summary>
        /// <param name="sudokuGrid"></param>
        /// <param name="sm">Sudoku</param>
        private static void CreateOuterBorder(Grid sudokuGrid, SudokuMaker sm)
        {
            Border boundary = new Border();
            boundary.BorderThickness = new Thickness(4);
            boundary.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            // The outer border spans the whole grid and draws 4 px over the 2 px group borders and
            // 1 px cell borders.
            Grid.SetRow(boundary, 0);
            Grid.SetColumn(boundary, 0);
            Grid.SetColumnSpan(boundary, sm.Size);
            Grid.SetRowSpan(boundary, sm.Size);
            sudokuGrid.Children.Add(boundary);
        }
        /// <summary>
        /// Creates bordes to each group of the WPF grid
        /// </summary>
        /// <param name="sudokuGrid"></param>
        /// <param name="sm">Sudoku</param>
        private static void CreateGroupBorders(Grid sudokuGrid, SudokuMaker sm)
        {
            // for each group make boundaries around the group
            for (int rowIndex = 0; rowIndex < sm.Size; rowIndex += sm.NumberOfGroups)
            {
                for (int colIndex = 0; colIndex < sm.Size; colIndex += sm.NumberOfGroups)
                {
                    Border boundary = new Border();
                    boundary.BorderThickness = new Thickness(2);
                    boundary.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                    // Each block border starts at a multiple of NumberOfGroups and covers
                    // NumberOfGroups by NumberOfGroups cells.
                    Grid.SetRow(boundary, rowIndex);
                    Grid.SetColumn(boundary, colIndex);
                    Grid.SetColumnSpan(boundary, sm.NumberOfGroups);
                    Grid.SetRowSpan(boundary, sm.NumberOfGroups);
                    sudokuGrid.Children.Add(boundary);
                }
            }
        }

        /// <summary>
        /// Create number representation to the tiles of the WPF grid
        /// </summary>
        /// <param name="sudokuGrid">Sudoku WPF element</param>
        /// <param name="sm">Sudoku</param>
        /// <param name="actualCellSize">Actual size of a cell in pixels</param>
        private static void CreateCellText(Grid sudokuGrid, SudokuMaker sm, int actualCellSize)
        {
            for (int rowIndex = 0; rowIndex < sm.Size; ++rowIndex)
            {
                for (int colIndex = 0; colIndex < sm.Size; ++colIndex)
                {
                    // The cell borders are added before this text, so each TextBlock sits above
                    // its cell border.
                    CreateCellTextAtPosition(sudokuGrid, sm, rowIndex, colIndex, actualCellSize);
                }
            }
        }

        public static void CreateCellTextAtPosition(Grid sudokuGrid, SudokuMaker sm, int row, int col, int actualCellSize)
        {
            // add text to visible cells
            if (sm.Visible[row, col])
            {
                TextBlock textBlock = new TextBlock();
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = sm[row, col].ToString();
                textBlock.FontSize = FontSize(actualCellSize);

                Grid.SetRow(textBlock, row);
                Grid.SetColumn(textBlock, col);
                // The key is the row-major cell index, and only visible cells get an entry, so a
                // hidden cell has no key in the lookup.
                TextblockDictionary.Add(UnifiedIndex(sm.Size, row, col), textBlock);
                sudokuGrid.Children.Add(textBlock);
            }
        }

        private static double FontSize(int actualCellSize)
        {
            // Font size scales with the cell size relative to CellSize, so 16 pt at 35 px, but it
            // is capped at 12. Example: a 20 px cell gives about 9.1.
            return Math.Min(12, (actualCellSize / (double)CellSize) * 16.0);
        }

        /// <summary>
        /// creates border to each cell in the WPF grid
        /// </summary>
        /// <param name="sudokuGrid"></param>
        /// <param name="sm">Sudoku</param>
        private static void CreateCellBorders(Grid sudokuGrid, SudokuMaker sm)
        {
            for (int rowIndex = 0; rowIndex < sm.Size; ++rowIndex)
            {
                for (int colIndex = 0; colIndex < sm.Size; ++colIndex)
                {
                    Border boundary = new Border();
                    boundary.BorderThickness = new Thickness(1);
                    boundary.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                    Grid.SetRow(boundary, rowIndex);
                    Grid.SetColumn(boundary, colIndex);
                    sudokuGrid.Children.Add(boundary);
                }
            }
        }
        /// <summary>
        /// Change indexing of a sudoku from row-wise and column-wise to list-wise
        /// </summary>
        /// <param name="size">Sudokus dimensions</param>
        /// <param name="row">Row of the 2-d indexing system</param>
        /// <param name="col">Column of the 2-d indexing system</param>
        /// <returns></returns>
        public static int UnifiedIndex(int size, int row, int col)
        {
            // Row-major index with range 0..size*size-1. Example with size 9: row 2, col 3 gives
            // 21.
            return row * size + col;
        }
    }
}
