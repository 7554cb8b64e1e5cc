using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// The forms and controls built from their .resx the way InitializeComponent builds them.
	/// </summary>
	public class ViewResourcesTests
	{
		[Fact]
		public void EveryViewBuildsFromTheResourcesNamedAfterIt()
		{
			Assembly toolkit = typeof(Toolkit.FrameworkTools.OOVButton).Assembly;
			int built = 0;
			foreach (Type type in toolkit.GetTypes())
			{
				if (!typeof(Control).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null
					|| type.GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null) continue;
				// Throws when the resources are not named after the class (MissingManifestResourceException)
				// or a key is missing (a null unboxed to Size, Point, bool ...).
				// (neither disposed nor finalized: some views only dispose what their full constructor set up)
				Control view = (Control)Activator.CreateInstance(type);
				GC.SuppressFinalize(view);
				Assert.True(view.Controls.Count > 0 || view is ButtonBase, type.Name + " shows no controls");
				built++;
			}
			Assert.True(built >= 2);
		}
	}
}
