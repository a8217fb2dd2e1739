using System;
using System.Xml;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.Compact.Samples.CS.CustomEvents
{
	/// <summary>
	/// Appointment with an extra note string, kept in the "customField" XML value.
	/// </summary>
	public class MyEvent : Appointment
	{
		public MyEvent()
			: base()
		{
			// assign default value
			_customField = DateTime.Now.ToString("hh:mm tt");
		}


		private string _customField;
		
		/// <summary>
		/// Gets or sets the value of the custom event field.
		/// </summary>
		public string CustomField
		{
			get { return _customField; }
			set { _customField = value; }
		}


		/// <summary>
		/// Saves this item to specified xml element.
		/// </summary>
		/// <param name="element">XML element to save to.</param>
		/// <param name="context">Serializer context.</param>
		public override void SaveTo(XmlElement element, MindFusion.Scheduling.XmlSerializationContext context)
		{
			// Must use the same name LoadFrom reads, or saved notes will not load back.
			context.WriteString(_customField, "customField", element);
			base.SaveTo(element, context);
		}

		/// <summary>
		/// Loads this item from the specified xml element.
		/// </summary>
		/// <param name="element">An xml element to load from.</param>
		/// <param name="context">Serializer context.</param>
		public override void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			_customField = context.ReadString("customField", element);
			base.LoadFrom(element, context);
		}
	}
}
