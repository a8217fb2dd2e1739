using System;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// A reminder of a schedule item: a message due a time interval before the item starts.
	/// </summary>
	public class Reminder
	{
		public Reminder()
		{
		}

		/// <summary>
		/// The message to show.
		/// </summary>
		public string Message
		{
			get { return message; }
			set { message = value != null ? value : ""; }
		}

		/// <summary>
		/// How long before the item's start the reminder is due.
		/// </summary>
		public TimeSpan TimeInterval
		{
			get { return timeInterval; }
			set { timeInterval = value; }
		}

		/// <summary>
		/// Writes the message and interval elements inside the writer's current element.
		/// </summary>
		public void SaveTo(XmlWriter writer, SerializationContext context)
		{
			writer.WriteElementString("message", message);
			writer.WriteElementString("timeInterval", Convert.FromTimeSpan(timeInterval));
		}

		/// <summary>
		/// Reads the elements SaveTo(XmlWriter) writes, in the same order; the reader is
		/// positioned after the start tag of the enclosing element.
		/// </summary>
		public void LoadFrom(XmlReader reader, SerializationContext context)
		{
			Message = reader.ReadElementString("message");
			timeInterval = Convert.ToTimeSpan(reader.ReadElementString("timeInterval"));
		}

		internal void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			context.WriteString(message, "message", element);
			context.WriteString(Convert.FromTimeSpan(timeInterval), "timeInterval", element);
		}

		internal void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			Message = context.ReadString("message", element);
			string interval = context.ReadString("timeInterval", element);
			if (interval != null)
				timeInterval = Convert.ToTimeSpan(interval);
		}

		private string message = "";
		private TimeSpan timeInterval;
	}
}
