/*
 * Builds and shows a Sudoku puzzle from a box-size and an empty-cell count typed into text boxes,
 * then resizes the browser's plugin host to fit the drawn grid. The difficulty radio buttons fill
 * in the empty-cell count as a share of all tiles. Clicking a cell toggles whether its value
 * shows, redraws that cell's text and keeps the count in step. For printing, the page opens
 * Print.aspx in a new window. When the message "Ready for print" arrives on the "SudokuListner"
 * channel, the current puzzle is serialized and sent to "PrintListner".
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Input;
using System.Windows.Messaging;
using SudokuBackEnd;

namespace SudokuFrontEnd
{
    public partial class SudokuPage : Page
    {
        private LocalMessageReceiver m_Reciever;
        /// <summary>
        /// Set only by GenerateSudoku, which first runs when the grid loads; the message and click
        /// handlers read it.
        /// </summary>
        private SudokuMaker m_SudokuMaker;

        public SudokuPage()
        {
            InitializeComponent();
            // The receiver name is the one a sender must use to reach this page.
            m_Reciever = new LocalMessageReceiver("SudokuListner");
            m_Reciever.MessageReceived += new EventHandler<MessageReceivedEventArgs>(reciever_MessageReceived);
            // The handler is attached before Listen, so the first message that arrives is already
            // handled.
            m_Reciever.Listen();
        }

        void reciever_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            // Other messages are ignored; each request creates a new sender and does not wait for
            // the send to finish.
            if (e.Message == "Ready for print")
            {
                LocalMessageSender sender2 = new LocalMessageSender("PrintListner");
                sender2.SendAsync(m_SudokuMaker.Serialize());
            }
        }

        #region Sudoku Grid GUI

        private void SudokuGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GenerateSudoku();
        }

        private void GenerateSudoku()
        {
            // Both values are read from the text boxes; text that does not parse counts as 0.
            m_SudokuMaker = new SudokuMaker(BigSquares, EmptySpaces);
            m_SudokuMaker.Generate();
            // The cell size must match the one in SudokuRectangle_MouseLeftButtonDown, which
            // turns a click position back into a row and column.
            Common.ShowSudokuGrid(SudokuGrid, Common.CellSize, m_SudokuMaker);
            ResizePlugin2();
        }

        private int BigSquares
        {
            get
            {
                int value = 0;
                // Text that does not parse gives 0, which makes Size and Tiles 0; for example "3"
                // gives Size 9 and Tiles 81.
                int.TryParse(BigSquaresTextBox.Text, out value);
                return value;
            }
        }

        private int Size { get { return BigSquares * BigSquares; } }
        private int Tiles { get { return Size * Size; } }
        private int EmptySpaces
        {
            get
            {
                int value = 0;
                int.TryParse(EmptySpacesTextBox.Text, out value);
                // Only the upper bound is clamped: with BigSquares 3, a typed "100" becomes 81.
                if (value > Tiles)
                {
                    value = Tiles;
                }
                return value;
            }
            set { EmptySpacesTextBox.Text = value.ToString(); }
        }

        private void GenerateClick(object sender, RoutedEventArgs e)
        {
            GenerateSudoku();
        }

        private void BigSquaresTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // With BigSquares 3 the labels read "9x9" and "81", and the empty-cell count is
            // recomputed for the new tile count.
            SizeContentLabel.Content = Size.ToString() + "x" + Size.ToString();
            TilesContentLabel.Content = Tiles.ToString();
            CalculateEmptySpaces();
        }

        #endregion Sudoku Grid GUI

        #region Difficulty Settings

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            CalculateEmptySpaces();
        }

        private void CalculateEmptySpaces()
        {
            // Guards calls that arrive while the radio buttons are still null, such as change
            // events raised during InitializeComponent.
            if (RadioVeryEasy == null) return;

            // If no button is checked, percent stays 0 and the count becomes 0.
            double percent = 0;
            if (IsChecked(RadioVeryEasy.IsChecked))
            {
                percent = 0.15;
            }
            else if (IsChecked(RadioEasy.IsChecked))
            {
                percent = 0.25;
            }
            else if (IsChecked(RadioMedium.IsChecked))
            {
                percent = 0.40;
            }
            else if (IsChecked(RadioHard.IsChecked))
            {
                percent = 0.65;
            }
            else if (IsChecked(RadioVeryHard.IsChecked))
            {
                percent = 0.85;
            }

            // The product is truncated: Medium on 81 tiles gives 0.40 × 81 = 32.4, so 32.
            EmptySpacesTextBox.Text = ((int)(percent * (Tiles))).ToString(); 
        }

        private bool IsChecked(bool? isChecked)
        {
            // A null (indeterminate) state counts as unchecked.
            if (!isChecked.HasValue) 
            {
                return false;
            }
            return isChecked.Value;
        }

        #endregion Difficulty Settings

        #region Resize Plugin

        /// <summary>
        /// Sizes only the plugin element; GenerateSudoku calls ResizePlugin2, which also sizes the
        /// host container.
        /// </summary>
        private void ResizePlugin()
        {
            HtmlElement pluginElement = HtmlPage.Plugin;
            pluginElement.SetStyleAttribute("width", PluginWidth.ToString());
            pluginElement.SetStyleAttribute("height", PluginHeight.ToString());
        }

        private void ResizePlugin2()
        {
            // The host page must contain an element with the id "silverlightControlHost".
            HtmlElement container = HtmlPage.Document.GetElementById("silverlightControlHost");
            HtmlElement pluginElement = HtmlPage.Document.GetElementById(HtmlPage.Plugin.Id);

            // Sizes are written as bare numbers with no "px" unit.
            container.SetStyleAttribute("width", PluginWidth.ToString());
            container.SetStyleAttribute("height", PluginHeight.ToString());
            pluginElement.SetStyleAttribute("width", PluginWidth.ToString());
            pluginElement.SetStyleAttribute("height", PluginHeight.ToString());
        }

        private int PluginWidth
        {
            get
            {
                // Leaves 300 pixels beside the grid: a 450-wide grid gives 750.
                return (int)SudokuGrid.Width + 300;
            }
        }

        private int PluginHeight
        {
            get
            {
                // Never less than 300: a 200-high grid gives 300 and a 450-high grid gives 500.
                return Math.Max((int)SudokuGrid.Height + 50, 300);
            }
        }

        #endregion Resize Plugin

        #region Interactive Mode

        private void SudokuRectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(SudokuGrid);
            // The click position is divided by the cell size and truncated; with a cell size of
            // 50, a click at y = 120 lands in row 2.
            int row = (int)(position.Y / Common.CellSize);
            int col = (int)(position.X / Common.CellSize);

            // Showing a cell removes one empty space and hiding it adds one, so the text box
            // tracks the clicks.
            m_SudokuMaker.Visible[row, col] = !m_SudokuMaker.Visible[row, col];
            if (m_SudokuMaker.Visible[row, col])
            {
                EmptySpaces = EmptySpaces - 1;
            }
            else
            {
                EmptySpaces = EmptySpaces + 1;
            }

            // The old text block is removed from the grid and from the dictionary before a new one
            // is made, so each cell has at most one.
            if (Common.TextblockDictionary.ContainsKey(Common.UnifiedIndex(m_SudokuMaker.Size, row, col)))
            {
                SudokuGrid.Children.Remove(Common.TextblockDictionary[Common.UnifiedIndex(m_SudokuMaker.Size, row, col)]);
                Common.TextblockDictionary.Remove(Common.UnifiedIndex(m_SudokuMaker.Size, row, col));
            }

            Common.CreateCellTextAtPosition(SudokuGrid, m_SudokuMaker, row, col, Common.CellSize);
        }

        #endregion Interactive Mode

        #region Printable Page

        private void PrintableClick(object sender, RoutedEventArgs e)
        {
            // The popup is sized by PrintWidth and PrintHeight and shows the menu bar and scroll
            // bars but not the toolbar or location bar.
            HtmlPage.Window.Navigate(new Uri("Print.aspx", UriKind.Relative), "_blank", string.Format("height={0},width={1},resizable=yes,status=no,scrollbars=yes, toolbar=no,menubar=yes,location=no", PrintWidth, PrintHeight));
        }

        private int PrintWidth
        {
            get
            {
                HtmlElement pluginElement = HtmlPage.Plugin;
                HtmlElement container = pluginElement.Parent;
                int containerWidth = PixelStringToInt(container.GetStyleAttribute("width"));

                // Takes the smaller of the grid width and the container's CSS width, plus 50; a
                // 450 grid in a "750px" container gives 500.
                return (int)Math.Min(SudokuGrid.Width, containerWidth) + 50;
            }
        }

        private int PrintHeight
        {
            get
            {
                HtmlElement pluginElement = HtmlPage.Plugin;
                HtmlElement container = pluginElement.Parent;
                int containerHeight = PixelStringToInt(container.GetStyleAttribute("height"));

                // Same rule as PrintWidth, with an 80-pixel margin instead of 50.
                return (int)Math.Min(SudokuGrid.Height, containerHeight) + 80;
            }
        }

        private int PixelStringToInt(string value)
        {
            // Strips "px", so "750px" becomes 750; text that still does not parse, such as another
            // unit, gives 0.
            value = value.Replace("px", "");
            int result = 0;
            int.TryParse(value, out result);
            return result;
        }

        #endregion Printable Page
    }
}
