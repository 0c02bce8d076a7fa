/*
 * Builds one of two PDF reports from a SQLite movie database and opens the finished file with the
 * system's default handler. The Create button calls CreatePDF, which picks the technical table or
 * the movie-info table from the radio buttons. Each report opens its own writer and reads every
 * movie row in sort order. It adds the finished table in one step, then closes the document before
 * launching it. Both reports read the database path, export folder and two colors from the user
 * settings that Options saves. The Create button stays disabled until checkIfExportAvaliable sees
 * both paths set and a report type chosen.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Image = System.Drawing.Image;

namespace MovingPicturesToPDF
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Registers a handler so any exception left uncaught in the AppDomain is shown as a
        /// message box, then opens Options before the window is used when no per-user settings file
        /// exists yet.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += UnhandeledException;

            // PerUserRoamingAndLocal resolves the user.config path that Settings.Save writes to;
            // in the code shown, that file only appears after the Options OK button saves.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

            if (File.Exists(configuration.FilePath) == false)
            {
                OpenMenu();
            }
        }

        /// <summary>
        /// Any state other than the technical button being checked produces the movie list,
        /// including neither being checked; the Create button's enable check normally rules that
        /// case out.
        /// </summary>
        private void CreatePDF()
        {
            if (this.rb_technical.IsChecked == true)
            {
                _TechnicalTable();
            }
            else
            {
                _MovieInfoTable();
            }
        }

        private void _TechnicalTable()
        {
            Document document = new Document(PageSize.A4);
            // FileMode.Create overwrites an existing TechnicalData.pdf in the export folder; the
            // path is the setting with a backslash and the file name appended.
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(MovingPicturesToPDF.Properties.Settings.Default.ExportTo + @"\TechnicalData.pdf", FileMode.Create));
            writer.SetPdfVersion(PdfWriter.PDF_VERSION_1_7);
            writer.CompressionLevel = PdfStream.BEST_COMPRESSION;
            // Full compression packs cross-reference and object streams, which needs PDF 1.5 or
            // later, hence the explicit 1.7 version.
            writer.SetFullCompression();

            Cursor = Cursors.Wait;

            document.Open();

            String[] headers = { "Title", "SortBy", "Video-Codec", "Res.", "Audio-Codec", "Audio-Chan." };

            Font font = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.NORMAL, BaseColor.BLACK);
            Font fontheader = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.NORMAL, new BaseColor(MovingPicturesToPDF.Properties.Settings.Default.FontColor));
            PdfPTable table = new PdfPTable(headers.Length);
            // With HeaderRows set to 1, the first row is repeated at the top of every page the
            // table breaks onto.
            table.HeaderRows = 1;
            table.WidthPercentage = 100;
            // Relative widths, six values to match six columns: of 18 units, the title gets 6 (a
            // third of the page), sortby 4 and each codec column 2.
            table.SetWidths(new float[] { 6f, 4f, 2f, 2f, 2f, 2f });
            table.SpacingBefore = 10f;

            for (int i = 0; i < headers.Length; i++)
            {
                PdfPCell cell = new PdfPCell(new Phrase(headers[i], fontheader));
                cell.BackgroundColor = new BaseColor(MovingPicturesToPDF.Properties.Settings.Default.BGColor);
                table.AddCell(cell);
            }

            SQLiteConnection cnn = new SQLiteConnection();
            cnn.ConnectionString = "Data Source=" + MovingPicturesToPDF.Properties.Settings.Default.DatabasePath;

            cnn.Open();
            SQLiteCommand command = new SQLiteCommand(cnn);
            // Because of the LEFT OUTER JOINs, a movie with no linked media still gets one row,
            // with empty codec cells since DBNull.ToString gives an empty string. A movie linked
            // to several files with differing values gets one row per distinct combination.
            command.CommandText = "SELECT DISTINCT T1.title, T1.sortby, T4.videocodec, T4.videoresolution, T4.audiocodec, T4.audiochannels FROM movie_info T1 LEFT OUTER JOIN local_media__movie_info T3 on T1.id = T3.movie_info_id LEFT OUTER JOIN local_media T4 on T3.local_media_id = T4.id ORDER BY T1.sortby";
            SQLiteDataReader reader = command.ExecuteReader();

            // Each row adds exactly six cells in header order; the table starts a new row after
            // every sixth cell, so adding or dropping a column here must match headers.
            while (reader.Read())
            {
                table.AddCell(new Phrase(reader["title"].ToString(), font));
                table.AddCell(new Phrase(reader["sortby"].ToString(), font));
                table.AddCell(new Phrase(reader["videocodec"].ToString(), font));
                table.AddCell(new Phrase(reader["videoresolution"].ToString(), font));
                table.AddCell(new Phrase(reader["audiocodec"].ToString(), font));
                table.AddCell(new Phrase(reader["audiochannels"].ToString(), font));
            }

            reader.Close();
            reader.Dispose();
            command.Dispose();
            cnn.Close();
            cnn.Dispose();

            // The whole table is built in memory and added only after the reader and connection
            // are released.
            document.Add(table);

            // Closing the document finishes the file, so it must happen before Process.Start hands
            // the path to the associated viewer.
            document.Close();
            Cursor = Cursors.Arrow;
            Process.Start(MovingPicturesToPDF.Properties.Settings.Default.ExportTo + @"\TechnicalData.pdf");
        }

        /// <summary>
        /// Writes MovieList.pdf as one borderless single-column outer table holding a nested
        /// five-column block per movie, in sortby order.
        /// </summary>
        private void _MovieInfoTable()
        {
            Document document = new Document(PageSize.A4);
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(MovingPicturesToPDF.Properties.Settings.Default.ExportTo + @"\MovieList.pdf", FileMode.Create));
            writer.SetPdfVersion(PdfWriter.PDF_VERSION_1_7);
            writer.CompressionLevel = PdfStream.BEST_COMPRESSION;
            writer.SetFullCompression();

            Cursor = Cursors.Wait;

            document.Open();
            Font font = new Font(Font.FontFamily.TIMES_ROMAN, 10, Font.NORMAL, new BaseColor(MovingPicturesToPDF.Properties.Settings.Default.FontColor));
            Font fontSimple = new Font(Font.FontFamily.TIMES_ROMAN, 8, Font.NORMAL, BaseColor.BLACK);

            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100;

            // Removes the frame around each outer cell that wraps a movie block; the inner cells
            // keep their own borders.
            table.DefaultCell.Border = Rectangle.NO_BORDER;

            table.SpacingBefore = 10f;

            SQLiteConnection cnn = new SQLiteConnection();
            cnn.ConnectionString = "Data Source=" + MovingPicturesToPDF.Properties.Settings.Default.DatabasePath;

            cnn.Open();
            SQLiteCommand command = new SQLiteCommand(cnn);
            command.CommandText = "SELECT DISTINCT T1.title, T1.genres, T1.summary, T1.certification, T1.score, T1.year, T1.coverthumbfullpath, T4.duration FROM movie_info T1 LEFT OUTER JOIN local_media__movie_info T3 on T1.id = T3.movie_info_id LEFT OUTER JOIN local_media T4 on T3.local_media_id = T4.id ORDER BY T1.sortby";
            SQLiteDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Cell placement follows the AddCell order. The title spans row 1 and the cover
                // spans column 1 for rows 2–6. Row 2 holds Genre and Age with their values. The
                // summary fills columns 2–3 of rows 3–6. Score, Duration and Year fill columns 4–5
                // of rows 3–5, and the filler fills row 6. Moving one call shifts every later
                // cell.
                PdfPTable subTable = new PdfPTable(5);
                subTable.WidthPercentage = 100;
                subTable.SetWidths(new float[] { 2f, 3f, 2f, 1f, 1f });
                subTable.SpacingBefore = 10f;

                PdfPCell subcell = new PdfPCell(new Phrase(reader["title"].ToString(), font));
                subcell.Colspan = 5;
                subcell.HorizontalAlignment = Element.ALIGN_CENTER;
                subcell.BackgroundColor = new BaseColor(MovingPicturesToPDF.Properties.Settings.Default.BGColor);
                subTable.AddCell(subcell);
                iTextSharp.text.Image picture;
                // When the cover path doesn't point to an existing file, a 1×1 bitmap on white
                // takes its place so the image cell and its five-row span still exist.
                if (File.Exists(reader["coverthumbfullpath"].ToString()))
                {
                    picture = iTextSharp.text.Image.GetInstance(reader["coverthumbfullpath"].ToString());
                }
                else
                {
                    Image bmp = new System.Drawing.Bitmap(1, 1);
                    picture = iTextSharp.text.Image.GetInstance(bmp, BaseColor.WHITE);
                }

                // ScaleToFit keeps the aspect ratio inside 150×100 points, so the 1×1 placeholder
                // becomes a 100×100 white square.
                picture.ScaleToFit(150f, 100f);
                picture.SpacingBefore = 1f;
                picture.SpacingAfter = 1f;

                PdfPCell imageCell = new PdfPCell(picture);
                imageCell.Padding = 5f;
                imageCell.Rowspan = 5;
                imageCell.HorizontalAlignment = Element.ALIGN_CENTER;
                subTable.AddCell(imageCell);

                PdfPCell subcellGenre = new PdfPCell(new Phrase("Genre:",fontSimple));
                subcellGenre.HorizontalAlignment = Element.ALIGN_RIGHT;
                subTable.AddCell(subcellGenre);

                string genre;

                // Pipes become commas and, for values longer than 2 characters, the first and last
                // characters are dropped: "|Action|Drama|" gives ",Action,Drama," and then
                // "Action,Drama". Values of 0–2 characters leave the genre empty.
                var genres = reader["genres"].ToString().Replace("|", ",");
                if (reader["genres"].ToString().Length >2)
                {
                    genre = genres.Substring(1, genres.Length - 2);
                }
                else 
                {
                    genre = "";
                }

                PdfPCell subcellGenres = new PdfPCell(new Phrase(genre, fontSimple));
                subcellGenres.HorizontalAlignment = Element.ALIGN_LEFT;
                subTable.AddCell(subcellGenres);

                PdfPCell subcellAge = new PdfPCell(new Phrase("Age:", fontSimple));
                subcellAge.HorizontalAlignment = Element.ALIGN_RIGHT;
                subTable.AddCell(subcellAge);

                PdfPCell subcellAges = new PdfPCell(new Phrase(reader["certification"].ToString(), fontSimple));
                subcellAges.HorizontalAlignment = Element.ALIGN_CENTER;
                subTable.AddCell(subcellAges);

                PdfPCell summary = new PdfPCell(new Phrase(reader["summary"].ToString(), fontSimple));
                summary.Rowspan = 4;
                summary.Colspan = 2;
                subTable.AddCell(summary);

                PdfPCell subcellScore = new PdfPCell(new Phrase("Score:", fontSimple));
                subcellScore.HorizontalAlignment = Element.ALIGN_RIGHT;
                subTable.AddCell(subcellScore);

                PdfPCell subcellScores = new PdfPCell(new Phrase(reader["score"].ToString(), fontSimple));
                subcellScores.HorizontalAlignment = Element.ALIGN_CENTER;
                subTable.AddCell(subcellScores);

                PdfPCell subcellDuration = new PdfPCell(new Phrase("Duration:", fontSimple));
                subcellDuration.HorizontalAlignment = Element.ALIGN_RIGHT;
                subTable.AddCell(subcellDuration);

                // Integer division by 1000 then 60 truncates, so 5,430,000 gives 5430 and then "90
                // min". A null or DBNull duration shows "0 min".
                int time=0;
                if (reader["duration"] != null && reader["duration"] != DBNull.Value)
                {
                    time = Convert.ToInt32(reader["duration"]);
                    time = time / 1000 / 60;
                }
                else 
                {
                    time = 0;
                }

                PdfPCell subcellDurations = new PdfPCell(new Phrase(Convert.ToString(time)+" min", fontSimple));
                subcellDurations.HorizontalAlignment = Element.ALIGN_CENTER;
                subTable.AddCell(subcellDurations);

                PdfPCell subcellYear = new PdfPCell(new Phrase("Year:", fontSimple));
                subcellYear.HorizontalAlignment = Element.ALIGN_RIGHT;
                subTable.AddCell(subcellYear);

                PdfPCell subcellYears = new PdfPCell(new Phrase(reader["year"].ToString(), fontSimple));
                subcellYears.HorizontalAlignment = Element.ALIGN_CENTER;
                subTable.AddCell(subcellYears);

                // Completes the last row of the block; a PdfPTable does not render a row that
                // still lacks cells.
                PdfPCell filler = new PdfPCell(new Phrase(""));
                filler.Colspan = 2;
                subTable.AddCell(filler);

                // Each nested block becomes a single cell, and so one row, of the outer table.
                table.AddCell(subTable);
            }

            reader.Close();
            reader.Dispose();
            command.Dispose();
            cnn.Close();
            cnn.Dispose();

            document.Add(table);

            document.Close();
            Cursor = Cursors.Arrow;
            Process.Start(MovingPicturesToPDF.Properties.Settings.Default.ExportTo + @"\MovieList.pdf");
        }

        private void btn_Create_Click(object sender, RoutedEventArgs e)
        {
            CreatePDF();
        }

        /// <summary>
        /// Shows only the exception's Message text.
        /// </summary>
        private static void UnhandeledException(object sender, UnhandledExceptionEventArgs args)
        {
            Exception unhandledException = (Exception)args.ExceptionObject;
            System.Windows.Forms.MessageBox.Show(unhandledException.Message);
        }

        private void men_Options_Click(object sender, RoutedEventArgs e)
        {
            OpenMenu();
        }

        /// <summary>
        /// Unchecks the other report type, then recomputes whether Create may be used.
        /// </summary>
        private void rb_technical_Checked(object sender, RoutedEventArgs e)
        {
            this.rb_movieinfo.IsChecked = false;
            btn_Create.IsEnabled = checkIfExportAvaliable();
        }

        private void rb_movieinfo_Checked(object sender, RoutedEventArgs e)
        {
            this.rb_technical.IsChecked = false;
            btn_Create.IsEnabled = checkIfExportAvaliable();
        }

        /// <summary>
        /// ShowDialog blocks until Options closes, so the enable check afterwards sees whatever OK
        /// saved; after Cancel the settings are unchanged.
        /// </summary>
        private void OpenMenu()
        {
            Options options = new Options();
            options.ShowDialog();
            btn_Create.IsEnabled = checkIfExportAvaliable();
        }

        /// <summary>
        /// The path settings default to empty strings, so Create starts disabled until both are
        /// saved and a report type is picked.
        /// </summary>
        private bool checkIfExportAvaliable()
        {
            if (MovingPicturesToPDF.Properties.Settings.Default.DatabasePath != "" &&
                MovingPicturesToPDF.Properties.Settings.Default.ExportTo != "" &&
                (rb_movieinfo.IsChecked == true || rb_technical.IsChecked == true))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
