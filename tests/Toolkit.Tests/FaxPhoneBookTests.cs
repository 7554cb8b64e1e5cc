using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Device.StandIn;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;
using Toolkit.TeldeDex;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// The fax phone book page on a device whose port the device stand-in answers, and the phone
	/// book importers on export files the tests write. The dialogs the page opens are answered by
	/// a timer: message boxes get Yes (their texts kept), other dialogs the action given for them.
	/// </summary>
	public class FaxPhoneBookTests : IDisposable
	{
		private readonly string _work;
		private readonly string _productDir;

		public FaxPhoneBookTests()
		{
			_work = Path.Combine(Path.GetTempPath(), "phonebook-" + Guid.NewGuid().ToString("N"));
			_productDir = StandInProduct.CopyTo(Path.Combine(_work, "VL2600"));
		}

		public void Dispose()
		{
			string error;
			AppUtilities.SetDynamicElements(NewDevice(), new NameValueCollection { { "RestoreFactorySettings", "1" } }, out error);
			Directory.Delete(_work, true);
		}

		private ClientDevice NewDevice()
		{
			return StandInProduct.NewDevice(_productDir);
		}

		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static void Call(object o, string method, params object[] args)
		{
			o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		private static void Click(object o, string handler)
		{
			Call(o, handler, null, EventArgs.Empty);
		}

		/// <summary>
		/// Runs the action while its dialogs are answered; returns the texts of the message boxes.
		/// </summary>
		private static List<string> Answering(Action action, Action<Form> dialog = null)
		{
			List<string> messages = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					OOVMessageBox box = form as OOVMessageBox;
					if (box != null)
					{
						messages.Add(box.lblMessage.Text);
						box.DialogResult = DialogResult.Yes;
					}
					else if (form.Modal && !(form is Waiting) && dialog != null)
						dialog(form);
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return messages;
		}

		private static void Select(FaxPhoneBookControl page, int entry)
		{
			Call(page, "HandleSelectedRow", Field<DataTable>(page, "phoneBookTable").Rows[entry - 1]);
		}

		private static string Entry(DataTable table, int entry)
		{
			DataRow row = table.Rows[entry - 1];
			return row["Name"] + "|" + ((bool)row["IsGroup"] ? row["GroupEntries"] : row["FaxNumber"]);
		}

		[Fact]
		public void EntriesAddedEditedMovedDeletedAndGroupedAreReadBackFromTheDevice()
		{
			ClientDevice device = NewDevice();
			FaxPhoneBookControl page = new FaxPhoneBookControl(device);
			Assert.Null(page.RetrieveError());
			DataTable table = Field<DataTable>(page, "phoneBookTable");
			Assert.Equal(20, table.Rows.Count);
			Assert.Equal("Front Office|5550117", Entry(table, 1));
			Assert.Equal("Branch offices|A00000", Entry(table, 4));

			// added into the first empty entry, which the page selects
			Assert.Equal("5", Field<TextBox>(page, "EntryNumTextBox").Text);
			Field<TextBox>(page, "ContactNameTextBox").Text = "Lab";
			Field<TextBox>(page, "FaxNumberTextBox").Text = "5550142";
			Click(page, "AddButton_Click");
			// edited
			Select(page, 2);
			Field<TextBox>(page, "ContactNameTextBox").Text = "Accounts East";
			Click(page, "AddButton_Click");
			// moved from 3 to 7
			Select(page, 3);
			Answering(() => Click(page, "moveEntryButton_Click"), form =>
			{
				Field<RadioButton>(form, "moveRowToRadioButton").Checked = true;
				Field<TextBox>(form, "moveRowToTextBox").Text = "7";
				Click(form, "OKButton_Click");
			});
			// deleted
			table.Rows[0]["Select"] = true;
			Answering(() => Click(page, "DeleteButton_Click"));
			// a group of entries 2 and 5 in entry 8
			Select(page, 8);
			Answering(() => Click(page, "NewGroupButton_Click"), form =>
			{
				Field<TextBox>(form, "txtBoxGroupName").Text = "Lab and accounts";
				foreach (ListViewItem item in Field<ListView>(form, "lstViewSpeedDial").Items)
					item.Selected = item.Text == "2" || item.Text == "5";
				Call(form, "AddToGroup");
				Click(form, "OKButton_Click");
			});
			Answering(() => Click(page, "ApplyButton_Click"));
			Assert.Null(page.RetrieveError());

			page.RefreshSettings();
			table = Field<DataTable>(page, "phoneBookTable");
			Assert.Equal("|", Entry(table, 1));
			Assert.Equal("Accounts East|5550163", Entry(table, 2));
			Assert.Equal("|", Entry(table, 3));
			Assert.Equal("Branch offices|020000", Entry(table, 4));
			Assert.Equal("Lab|5550142", Entry(table, 5));
			Assert.Equal("Warehouse|5550188", Entry(table, 7));
			Assert.Equal("Lab and accounts|480000", Entry(table, 8));
			// the phone book's posts changed no other page holding the same element names
			string error;
			FaxLog log = (FaxLog)AppUtilities.GetDynamicObject(device, "FaxLog", out error);
			Assert.Equal("5550117", log.FaxLogEntry[0].FaxNumber);
		}

		[Fact]
		public void EntriesThatAFailedApplyCouldNotWriteAreWrittenByTheNextApply()
		{
			FaxPhoneBookControl page = new FaxPhoneBookControl(NewDevice());
			Field<TextBox>(page, "ContactNameTextBox").Text = "Lab";
			Field<TextBox>(page, "FaxNumberTextBox").Text = "5550142";
			Click(page, "AddButton_Click");

			EmbeddedWebServer.Offline = true;
			try
			{
				Assert.Single(Answering(() => Click(page, "ApplyButton_Click")));
				Assert.Equal("904", page.RetrieveError());
			}
			finally
			{
				EmbeddedWebServer.Offline = false;
			}
			Answering(() => Click(page, "ApplyButton_Click"));
			Assert.Null(page.RetrieveError());

			Answering(() => page.RefreshSettings());
			Assert.Equal("Lab|5550142", Entry(Field<DataTable>(page, "phoneBookTable"), 5));
		}

		/// <summary>
		/// Chooses the export format and file in the import dialog of the page and returns the
		/// texts of the message boxes the import shows.
		/// </summary>
		private static List<string> Import(FaxPhoneBookControl page, string format, string file)
		{
			return Answering(() => Click(page, "ImportPhoneBookButton_Click"), form =>
			{
				Field<RadioButton>(form, format).Checked = true;
				Field<TextBox>(form, "tbxBrowse").Text = file;
				form.DialogResult = DialogResult.OK;
			});
		}

		/// <summary>A CSV record of that many fields, with the values given at their indexes.</summary>
		private static string Record(int fields, params string[] indexAndValue)
		{
			string[] cells = new string[fields];
			for (int i = 0; i < indexAndValue.Length; i += 2)
				cells[int.Parse(indexAndValue[i])] = indexAndValue[i + 1];
			return string.Join(",", cells) + "\r\n";
		}

		public static IEnumerable<object[]> Exports()
		{
			// Outlook: names and fax numbers in fixed columns
			yield return new object[] { "rdoOutlook", "Title,First Name,Middle Name,Last Name\r\n"
				+ Record(45, "1", "Ann", "3", "Lee", "30", "555-0100")
				+ Record(45, "1", "Bo", "2", "K", "3", "Chan", "36", "(555) 0101", "41", "5550102"),
				new[] { "Ann Lee|555-0100", "Bo K Chan|(555) 0101", "Bo K Chan|5550102" } };
			// Outlook Express: the header names the columns
			yield return new object[] { "rdoOutlookExpress", "Name,E-mail Address,Home Fax,Business Fax,Notes\r\n"
				+ "\"Lee, Ann\",ann@example.com,,555-0100,\r\nBo Chan,bo@example.com,555 0101,,\r\n",
				new[] { "Lee, Ann|555-0100", "Bo Chan|555 0101" } };
			// Outlook Express: the name in the last column
			yield return new object[] { "rdoOutlookExpress", "Business Fax,Name\r\n555-0100,Ann Lee\r\n", new[] { "Ann Lee|555-0100" } };
			// Outlook Express: a fax field longer than a number, which keeps only its number characters
			yield return new object[] { "rdoOutlookExpress", "Business Fax,Name\r\n+1 (555) 010-0199 ext. 4471 / after hours: +1 (555) 010-0200,Ann Lee\r\n",
				new[] { "Ann Lee|+1 (555) 010-0199 . 4471    +1 (555) 010-0200" } };
			// Lotus Notes: a quoted name, then "key: value" lines
			yield return new object[] { "rdoLotusNotes", "Name,Address\r\n"
				+ "\"Lee, Ann\",\"Office fax: 555-0100\nHome fax: 555-0101\n\"\r\n",
				new[] { "Lee, Ann|555-0101", "Lee, Ann|555-0100" } };
			// older Lotus Notes: records of "key: value" lines, each ended by a form feed
			yield return new object[] { "rdoLotusNotes", "Address book\r\n"
				+ "FullName: Ann Lee\r\nFirstName: Ann\r\nMiddleInitial: \r\nLastName: Lee\r\nHomeFAXPhoneNumber: \r\nOfficeFAXPhoneNumber: 555-0100\r\n\f\r\n"
				+ "FullName: \r\nFirstName: Bo\r\nMiddleInitial: K\r\nLastName: Chan\r\nHomeFAXPhoneNumber: 555 0101\r\nOfficeFAXPhoneNumber: \r\n\f\r\n",
				new[] { "Ann Lee|555-0100", "Bo K Chan|555 0101" } };
		}

		[Theory]
		[MemberData(nameof(Exports))]
		public void ImportedExportFillsTheEmptyEntriesThatApplyWritesToTheDevice(string format, string content, string[] expected)
		{
			string file = Path.Combine(_work, "export.csv");
			File.WriteAllText(file, content);
			FaxPhoneBookControl page = new FaxPhoneBookControl(NewDevice());

			Assert.Empty(Import(page, format, file));
			Answering(() => Click(page, "ApplyButton_Click"));
			page.RefreshSettings();

			DataTable table = Field<DataTable>(page, "phoneBookTable");
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], Entry(table, 5 + i));
			Assert.Equal("|", Entry(table, 5 + expected.Length));
		}

		[Fact]
		public void ImportReportsAMissingFileAFileWithoutEntriesAndAMalformedFile()
		{
			FaxPhoneBookControl page = new FaxPhoneBookControl(NewDevice());
			StringFactory strings = ((ViewProcessor)NewDevice()["ViewProcessor"]).StringFactory;
			string missing = Path.Combine(_work, "missing.csv"), empty = Path.Combine(_work, "empty.csv"), malformed = Path.Combine(_work, "malformed.csv");
			File.WriteAllText(empty, "Name,E-mail Address,Home Fax\r\nAnn Lee,ann@example.com,,\r\n");
			File.WriteAllText(malformed, "First Name,Last Name\r\nAnn,Lee,555-0100\r\n");

			Assert.Equal(new[] { string.Format(strings.GetString("res_import_file_not_found"), missing) }, Import(page, "rdoOutlook", missing));
			Assert.Equal(new[] { strings.GetString("res_err_no_import_entries") }, Import(page, "rdoOutlookExpress", empty));
			Assert.Equal(new[] { strings.GetString("res_err_read_import_file") }, Import(page, "rdoOutlook", malformed));
			Assert.Equal("|", Entry(Field<DataTable>(page, "phoneBookTable"), 5));
		}
		[Fact]
		public void PhoneBookPrintsEveryEntryWithoutTheSelectColumnOverAsManyPagesAsItNeeds()
		{
			FaxPhoneBookControl page = new FaxPhoneBookControl(NewDevice());
			PrintDocument document = Field<PrintDocument>(page, "printDocument");
			document.DefaultPageSettings.PaperSize = new PaperSize("Card", 500, 400); // about 13 rows a page
			// what the print dialog's OK sets up before the document prints
			DataGridPrinter printer = new DataGridPrinter(Field<FXDataGrid>(page, "PhoneBookDataGrid"), document,
				Field<DataGridTableStyle>(page, "guidoDataGridTableStyle"), Field<DataTable>(page, "phoneBookTable"), new ArrayList { "Select" });
			page.GetType().GetField("m_dataGridPrinter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, printer);

			int pages;
			string text = Printout.Text(document, out pages);

			Assert.Equal(2, pages);
			Assert.Equal(20, printer.RowCount);
			Assert.Matches(@"\n\s*2\s+Accounts\s+5550163\s", text);
			Assert.Matches(@"\n\s*3\s+Warehouse\s+5550188\s", text);
			Assert.Matches(@"\n\s*20\s", text);
			Assert.DoesNotContain("False", text);
		}
	}
}
