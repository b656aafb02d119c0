using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Messaging;
using SudokuBackEnd;

namespace SudokuFrontEnd
{
    /// <summary>
    /// The view of Print.aspx. It asks the main page for its puzzle over local messaging and draws
    /// the same numbers.
    /// </summary>
    public partial class PrintPage : UserControl
    {
        private LocalMessageReceiver m_Receiver;

        public PrintPage()
        {
            InitializeComponent();
        }

        private void PrintPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Listens before asking, so the answer of SudokuPage.reciever_MessageReceived is not
            // missed.
            this.m_Receiver = new LocalMessageReceiver("PrintListner");
            this.m_Receiver.MessageReceived += new EventHandler<MessageReceivedEventArgs>(this.receiver_MessageReceived);
            this.m_Receiver.Listen();

            LocalMessageSender sender2 = new LocalMessageSender("SudokuListner");
            sender2.SendAsync("Ready for print");
        }

        private void receiver_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            SudokuMaker maker = new SudokuMaker(e.Message);
            Common.ShowSudokuGrid(this.PrintGrid, Common.CellSize, maker);
        }
    }
}
