using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
			string source = Path.Combine((string)Preferences.GetValue("ProductsDirectory"), "CM2600");
			_work = Path.Combine(Path.GetTempPath(), "phonebook-" + Guid.NewGuid().ToString("N"));
			_productDir = Path.Combine(_work, "CM2600");
			Directory.CreateDirectory(_productDir);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(_productDir, Path.GetFileName(file)));
			File.Copy(Path.Combine(source, "CM2600_StandIn.xml"), Path.Combine(_productDir, "CM2600.xml"), true);
		}

		public void Dispose()
		{
			string error;
			AppUtilities.SetDynamicElements(NewDevice(), new NameValueCollection { { "RestoreFactorySettings", "1" } }, out error);
			Directory.Delete(_work, true);
		}

		private ClientDevice NewDevice()
		{
			ClientDevice device = new ClientDevice(_productDir, new DeviceInfo("CM2600", "Vellora CM2600 Series PCL 6", "Vellora CM2600 MFP", "USB001"));
			ViewProcessor view = new ViewProcessor(device, "CM2600");
			Assert.True(view.InitializeView(device.ModelName));
			device.Add("ViewProcessor", view);
			return device;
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
	}
}
