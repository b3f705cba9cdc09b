/*
 * Loads the XML file named by the first argument into FormCode and shows a window where left-drags
 * over the panel feed pen points to the signature pad and three buttons pass control IDs to
 * FormCode.Click. On closing, the form code shuts down and the document is written to standard
 * output.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Topaz;

namespace Template1
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			XmlDocument data = new XmlDocument();
			data.PreserveWhitespace = true;
			data.Load(args[0]);
			FormCode formCode = new FormCode(null);
			formCode.Open(data);
			Form window = new Form();
			Panel pad = new Panel();
			pad.BorderStyle = BorderStyle.FixedSingle;
			pad.SetBounds(10, 40, 250, 100);
			pad.MouseMove += delegate(object sender, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Left)
				{
					SigPlusNET.Pen(e.X, e.Y);
				}
			};
			window.Controls.Add(pad);
			string[] controls = { "CTRL1_5", "Sign", "CTRL2_5", "Save", "CTRL3_5", "Clear" };
			for (int i = 0; i < controls.Length; i += 2)
			{
				string controlId = controls[i];
				Button button = new Button();
				button.Text = controls[i + 1];
				// i steps by 2 over the ID and label pairs, so the buttons sit at x 10, 100 and
				// 190.
				button.SetBounds(10 + i * 45, 10, 80, 25);
				button.Click += delegate { formCode.Click(controlId); };
				window.Controls.Add(button);
			}
			window.FormClosed += delegate
			{
				formCode.Close();
				data.Save(Console.Out);
			};
			Application.Run(window);
		}
	}
}
