/*
 * Tests the rules on the shared static state in Global (the cover list, current index and current
 * cover) and on Cover, Helper, FormMain's template list and the stored template file. SetUp
 * rebuilds the same three covers before each test, so every test starts with A selected.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace DVD_Cover.Tests
{
	/// <summary>
	/// The rules that the jobs rest on: template selection, covers, the helpers and the template
	/// file.
	/// </summary>
	[TestFixture]
	public class RuleTests
	{
		[SetUp]
		public void ThreeCovers()
		{
			Global.mama = null;
			Global.alCover.Clear();
			// Each line is a tab-separated name and four numbers; only B has a nonzero fourth or
			// fifth field.
			foreach (string line in new string[] { "A\t10\t20\t0\t0", "B\t10\t20\t3\t20", "C\t30\t40\t0\t0" })
				Global.alCover.Add(new Cover(line));
			// Selecting index 0 gives NextCover a known start.
			Global.SelectCover(0);
		}

		[Test]
		public void NextCoverWrapsBothWays()
		{
			// From index 0 a backward step wraps to the last index, 2, and a forward step from 2
			// wraps back to 0.
			Global.NextCover(false);
			Assert.AreEqual(2, Global.iCover);
			Assert.AreEqual("C", Global.currentCover.name);
			Global.NextCover(true);
			Assert.AreEqual(0, Global.iCover);
		}

		[Test]
		public void SelectCoverByLineAndOutOfRange()
		{
			Assert.IsTrue(Global.SelectCover("B\t10\t20\t3\t20"));
			Assert.AreEqual(1, Global.iCover);
			// The last field differs (21 against 20), so no cover matches and false is returned.
			Assert.IsFalse(Global.SelectCover("B\t10\t20\t3\t21"));
			// Indexes 3 and -1 fall outside 0..2, so the selection stays on B, as asserted below.
			Global.SelectCover(3);
			Global.SelectCover(-1);
			Assert.AreEqual("B", Global.currentCover.name);
		}

		[Test]
		public void SetWithTheWrongNumberOfFieldsChangesNothing()
		{
			Cover cover = new Cover("A\t1\t2\t3\t4");
			// Four fields instead of five: Set still returns true, but the cover keeps every old
			// value.
			Assert.IsTrue(cover.Set("B\t5\t6\t7"));
			Assert.AreEqual("A\t1\t2\t3\t4", cover.ToString());
			// A field that is not a number is stored as 0.
			cover.Set("C\tx\t6\t7\t8");
			Assert.AreEqual("C\t0\t6\t7\t8", cover.ToString());
		}

		[Test]
		public void SideOrBackMakesACoverMultiple()
		{
			Assert.IsFalse(new Cover("A\t1\t2\t0\t0").IsMultiple());
			Assert.AreEqual("einfach", new Cover("A\t1\t2\t0\t0").Multiple);
			// A nonzero value in either the fourth or the fifth field is enough.
			Assert.IsTrue(new Cover("A\t1\t2\t0\t5").IsMultiple());
			Assert.AreEqual("mehrfach", new Cover("A\t1\t2\t4\t0").Multiple);
		}

		[Test]
		public void TemplateListIdsAreOneBasedPositions()
		{
			// A fresh start loads the bundled list; ids 0 and 6 are null, so it holds five covers
			// and the next Add gets id 6.
			FormMain form = Support.Start(true);
			Assert.IsNull(form.GetCover(0));
			Assert.IsNull(form.GetCover(6));
			Assert.AreEqual("DVD Slim", form.GetCover(2).name);
			Assert.AreEqual(6, form.Add("D\t1\t1\t0\t0", Tabelle.Cover));
			Assert.IsTrue(form.Update(2, Tabelle.Cover, "E\t1\t2\t3\t4"));
			Assert.IsFalse(form.Update(9, Tabelle.Cover, "E\t1\t2\t3\t4"));
			Assert.IsFalse(form.Delete(0, Tabelle.Cover));
			Assert.IsTrue(form.Delete(1, Tabelle.Cover));
			// Deleting id 1 shifts the cover updated at id 2 down to id 1.
			Assert.AreEqual("E\t1\t2\t3\t4", form.GetCover(1).ToString());
			form.Close();
		}

		[Test]
		public void ConvertsTextToNumbersAndTruth()
		{
			Assert.AreEqual(42, Helper.ConvertToInt32("42"));
			Assert.AreEqual(0, Helper.ConvertToInt32("abc"));
			// The value exceeds the Int32 range, so it yields 0 like any other bad text.
			Assert.AreEqual(0, Helper.ConvertToInt32("99999999999"));
			Assert.IsTrue(Helper.ConvertToBoolean("Ja"));
			Assert.IsTrue(Helper.ConvertToBoolean("1"));
			// The match is case-sensitive, so only "Ja" and "1" count as true.
			Assert.IsFalse(Helper.ConvertToBoolean("ja"));
			Assert.IsFalse(Helper.ConvertToBoolean(null));
		}

		[Test]
		public void EnablesTheEditButtonsByState()
		{
			Button neu = new Button(), update = new Button(), delete = new Button();
			Helper.HelperEnableButtons(EingabeStatus.Anzeigen, neu, update, delete, true);
			Assert.AreEqual(new bool[] { true, false, true }, new bool[] { neu.Enabled, update.Enabled, delete.Enabled });
			// In display state the last argument alone decides the delete button.
			Helper.HelperEnableButtons(EingabeStatus.Anzeigen, neu, update, delete, false);
			Assert.IsFalse(delete.Enabled);
			Helper.HelperEnableButtons(EingabeStatus.Bearbeiten, neu, update, delete, true);
			Assert.AreEqual(new bool[] { false, true, false }, new bool[] { neu.Enabled, update.Enabled, delete.Enabled });
			Helper.HelperEnableButtons(EingabeStatus.Leer, neu, update, delete, true);
			Assert.AreEqual(new bool[] { true, false, false }, new bool[] { neu.Enabled, update.Enabled, delete.Enabled });
		}

		[Test]
		public void StoredTemplatesAreReadBack()
		{
			// The file is written, then a new Global reads it back into the cleared list.
			Extras.StoreVorlagen();
			Global.alCover.Clear();
			new Global();
			Assert.AreEqual(3, Global.alCover.Count);
			Assert.AreEqual("B\t10\t20\t3\t20", Global.alCover[1].ToString());
			StringAssert.Contains("<Multiple>mehrfach</Multiple>", System.IO.File.ReadAllText(Global.GetCoverFile()));
		}
	}
}
