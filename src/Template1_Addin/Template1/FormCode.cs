using System;
using Topaz;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Office.InfoPath;
using System.Xml.XPath;
using SD = System.Drawing;

namespace Template1
{
	#region Form Code Entry Point
	[Microsoft.VisualStudio.Tools.Applications.Contract.EntryPoint]
	public sealed class FormCode : Microsoft.Office.InfoPath.XmlFormHostItem
	{
	private SigPlusNET SigPlusNET1;
	
	// NOTE: The following procedure is required by Microsoft InfoPath.
	// It can be modified using Microsoft InfoPath.
	public void InternalStartup()
	{
		((ButtonEvent)EventManager.ControlEvents["CTRL1_5"]).Clicked += new ClickedEventHandler(CTRL1_5_Clicked);
		((ButtonEvent)EventManager.ControlEvents["CTRL2_5"]).Clicked += new ClickedEventHandler(CTRL2_5_Clicked);
		((ButtonEvent)EventManager.ControlEvents["CTRL3_5"]).Clicked += new ClickedEventHandler(CTRL3_5_Clicked);
	}
	
	public void CTRL1_5_Clicked(object sender, ClickedEventArgs e)
	{
	
		// Each click replaces any earlier instance, so points captured on the previous one can no
		// longer be saved.
		SigPlusNET1 = new SigPlusNET();
		SigPlusNET1.SetTabletState(1);
	
	}
	
	public void CTRL2_5_Clicked(object sender, ClickedEventArgs e)
	{
		
	
		// SigPlusNET1 stays null until the first button is clicked, so saving before capture goes
		// to the message below.
		if (SigPlusNET1 != null && SigPlusNET1.NumberOfTabletPoints() > 0)
		{
			Image im = null;
			// These settings must come before GetSigImage, which renders the captured points into
			// a 250 by 100 image.
			SigPlusNET1.SetImageXSize(250);
			SigPlusNET1.SetImageYSize(100);
			SigPlusNET1.SetJustifyMode(5);
			SigPlusNET1.SetImagePenWidth(7);
			SigPlusNET1.SetImageFileFormat(0);
			
			if (SigPlusNET1.NumberOfTabletPoints() > 0)
			{
				im = SigPlusNET1.GetSigImage();
			}
			else 
			{
				System.Windows.Forms.MessageBox.Show("Please sign the signature pad and try again");
				return;
			}
			
			
			// SelectSingleNode returns null when the field is missing, and DeleteNil would then
			// throw.
			XPathNavigator mcontrol = CreateNavigator().SelectSingleNode("/my:myFields/my:Signature", NamespaceManager);
			// The xsi:nil marker is removed first because an element marked nil cannot carry a
			// value.
			DeleteNil(mcontrol);
			// The field holds the JPEG bytes as Base64 text.
			mcontrol.SetValue(System.Convert.ToBase64String(imageToByteArray(im)));
			
				
			mcontrol = null;  
		  
		}
		else
		{
			System.Windows.Forms.MessageBox.Show("No signature captured!");
		}
	}
	
	public void CTRL3_5_Clicked(object sender, ClickedEventArgs e)
	{

		if (SigPlusNET1 != null)
			SigPlusNET1.ClearTablet();
		XPathNavigator mcontrol = CreateNavigator().SelectSingleNode("/my:myFields/my:Signature", NamespaceManager);
		DeleteNil(mcontrol);
		
		mcontrol.SetValue("");
	
	}
	
		
	public void DeleteNil(XPathNavigator node)
	{
		// When the attribute exists, DeleteSelf removes it and moves the navigator back to the
		// owning element. When it is absent, the navigator never left the element. Either way the
		// caller's navigator ends on the element.
		if (node.MoveToAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance"))
		{
			node.DeleteSelf();
		}
	}
	
	public byte[] imageToByteArray(Image imageIn)
	{
		// Convert the Image to a Byte Array!
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		
		//check to see if there was a problem with conversion
		
		try
		{
			imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
			
		}
		catch 
		{
			System.Windows.Forms.MessageBox.Show("Conversion of image failed");
		}
		
		return ms.ToArray();
	}
		

		#region InfoPath Startup/FinishInitialization/Shutdown
		#region Startup

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		public FormCode(System.AddIn.Contract.Collections.IRemoteArgumentArrayContract initArgs)
			: base(initArgs)
		{
		}
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string PrimaryCookie
		{
			get
			{
				return "XmlForm";
			}
		}

		/// <summary>
		/// Occurs before the form template is loaded.
		/// </summary>
		/// <remarks>
		/// Commands in the form template might have been processed before this event occurs. 
		/// </remarks>
		public event EventHandler Startup;

		/// <summary>
		/// Occurs when the form template is closed.
		/// </summary>
		/// <remarks>
		/// Is raised by Microsoft Office InfoPath and can not be canceled.
		/// </remarks>
		public event EventHandler Shutdown;
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		protected override void OnStartup()
		{
			base.OnStartup();
			
			// EventManager must be set here, because FinishInitialization calls InternalStartup,
			// which reads it.
			Application = (Microsoft.Office.InfoPath.Application)GetHostObject("Microsoft.Office.InfoPath.Application", "Application");
			EventManager = (Microsoft.Office.InfoPath.EventManager)GetHostObject("Microsoft.Office.InfoPath.EventManager", "EventManager");
		}
		#endregion

		#region FinishInitialization
		/// <summary>
		/// Called by Microsoft Office InfoPath after the Form Control has been started.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		protected override void FinishInitialization()
		{
			base.FinishInitialization();
			
			InternalStartup();
			
			
			if (Startup != null)
			{
				Startup(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Shutdown
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		protected override void OnShutdown()
		{
			if (Shutdown != null)
			{
				// Handlers run before the base shutdown, while the form is still available.
				Shutdown(this, EventArgs.Empty);
			}

			base.OnShutdown();
		}
		#endregion
		#endregion

		#region Members
		/// <summary>
		/// The InfoPath application object.
		/// </summary>
		internal Microsoft.Office.InfoPath.Application Application;
		/// <summary>
		/// The InfoPath EventManager object.
		/// </summary>
		internal Microsoft.Office.InfoPath.EventManager EventManager;
		#endregion
	}
	#endregion
}
