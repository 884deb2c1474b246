/*
 * Saves the in-memory cover templates as XML and copies print margins between a Margins object and
 * the application settings. StoreVorlagen is self-contained; GetMargin and SetMargin change the
 * Margins they are given and return that same object.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using System.Data;
using DVD_Cover.Properties;
namespace DVD_Cover
{
	public class Extras
	{
		
		public static void StoreVorlagen()
		{
			// Any exception, including a failed Cover cast or a failed file write, ends up in a
			// message box instead of reaching the caller.
			try
			{
				// create dataset for default templates

				DataSet ds = new DataSet ();
	
				DataTable dt = new DataTable("Cover");
				dt.Columns.Add("Name");
				dt.Columns.Add("Multiple");
				dt.Columns.Add("Height");
				dt.Columns.Add("Front");
				dt.Columns.Add("Side");
				dt.Columns.Add("Back");
				ds.Tables.Add (dt);
				DataRow dtr;

				// Each Cover in Global.alCover becomes one row, in list order, in the "Cover"
				// table.
				for(int i=0;i<Global.alCover.Count;i++)
				{	
					Cover r = (Cover) Global.alCover[i];
					dtr=dt.NewRow();
					dtr["Name"]     = r.name;
					dtr["Multiple"] = r.Multiple;
 					dtr["Height"]   = r.height;
					dtr["Front"]    = r.front;
					dtr["Side"]     = r.side;
					dtr["Back"]     = r.back;
					dt.Rows.Add(dtr);
				}

				// save dataset
				ds.WriteXml (Global.GetCoverFile());

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
			
		/// <summary>
		/// RandL, RandO, RandU and RandR are read as left, top, bottom and right.
		/// </summary>
		public static Margins GetMargin(Margins m)
		{
				m.Left   = Settings.Default.RandL;
				m.Top    = Settings.Default.RandO;
				m.Bottom = Settings.Default.RandU;
				m.Right  = Settings.Default.RandR;
				return m;
		}
	
		/// <summary>
		/// Only the in-memory settings change here.
		/// </summary>
		public static Margins SetMargin(Margins m)
		{
			Settings.Default.RandL = m.Left;
			Settings.Default.RandO = m.Top;
			Settings.Default.RandU = m.Bottom;
			Settings.Default.RandR = m.Right;
			return m;
		}

	}
}
