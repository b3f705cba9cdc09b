// Stand-in for the InfoPath host that loads form code; InfoPath cannot be had here.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace System.AddIn.Contract.Collections
{
	public interface IRemoteArgumentArrayContract
	{
	}
}

namespace Microsoft.VisualStudio.Tools.Applications.Contract
{
	public class EntryPointAttribute : Attribute
	{
	}
}

namespace Microsoft.Office.InfoPath
{
	public class Application
	{
	}

	public class ClickedEventArgs : EventArgs
	{
	}

	public delegate void ClickedEventHandler(object sender, ClickedEventArgs e);

	public class ButtonEvent
	{
		public event ClickedEventHandler Clicked;

		internal void Click(object sender)
		{
			if (Clicked != null)
			{
				Clicked(sender, new ClickedEventArgs());
			}
		}
	}

	public class ControlEvents
	{
		private Dictionary<string, ButtonEvent> events = new Dictionary<string, ButtonEvent>();

		public object this[string controlId]
		{
			get
			{
				if (!events.ContainsKey(controlId))
				{
					events[controlId] = new ButtonEvent();
				}
				return events[controlId];
			}
		}
	}

	public class EventManager
	{
		public readonly ControlEvents ControlEvents = new ControlEvents();
	}

	public abstract class XmlFormHostItem
	{
		private Application application = new Application();
		private EventManager eventManager = new EventManager();
		private XmlDocument document;

		public XmlFormHostItem(System.AddIn.Contract.Collections.IRemoteArgumentArrayContract initArgs)
		{
		}

		public XmlNamespaceManager NamespaceManager { get; private set; }

		protected abstract string PrimaryCookie { get; }

		protected virtual void OnStartup()
		{
		}

		protected virtual void FinishInitialization()
		{
		}

		protected virtual void OnShutdown()
		{
		}

		protected object GetHostObject(string typeName, string name)
		{
			return typeName == typeof(Application).FullName ? (object)application : eventManager;
		}

		public XPathNavigator CreateNavigator()
		{
			return document.CreateNavigator();
		}

		public void Open(XmlDocument data)
		{
			document = data;
			NamespaceManager = new XmlNamespaceManager(data.NameTable);
			foreach (XmlAttribute attribute in data.DocumentElement.Attributes)
			{
				if (attribute.Prefix == "xmlns")
				{
					NamespaceManager.AddNamespace(attribute.LocalName, attribute.Value);
				}
			}
			OnStartup();
			FinishInitialization();
		}

		public void Click(string controlId)
		{
			((ButtonEvent)eventManager.ControlEvents[controlId]).Click(this);
		}

		public void Close()
		{
			OnShutdown();
		}
	}
}
