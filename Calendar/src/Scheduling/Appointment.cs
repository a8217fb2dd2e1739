using System;
using System.ComponentModel;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Represents schedule item that is characterized by a start time 
	/// and an end time.
	/// </summary>
	public class Appointment : Item
	{
		/// <summary>
		/// Creates a new instance of the Appointment class.
		/// </summary>
		public Appointment()
		{
		}

		/// <summary>
		/// The id of the appointment.
		/// </summary>
		[Category("Data")]
		[Description("The id of the appointment.")]
		public override string Id
		{
			// Every setter goes through the matching Set method of the base item, so any logic
			// there runs for appointments too.
			set { SetId(value); }
		}

		/// <summary>
		/// Specifies whether users are forbidden to modify this appointment.
		/// </summary>
		[Category("Behavior"), DefaultValue(typeof(bool), "false")]
		[Description("Specifies whether users are forbidden to modify this appointment.")]
		public override bool Locked
		{
			set { SetLocked(value); }
		}


		/// <summary>
		/// The scheduled start time of the appointment.
		/// </summary>
		[Category("Data")]
		[Description("The scheduled start time of the appointment.")]
		public override DateTime StartTime
		{
			set { SetStartTime(value); }
		}

		/// <summary>
		/// The scheduled end time of the appointment.
		/// </summary>
		[Category("Data")]
		[Description("The scheduled end time of the appointment.")]
		public override DateTime EndTime
		{
			set { SetEndTime(value); }
		}

		/// <summary>
		/// Specifies whether users are allowed to change the appointment's 
		/// start time.
		/// </summary>
		[Category("Behavior"), DefaultValue(typeof(bool), "true")]
		[Description("Specifies whether users are allowed to change the appointment's start time.")]
		public override bool AllowChangeStart
		{
			set { SetAllowChangeStart(value); }
		}

		/// <summary>
		/// Specifies whether users are allowed to change the appointment's 
		/// end time.
		/// </summary>
		[Category("Behavior"), DefaultValue(typeof(bool), "true")]
		[Description("Specifies whether users are allowed to change the appointment's end time.")]
		public override bool AllowChangeEnd
		{
			set { SetAllowChangeEnd(value); }
		}

		/// <summary>
		/// Specifies whether users are allowed move the appointment.
		/// </summary>
		[Category("Behavior"), DefaultValue(typeof(bool), "true")]
		[Description("Specifies whether users are allowed move the appointment.")]
		public override bool AllowMove
		{
			set { SetAllowMove(value); }
		}

		/// <summary>
		/// The header text of the appointment.
		/// </summary>
		[Category("Data")]
		[Description("The header text of the appointment.")]
		[DefaultValue(typeof(string), "")]
		public override string HeaderText
		{
			set { SetHeaderText(value); }
		}

		/// <summary>
		/// The description text of the appointment.
		/// </summary>
		[Category("Data")]
		[Description("The description text of the appointment.")]
		[DefaultValue(typeof(string), "")]
		public override string DescriptionText
		{
			set { SetDescriptionText(value); }
		}

		/// <summary>
		/// The index of the image associated with the appointment.
		/// </summary>
		[Category("Data")]
		[Description("The index of the image associated with the appointment.")]
		[DefaultValue(typeof(int), "0")]
		public override int ImageIndex
		{
			set { SetImageIndex(value); }
		}

		/// <summary>
		/// Specifies whether the appointment is an all-day event.
		/// </summary>
		[Category("Data")]
		[DefaultValue(typeof(bool), "false")]
		[Description("Specifies whether the appointment is an all-day event.")]
		public override bool AllDayEvent
		{
			set { SetAllDayEvent(value); }
		}

		#region Iteration II Compatibility
		/// <summary>
		/// The subject of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Subject
		{
			set { SetSubject(value); }
		}

		/// <summary>
		/// The details of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Details
		{
			set { SetDetails(value); }
		}

		/// <summary>
		/// The attendees of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContactCollection Attendees
		{
			// Attendees has only a getter. Callers change the collection itself rather than
			// replacing it. It is the same collection as Contacts.
			get { return Contacts; }
		}

		/// <summary>
		/// The reminder of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Reminder Reminder 
		{
			set { SetReminder(value); }
		}
		#endregion
		/// <summary>
		/// The style associated with the appointment.
		/// </summary>
		[Category("Appearance")]
		[Description("The style associated with the appointment.")]
		public override Style Style
		{
			set { SetStyle(value); }
		}

		/// <summary>
		/// The style applied to the appointment when it is selected.
		/// </summary>
		[Category("Appearance")]
		[Description("The style applied to the appointment when it is selected.")]
		public override Style SelectedStyle
		{
			set { SetSelectedStyle(value); }
		}

		/// <summary>
		/// Specifies whether the appointment is visible.
		/// </summary>
		public override bool Visible
		{
			set { SetVisible(value); }
		}

		/// <summary>
		/// User value associated with this object. 
		/// This property is not serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object Tag
		{
			// The Tag value is hidden from the designer and, as documented above, is not
			// serialized, so it is lost after a save and load.
			set { SetTag(value); }
		}

		#region Iteration II Compatibility
		/// <summary>
		/// The attendees of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ContactCollection Contacts 
		{
			get { return base.Contacts; }
		}

		/// <summary>
		/// The resources of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ResourceCollection Resources
		{
			get { return base.Resources; }
		}

		/// <summary>
		/// The location of the appointment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Location Location
		{
			set { SetLocation(value); }
		}

		/// <summary>
		/// The task the appointment belongs to.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Task Task
		{
			set { SetTask(value); }
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Saves the state of the schedule item to an XML element.
		/// </summary>
		public override void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			// The base item state is written first. Any appointment-specific data must follow it,
			// and LoadFrom must read in the same order.
			base.SaveTo(element, context);
		}

		/// <summary>
		/// Saves the state of the schedule item to an XML format stream.
		/// </summary>
		public override void SaveTo(XmlWriter writer, SerializationContext context)
		{
			// In a streamed XmlWriter the order is fixed. LoadFrom(XmlReader) must consume the
			// base data first, exactly as it is written here.
			base.SaveTo(writer, context);
		}

		/// <summary>
		/// Restores the state of the schedule item from an XML element.
		/// </summary>
		public override void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			base.LoadFrom(element, context);
		}

		/// <summary>
		/// Restores the state of the schedule item from an XML format stream.
		/// </summary>
		public override void LoadFrom(XmlReader reader, SerializationContext context)
		{
			// This mirrors SaveTo(XmlWriter): the base state is read first, so the reader sits
			// past it before any derived data is read.
			base.LoadFrom(reader, context);
		}
		#endregion
	}
}
