/*
 * Drives FormCode through the host stub. Most tests open template.xml, click control IDs, feed pen
 * points through SigPlusNET.Pen and check the my:Signature field. SignAndSave clicks CTRL1_5,
 * draws one stroke and clicks CTRL2_5.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Topaz;
using Xunit;

namespace Template1
{
	public class FormCodeTests
	{
		private const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh FormCode.
		/// </summary>
		private FormCode form = new FormCode(null);

		private void Open()
		{
			XmlDocument data = new XmlDocument();
			data.Load("template.xml");
			form.Open(data);
		}

		private XPathNavigator Signature()
		{
			return form.CreateNavigator().SelectSingleNode("/my:myFields/my:Signature", form.NamespaceManager);
		}

		private int MessageBoxesOnClick(string controlId)
		{
			int shown = 0;
			Timer timer = new Timer();
			// The tick runs only while the click pumps messages, as a modal message box does. Each
			// tick closes the first open form and counts it.
			timer.Tick += delegate
			{
				if (Application.OpenForms.Count > 0)
				{
					shown++;
					Application.OpenForms[0].Close();
				}
			};
			timer.Start();
			form.Click(controlId);
			timer.Stop();
			return shown;
		}

		private void SignAndSave()
		{
			Open();
			form.Click("CTRL1_5");
			SigPlusNET.Pen(20, 20);
			SigPlusNET.Pen(200, 80);
			MessageBoxesOnClick("CTRL2_5");
		}

		[Fact]
		public void OpenRaisesStartupAndCloseRaisesShutdown()
		{
			string raised = "";
			form.Startup += delegate { raised += "Startup "; };
			form.Shutdown += delegate { raised += "Shutdown"; };
			Open();
			Assert.Equal("Startup ", raised);
			form.Close();
			Assert.Equal("Startup Shutdown", raised);
		}

		[Fact]
		public void SaveStoresSignatureAsJpeg()
		{
			SignAndSave();
			Bitmap image = new Bitmap(new MemoryStream(Convert.FromBase64String(Signature().Value)));
			Assert.Equal(new Size(250, 100), image.Size);
			Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
			// (110, 50) lies on the stroke from (20, 20) to (200, 80): at x 110, y is 20 + 90 × 60
			// / 180 = 50.
			Assert.True(image.GetPixel(110, 50).GetBrightness() < 0.5f);
			// GetAttribute gives "" when the attribute is absent, so this checks that xsi:nil was
			// removed.
			Assert.Equal("", Signature().GetAttribute("nil", Xsi));
		}

		[Fact]
		public void SaveWithoutSigningShowsMessageAndKeepsNil()
		{
			Open();
			Assert.Equal(1, MessageBoxesOnClick("CTRL2_5"));
			Assert.Equal("true", Signature().GetAttribute("nil", Xsi));
		}

		[Fact]
		public void ClearEmptiesFieldAndPad()
		{
			SignAndSave();
			form.Click("CTRL3_5");
			Assert.Equal("", Signature().Value);
			Assert.Equal(1, MessageBoxesOnClick("CTRL2_5"));
		}
	}
}
