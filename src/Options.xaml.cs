/*
 * A dialog that edits the four user settings the PDF reports read: the database file, the export
 * folder and the header background and text colors. The constructor copies the saved values into
 * private fields, the read-only text boxes and the lbl_Color preview. The pick buttons change only
 * those fields and the preview. Nothing reaches the settings until OK writes all four and saves
 * them, and Cancel closes the dialog, dropping every pending change.
 */
using System.Windows;

namespace MovingPicturesToPDF
{
    public partial class Options : Window
    {
        /// <summary>
        /// Pending values held until OK; the constructor replaces the empty colors with the saved
        /// ones.
        /// </summary>
        private System.Drawing.Color BGColor = new System.Drawing.Color();
        private System.Drawing.Color FontColor = new System.Drawing.Color();
        private string DBPath;
        private string Export;

        public Options()
        {
            InitializeComponent();

            tb_Database.Text = Properties.Settings.Default.DatabasePath;
            DBPath = tb_Database.Text;
            // Read-only, so the paths change only through the pick dialogs, which update the text
            // box and its field together.
            tb_Database.IsReadOnly = true;
            
            tb_ExportTo.Text = Properties.Settings.Default.ExportTo;
            Export = tb_ExportTo.Text;
            tb_ExportTo.IsReadOnly = true;

            // The preview label matches the PDF header cells: its background shows the cell color
            // and its foreground the text color, copied channel by channel from System.Drawing to
            // WPF.
            lbl_Color.Background = new System.Windows.Media.SolidColorBrush(
                System.Windows.Media.Color.FromArgb(MovingPicturesToPDF.Properties.Settings.Default.BGColor.A,
                MovingPicturesToPDF.Properties.Settings.Default.BGColor.R,
                MovingPicturesToPDF.Properties.Settings.Default.BGColor.G,
                MovingPicturesToPDF.Properties.Settings.Default.BGColor.B));
            BGColor = MovingPicturesToPDF.Properties.Settings.Default.BGColor;

            lbl_Color.Foreground = new System.Windows.Media.SolidColorBrush(
                System.Windows.Media.Color.FromArgb(MovingPicturesToPDF.Properties.Settings.Default.FontColor.A,
                MovingPicturesToPDF.Properties.Settings.Default.FontColor.R,
                MovingPicturesToPDF.Properties.Settings.Default.FontColor.G,
                MovingPicturesToPDF.Properties.Settings.Default.FontColor.B));
            FontColor = MovingPicturesToPDF.Properties.Settings.Default.FontColor;
        }


        private void btn_SelectDB_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Title = "Select your Moving Pictures Database";
            openFileDialog1.InitialDirectory = @"C:\";
            openFileDialog1.Filter = "Database (*.db3) | *.db3";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // If the dialog is cancelled, the pending path stays as it was.
                this.DBPath = openFileDialog1.FileName;
                this.tb_Database.Text = this.DBPath;
            }

        }

        private void btn_Export_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog1.Description = "Export path";
            folderBrowserDialog1.SelectedPath = @"C:\";
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Export = folderBrowserDialog1.SelectedPath;
                this.tb_ExportTo.Text = this.Export;
            }
        }

        private void btn_Background_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog1 = new System.Windows.Forms.ColorDialog();
            colorDialog1.FullOpen = true;
            // The dialog starts at the saved color, not at a color picked earlier in this session
            // without pressing OK.
            colorDialog1.Color = MovingPicturesToPDF.Properties.Settings.Default.BGColor;
            if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                BGColor = colorDialog1.Color;

                lbl_Color.Background = new System.Windows.Media.SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(BGColor.A, BGColor.R, BGColor.G, BGColor.B));
            }
        }

        private void btn_Font_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog1 = new System.Windows.Forms.ColorDialog();
            colorDialog1.FullOpen = true;
            colorDialog1.Color = MovingPicturesToPDF.Properties.Settings.Default.FontColor;
            if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FontColor = colorDialog1.Color;

                lbl_Color.Foreground = new System.Windows.Media.SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(FontColor.A, FontColor.R, FontColor.G, FontColor.B));
            }
        }

        /// <summary>
        /// Writes all four values, changed or not; Save stores them in the per-user file whose
        /// existence MainWindow checks at startup.
        /// </summary>
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            MovingPicturesToPDF.Properties.Settings.Default.ExportTo = Export;
            MovingPicturesToPDF.Properties.Settings.Default.DatabasePath = DBPath;
            MovingPicturesToPDF.Properties.Settings.Default.BGColor = BGColor;
            MovingPicturesToPDF.Properties.Settings.Default.FontColor = FontColor;
            MovingPicturesToPDF.Properties.Settings.Default.Save();
            Close();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
