/*
 * Holds the application's shared state in static fields and acts on it: the list of cover
 * templates, the selected index and template, the current file name and the main form.
 * Constructing an instance reads the templates for the UI language from a per-user XML file and
 * appends them to the shared list. GetCoverFile copies that XML file from the working folder on
 * first use. Initialize needs the main form set in mama, because it loads template images into the
 * form's controls and sets the title. The select and next methods keep iCover and currentCover in
 * step and then refresh the template labels through UpdateCoverSel, while OpenFile and SaveFile
 * maintain coverName and the window title.
 */
using System;
using System.Collections;

using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace DVD_Cover
{
    /// <summary>
    /// Hauptklasse von DVD-Cover
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Liste mit den vorhandenen Coverns
        /// </summary>
        public static ArrayList alCover = new ArrayList();
        /// <summary>
        /// Index des Coverns
        /// </summary>
        public static int iCover;
        /// <summary>
        /// Currentes Cover
        /// </summary>
        public static Cover currentCover = null;
        /// <summary>
        /// Filename of the Cover
        /// </summary>
        public static string coverName = String.Empty;

        /// <summary>
        /// Form of the Application
        /// </summary>
        public static FormMain mama = null;

        #region Constructor

        /// <summary>
        /// Reads the available covers of the selected language.
        /// </summary>
        public Global()
        {
            // An id is made only while the setting is still empty. Next(999999) yields 0 to
            // 999998, so 4711 gives "Cover.4711", and the cast keeps only the low 32 bits of the
            // tick count as the seed.
            if (Properties.Settings.Default.UniqueId == string.Empty)
            {
                Random random;
                random = new Random((int)DateTime.Now.Ticks);
                Properties.Settings.Default.UniqueId = "Cover." + random.Next(999999).ToString();
            }

            // insert cover into the list
            DataSet dataSet;
            dataSet = new DataSet();
            DataTable table;
            // The table is named Cover and given its columns before reading, so ReadXml fills this
            // table from the file's Cover elements. A row without one of these elements gets
            // DBNull, whose ToString is empty text.
            table = new DataTable("Cover");
            table.Columns.Add("Name");
            table.Columns.Add("Multiple");
            table.Columns.Add("Height");
            table.Columns.Add("Front");
            table.Columns.Add("Side");
            table.Columns.Add("Back");

            dataSet.Tables.Add(table);

            Cover cover;
            // Any failure, such as a missing source file in GetCoverFile or unreadable XML, is
            // shown in a message box and the application continues with whatever templates were
            // added, possibly none.
            try
            {
                dataSet.ReadXml(Global.GetCoverFile());
                foreach (DataRow row in table.Rows)
                {
                    cover = new Cover();
                    cover.name = row["Name"].ToString();
                    cover.height = Helper.ConvertToInt32(row["Height"].ToString());
                    cover.front = Helper.ConvertToInt32(row["Front"].ToString());
                    cover.side = Helper.ConvertToInt32(row["Side"].ToString());
                    cover.back = Helper.ConvertToInt32(row["Back"].ToString());
                    // Rows are appended to the static list, so each construction of Global adds
                    // another full set of templates.
                    alCover.Add(cover);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        #endregion

        /// <summary>
        /// Returns the per-user template file for the current UI language, creating its folder
        /// under the application data folder when it does not exist yet.
        /// </summary>
        public static string GetCoverFile()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = Path.Combine(path, "biu software", "DVDCover");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // With a German UI the language is "de", so the file is cover.de.xml.
            string language = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            string fileName = "cover." + language + ".xml";
            string targetFile = Path.Combine(path, fileName);


            // The copy is made only once, from the file of the same name in the current working
            // directory. Later edits to the user's copy are kept, and a missing source makes
            // File.Copy throw.
            if (System.IO.File.Exists(targetFile) == false)
            {
                System.IO.File.Copy(fileName, targetFile);
            }

            return targetFile;
        }

        #region Methods and Functions

        /// <summary>
        /// Initialize the application.
        /// </summary>
        public static void Initialize()
        {
            // mama must be set before this runs, because both the picture boxes and UpdateTitle
            // are reached through it. The four images are shared between the template controls and
            // Cover's static images, and Image.FromFile keeps each file open while its image
            // exists.
            string path;
            path = Path.Combine(Application.StartupPath, "back" + ResourceString.PfadLanguage);
            Image back = Image.FromFile(Path.Combine(path, "Back.gif"), false);
            Image side = Image.FromFile(Path.Combine(path, "Side.gif"), false);
            Image front = Image.FromFile(Path.Combine(path, "Front.gif"), false);
            Image single = Image.FromFile(Path.Combine(path, "Single.gif"), false);
            Global.mama.controlVorlage.controlMultiple.pictureBack.Image = back;
            Global.mama.controlVorlage.controlMultiple.pictureSide.Image = side;
            Global.mama.controlVorlage.controlMultiple.pictureFront.Image = front;
            Global.mama.controlVorlage.controlSingle.pictureFront.Image = single;
            Cover.BackImage = back;
            Cover.FrontImage = front;
            Cover.SideImage = side;
            Cover.SingleImage = single;

            // Clearing the name makes the title show the default name and makes the next SaveFile
            // ask for a file.
            Global.coverName = string.Empty;
            Global.UpdateTitle();
        }

        /// <summary>
        /// Updates The Title of the Application
        /// </summary>
        public static void UpdateTitle()
        {
            string name;
            name = Global.coverName;
            // With no file name the title is the product name, " - " and the default name; after a
            // save it shows the full path chosen in the dialog.
            if (Global.coverName == string.Empty)
            {
                name = ResourceString.defaultname;
            }
            Global.mama.Text = Application.ProductName + " - " + name;
        }
        /// <summary>
        /// Select the Cover.
        /// </summary>
        /// <param name="index">Index of the cover</param>
        public static void SelectCover(int index)
        {
            // An index outside 0 to Count-1 is ignored, leaving the selection and the labels as
            // they were.
            if ((index >= 0) && (index < Global.alCover.Count))
            {
                Global.iCover = index;
                Global.currentCover = (Cover)(Global.alCover[index]);
                Global.UpdateCoverSel();
            }
        }

        public static bool SelectCover(string line)
        {
            for (int i = 0; i < Global.alCover.Count; i++)
            {
                Cover cover = Global.alCover[i] as Cover;
                // The first template whose text equals line wins, and it is selected by its Id
                // rather than by its position i.
                if (cover.ToString() == line)
                {
                    // SelectCover index is 0-based the Id is 1-based
                    SelectCover(cover.Id -1);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Select Next or Previuos Cover.
        /// </summary>
        /// <param name="next">true. If Next</param>
        public static void NextCover(bool next)
        {
            // With no templates there is nothing to step to; the window stays as it is.
            if (Global.alCover.Count == 0)
            {
                return;
            }
            // Stepping wraps at both ends. With three templates, 2 forward becomes 3 and wraps to
            // 0, and 0 backward becomes -1 and wraps to 2.
            if (next)
            {
                Global.iCover++;
            }
            else
            {
                Global.iCover--;
            }
            if (Global.iCover >= Global.alCover.Count)
            {
                Global.iCover = 0;
            }
            if (Global.iCover < 0)
            {
                Global.iCover = Global.alCover.Count - 1;
            }
            Global.currentCover = (Cover)(Global.alCover[Global.iCover]);
            Global.UpdateCoverSel();
        }

        /// <summary>
        /// Load a Picture for a Cover from a file.
        /// </summary>
        /// <param name="pictureBox">Picture to Fill</param>
        public static void LoadImage(PictureBox pictureBox)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1;
            openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Title = ResourceString.Open;
            openFileDialog1.Filter = ResourceString.Bilddateien;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            // Cancelling leaves the picture unchanged. A file that is not a readable image shows
            // its error message and also leaves the picture unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Image image;
                    image = Image.FromFile(openFileDialog1.FileName, false);
                    pictureBox.Image = image;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Open a Cover File(*.pdvd)
        /// </summary>
        public static void OpenFile()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1;
            openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = ResourceString.Coverdateien;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                // The chosen path becomes the save target, so a later SaveFile without bSaveAs
                // writes back to this file.
                Global.coverName = openFileDialog1.FileName;
                // Open takes everything from the file and adds its template where it is missing, so
                // it needs no current cover, which there is not while the template list is empty.
                new Cover().Open(Global.coverName);
                Global.UpdateTitle();
            }
        }

        /// <summary>
        /// Save a Cover File
        /// </summary>
        /// <param name="bSaveAs">if true. Open a SaveDialog before saving</param>
        public static void SaveFile(bool bSaveAs)
        {
            // With no templates there is no cover to save.
            if (Global.currentCover == null)
            {
                return;
            }
            // The dialog appears for Save As and whenever no name has been chosen yet. Cancelling
            // returns before the title update and keeps the previous name.
            if ((bSaveAs == true) || (Global.coverName == string.Empty))
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1;
                saveFileDialog1 = new SaveFileDialog();

                saveFileDialog1.Title = ResourceString.SaveAs;
                saveFileDialog1.Filter = ResourceString.Coverdateien;
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    // no filename
                    return;
                }
                Global.coverName = saveFileDialog1.FileName;
            }

            if (Global.coverName != string.Empty)
            {
                // Saving goes through the current template's Save, and the title then shows the
                // new name.
                Global.currentCover.Save(Global.coverName);
            }
            Global.UpdateTitle();
        }
        private static void UpdateCoverSel()
        {
            // Without the main form nothing is shown, so the selection can change before the form
            // exists.
            if (mama == null)
            {
                return;
            }

			mama.controlVorlage.labelVorlage.Text = Global.currentCover.name;
			mama.controlVorlage.labelTyp.Text = Global.currentCover.Multiple;

            // Single templates show height x front, and multiple ones add side and back; for
            // example 273, 130, 14 and 130 give "273 x 130-14-130".
            string strSize = string.Format("{0} x {1}", Global.currentCover.height, Global.currentCover.front);
            if (Global.currentCover.IsMultiple())
            {
                strSize = string.Format("{0} x {1}-{2}-{3}", Global.currentCover.height, Global.currentCover.front, Global.currentCover.side, Global.currentCover.back);
            }
            mama.controlVorlage.labelSize.Text = strSize;

            // Exactly one of the two layouts is visible, matching the kind of the selected
            // template.
            if (Global.currentCover.IsMultiple())
            {
                mama.controlVorlage.controlMultiple.Visible = true;
                mama.controlVorlage.controlSingle.Visible = false;
            }
            else
            {
                mama.controlVorlage.controlMultiple.Visible = false;
                mama.controlVorlage.controlSingle.Visible = true;
            }
        }
        #endregion
    }
}
