/*
 * Static helpers that turn text into numbers or flags, scale margins by a fixed factor, and enable
 * form buttons from an EingabeStatus. No method keeps state, so they can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml.Schema;

namespace DVD_Cover
{
	public class Helper
	{
		public static int ConvertToInt32(string txt)
		{ 
			// Text that cannot be parsed or that overflows Int32, such as "12a", yields 0, so a
			// real 0 cannot be told apart from bad input.
			try
			{
				return Convert.ToInt32(txt);
			}
			catch(Exception)
			{
			}
			return 0;
		}

		public static bool ConvertToBoolean(string txt)
		{
			// Only these exact, case-sensitive strings count as true; "true" or "ja" give false.
			if (txt == "Ja" || txt == "True" || txt == "1")
				return true;
			else
				return false;
		}

		// Rand -> Inch in MM
		public static Margins InchToMM(Margins m)
		{
			// The cast truncates, so 100 becomes 254 (100 × 2.541045 = 254.1045).
			m.Left   = (int) (m.Left * 2.541045f);
			m.Top    = (int) (m.Top * 2.541045f);
			m.Bottom = (int) (m.Bottom * 2.541045f);
			m.Right  = (int) (m.Right * 2.541045f);
			return m;
		}

		// Rand MM in Inch
		public static Margins MMToInch(Margins m)
		{
			// The cast truncates, so 254 becomes 99 (254 / 2.541045 ≈ 99.96), and a round trip can
			// lose one unit.
			m.Left   = (int) (m.Left / 2.541045f);
			m.Top    = (int) (m.Top / 2.541045f);
			m.Bottom = (int) (m.Bottom / 2.541045f);
			m.Right  = (int) (m.Right / 2.541045f);
			return m;
		}

		/// <summary>
		/// New is enabled in Anzeigen or Leer, Update only in Bearbeiten, and Delete only in
		/// Anzeigen when bAllowDelete is set. Each Enabled property is assigned only when its value
		/// actually changes.
		/// </summary>
		public static void HelperEnableButtons(EingabeStatus status,  Button buttonNew, Button buttonUpdate, Button buttonDelete, bool bAllowDelete)
		{
			bool bEditState    = status==EingabeStatus.Bearbeiten;
			bool bDisplayState = (status==EingabeStatus.Anzeigen || status==EingabeStatus.Leer);
			bool bEnabledDelete = status==EingabeStatus.Anzeigen && bAllowDelete;
			if (buttonNew.Enabled != bDisplayState) 
				buttonNew.Enabled = bDisplayState;

			if (buttonUpdate.Enabled != bEditState) 
				buttonUpdate.Enabled = bEditState;

			if (buttonDelete.Enabled != bEnabledDelete) 
				buttonDelete.Enabled = bEnabledDelete;

		}
	}


}
