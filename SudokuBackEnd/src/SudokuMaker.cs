using System;
using System.Linq;
using System.Text;

namespace SudokuBackEnd
{
    public class SudokuMaker
    {
        private int m_NumberOfGroups;
        private int[,] m_StartTemplate;
        //m_CifferTransform is an 1-D array of numbers 1,..., Size numbers in random order
        //e.g. m_CifferTransform = [4, 1, 3, 2] then the numbers are transformed (deterministically) in following way
        // 1 -> 4
        // 2 -> 1
        // 3 -> 3
        // 4 -> 2
        //Input 3 is transformed (up to the seed) in same way always
        private int[] m_CifferTransform;
        //Array of numbers of group permutations at columns
        private int[] m_ColumnTransform;
        //Array of numbers of group permutations at rows
        private int[] m_RowTransform;
        //matrix whose elements tells what are visible (elements true) and invisible (elements false) tiles on the game
        public bool[,] Visible { get; set; }


        public string Serialize()
        {

            StringBuilder sb = new StringBuilder();
            // The order of fields here is group count, symbol map, column map, row map, then
            // Visible row by row. Deserialize reads them back in exactly this order.
            sb.Append(m_NumberOfGroups);
            sb.Append(";");
            for(int i = 0; i < this.Size; ++i)
            {
                sb.Append(m_CifferTransform[i].ToString());
                sb.Append(";");
            }
            for (int i = 0; i < this.Size; ++i)
            {
                sb.Append(m_ColumnTransform[i].ToString());
                sb.Append(";");
            }
            for (int i = 0; i < this.Size; ++i)
            {
                sb.Append(m_RowTransform[i].ToString());
                sb.Append(";");
            }
            for (int c = 0; c < Size; ++c)
            {
                for (int i = 0; i < this.Size; ++i)
                {
                    // A visible cell writes "1" and a hidden one writes an empty field. Every cell
                    // still gets its ";" so the field positions stay fixed.
                    if (Visible[c, i])
                    {
                        sb.Append("1");
                    }                    
                    sb.Append(";");
                }
            }
            return sb.ToString();
        }


        private void Deserialize(string serialized)
        {
            int pos = 0; // position of the next number in serialized
            string[] numbers = serialized.Split(';');
            // read the numbers of groups
            m_NumberOfGroups = Convert.ToInt32(numbers[pos++]);
            // initialize other members
            Initialize();

            // read the rows of m_CifferTransform
            m_CifferTransform = new int[this.Size];
            for (int i = 0; i < this.Size; ++i)
            {
                m_CifferTransform[i] = Convert.ToInt32(numbers[pos++]);
            }
            // read the rows of m_ColumnTransform
            m_ColumnTransform = new int[this.Size];
            for (int i = 0; i < this.Size; ++i)
            {
                m_ColumnTransform[i] = Convert.ToInt32(numbers[pos++]);
            }
            // read the rows of m_RowTransform
            m_RowTransform = new int[this.Size];
            for (int i = 0; i < this.Size; ++i)
            {
                m_RowTransform[i] = Convert.ToInt32(numbers[pos++]);
            }

            //read the elements of Visible
            Visible = new bool[this.Size, this.Size];
            for (int r = 0; r < Size; ++r)
            {
                for (int i = 0; i < this.Size; ++i)
                {
                    // Any field other than "1", including the empty one, reads as hidden.
                    if(numbers[pos] == "1")
                    {
                        Visible[r, i] = true;
                    }
                    else
                    {
                        Visible[r, i] = false;
                    }
                    pos++;
                }
            }
        }


        //number of groups in the board
        public int NumberOfGroups { get { return m_NumberOfGroups; } }
        //number of numbers in the board (== number of columsm)
        public int Size { get { return m_NumberOfGroups * m_NumberOfGroups; } }
        //number of tiles in the board
        public int Tiles { get { return Size * Size; } }
        //matrix that shaows how m_StartTemplate look without transformations
        public int[,] StartTemplate { get { return m_StartTemplate; } }

        /// <summary>
        /// Gives a number in certain tile. The number is result of m_StartTemplate and transformations result
        /// </summary>
        /// <param name="row">wanted row</param>
        /// <param name="col">wanted column</param>
        /// <returns></returns>
        public int this[int row, int col]
        {
            get
            {                
                // Each step undoes one shuffle: the row and column maps pick a template cell, and
                // the template value, which is 1..Size, is shifted to 0-based to index the symbol
                // map. Example with 2 groups: template value 3 reads m_CifferTransform[2].
                return m_CifferTransform[m_StartTemplate[m_RowTransform[row], m_ColumnTransform[col]] - 1];
            }
        }
        /// <summary>
        /// Gives the state of thr Sudoku with number representing one tile, total Size * Size tiles
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sbOut = new StringBuilder();


            for (int r = 0; r < Size; r++)//Loop rows
            {
                for (int c = 0; c < Size; c++)
                {
                    var elementStr = this[r, c].ToString();
                    // Each field is one character wider than the largest number, which leaves at
                    // least one space between entries.
                    int numOfSpaces = (Size.ToString().Length + 1);
                    var paddedStr = elementStr.PadLeft(numOfSpaces, ' ');
                    //Add Element to line buffer with padded ' '
                    sbOut.Append(paddedStr);
                }
                sbOut.AppendLine();
            }

            return sbOut.ToString();
        }
        
        public SudokuMaker(int numberOfGroups, int emptySpaces)
        {            
            if (numberOfGroups < 2)
            {
                throw new System.ArgumentException("Number of groups must be at least 2", "numberOfGroups");
            }

            m_NumberOfGroups = numberOfGroups;
            // Size and Tiles depend on the template dimensions, so this must run before the
            // emptySpaces range checks.
            Initialize(); //For getting dimensions..

            if (emptySpaces < 0)
            {
                throw new System.ArgumentException("Empty spaces must be at least 0", "emptySpaces");
            }
            if(emptySpaces > Tiles)
            {
                throw new System.ArgumentException(string.Format("Empty spaces must be less than {0}", (Tiles + 1).ToString()), "emptySpaces");
            }
            InitializeEmptySpaces(emptySpaces);
        }

        public SudokuMaker(string serialized)
        {
            this.Deserialize(serialized);
        }


        private void InitializeEmptySpaces(int emptySpaces)
        {
            Visible = new bool[Size, Size];
            // choose randomly some tiles so that the chosen number of tiles are not visible in the beginning
            bool init = true;
            int cellsToToggle = emptySpaces;
            // When more than half the cells are hidden, it starts with all hidden and reveals the
            // rest instead, so it never draws more than Tiles / 2 indices. Example: 81 tiles and
            // 60 hidden means 21 reveals.
            if(emptySpaces > Tiles / 2)
            {
                init = false;
                cellsToToggle = Tiles - emptySpaces;
            }
            for (int a = 0; a < Size; ++a)
            {
                for(int b = 0; b < Size; ++b)
                {
                    Visible[a, b] = init;
                }
            }
            // The stream returns each index at most once, so every toggle hits a different cell
            // and exactly cellsToToggle cells flip.
            RandomStream rs = new RandomStream(0, Tiles - 1); // numbers 0,...,Size*Size - 1 are indices os tiles
            for (int c = 1; c <= cellsToToggle; ++c)
            {
                int unifiedIndex = rs.Next();
                // Splits a row-major index. Example with Size 9: index 40 is row 4, col 4.
                int row = unifiedIndex / Size;
                int col = unifiedIndex - row * Size;
                Visible[row, col] = !Visible[row, col];
            }
        }

        public void Initialize()
        {
            this.m_StartTemplate = new int[this.Size, this.Size];
            int colIndex = 0;
            int rowIndex = 0;
            int shift = 0;
            // Row rowIndex gets the base pattern rotated right by shift. rowIndex advances by
            // NumberOfGroups and wraps by Size - 1, so with 2 groups the rows filled are 0, 2, 1,
            // 3 with shifts 0, 1, 2, 3.
            for (int shiftCount = 0; shiftCount < this.Size; ++shiftCount) // shiftCount is needed since all rows are shifted right
            {
                for (int vLoop = 0; vLoop < this.Size; ++vLoop) // loop cols
                {
                    colIndex = this.AddColIndex(vLoop, shift);
                    this.m_StartTemplate[rowIndex, colIndex] = vLoop + 1;
                }
                shift = AddColIndex(shift, 1);
                // The wrap subtracts Size - 1, not Size, so the rows step down into the next row
                // of every band. With Size 9 the order is 0, 3, 6, 1, 4, 7, 2, 5, 8.
                rowIndex = this.AddRowIndex(rowIndex, this.NumberOfGroups);
            }
        }

        public void Generate()
        {
            GenerateCifferTransform();
            GenerateRowTransform();
            GenerateColTransform();
        }

        private void GenerateColTransform()
        {
            this.m_ColumnTransform = new int[this.Size];
            for (int groupNbr = 0; groupNbr < NumberOfGroups; ++groupNbr)
            {
                // Indices are drawn only from the group's own range, so columns move only within
                // their band and the block structure is kept.
                RandomStream rsCol = new RandomStream(groupNbr * NumberOfGroups, groupNbr * NumberOfGroups + NumberOfGroups - 1);
                for (int vLoop = 0; vLoop < NumberOfGroups; ++vLoop)
                {
                    int colIndex = groupNbr * NumberOfGroups + vLoop;
                    this.m_ColumnTransform[colIndex] = rsCol.Next();
                }
            }
        }

        private void GenerateRowTransform()
        {
            this.m_RowTransform = new int[this.Size];

            for (int groupNbr = 0; groupNbr < this.NumberOfGroups; ++groupNbr)
            {
                // The same band-local shuffle as for columns, applied to rows.
                RandomStream rsRow = new RandomStream(groupNbr * this.NumberOfGroups, groupNbr * this.NumberOfGroups + this.NumberOfGroups - 1);
                for (int vLoop = 0; vLoop < this.NumberOfGroups; ++vLoop)
                {
                    int rowIndex = groupNbr * this.NumberOfGroups + vLoop;
                    this.m_RowTransform[rowIndex] = rsRow.Next();
                }
            }
        }

        private void GenerateCifferTransform()
        {
            RandomStream rsCiffers = new RandomStream(1, this.Size);
            this.m_CifferTransform = new int[this.Size];
            for (int vLoop = 1; vLoop <= this.Size; vLoop++)
            {
                m_CifferTransform[vLoop - 1] = rsCiffers.Next();
            }
        }

        /// <summary>
        /// Adds x and y. If the result is more than the maximum of rows, wraps around by subtracting Size - 1. 
        /// </summary>
        /// <param name="x">Value which row needs to be shifted</param>
        /// <param name="y">Value for adjust the row</param>
        /// <returns></returns> 
        private int AddRowIndex(int x, int y)
        {
            int rowIndex = x + y;
            if (rowIndex > Size - 1)
            {
                // Only correct while x + y stays below 2 * Size - 1, which holds here because y is
                // NumberOfGroups.
                rowIndex -= (Size - 1);
            }
            return rowIndex;
        }

        private int AddColIndex(int x, int y)
        {
            int colIndex = x + y;
            if (colIndex > Size - 1)
            {
                // A single subtraction is enough because x and y are both below Size here.
                colIndex -= Size;
            }
            return colIndex;
        }
    }
}
