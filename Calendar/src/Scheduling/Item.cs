using System;
using System.ComponentModel;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Base class of schedule items: a time span with texts, references, appearance and an
	/// optional recurrence. Derived classes override the properties' setters and call the
	/// matching Set method, which stores the value.
	/// </summary>
	public abstract class Item
	{
		/// <summary>
		/// Initializes a new item with a new unique id.
		/// </summary>
		public Item()
		{
			id = Guid.NewGuid().ToString();
		}

		#region Properties
		/// <summary>
		/// The id of the item; occurrences of a recurring item share their master's id.
		/// </summary>
		public virtual string Id
		{
			get { return id; }
			set { SetId(value); }
		}

		/// <summary>
		/// Specifies whether users are forbidden to modify the item.
		/// </summary>
		public virtual bool Locked
		{
			get { return locked; }
			set { SetLocked(value); }
		}

		/// <summary>
		/// The start time of the item.
		/// </summary>
		public virtual DateTime StartTime
		{
			get { return startTime; }
			set { SetStartTime(value); }
		}

		/// <summary>
		/// The end time of the item.
		/// </summary>
		public virtual DateTime EndTime
		{
			get { return endTime; }
			set { SetEndTime(value); }
		}

		/// <summary>
		/// Specifies whether users are allowed to change the item's start time.
		/// </summary>
		public virtual bool AllowChangeStart
		{
			get { return allowChangeStart; }
			set { SetAllowChangeStart(value); }
		}

		/// <summary>
		/// Specifies whether users are allowed to change the item's end time.
		/// </summary>
		public virtual bool AllowChangeEnd
		{
			get { return allowChangeEnd; }
			set { SetAllowChangeEnd(value); }
		}

		/// <summary>
		/// Specifies whether users are allowed to move the item.
		/// </summary>
		public virtual bool AllowMove
		{
			get { return allowMove; }
			set { SetAllowMove(value); }
		}

		/// <summary>
		/// The header text of the item; never null.
		/// </summary>
		public virtual string HeaderText
		{
			get { return headerText; }
			set { SetHeaderText(value); }
		}

		/// <summary>
		/// The description text of the item; never null.
		/// </summary>
		public virtual string DescriptionText
		{
			get { return descriptionText; }
			set { SetDescriptionText(value); }
		}

		/// <summary>
		/// The index of the item's image in the calendar's image list.
		/// </summary>
		public virtual int ImageIndex
		{
			get { return imageIndex; }
			set { SetImageIndex(value); }
		}

		/// <summary>
		/// Specifies whether the item is an all-day event.
		/// </summary>
		public virtual bool AllDayEvent
		{
			get { return allDayEvent; }
			set { SetAllDayEvent(value); }
		}

		/// <summary>
		/// The same as HeaderText.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Subject
		{
			get { return HeaderText; }
			set { SetSubject(value); }
		}

		/// <summary>
		/// The same as DescriptionText.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Details
		{
			get { return DescriptionText; }
			set { SetDetails(value); }
		}

		/// <summary>
		/// The reminder of the item, or null.
		/// </summary>
		public virtual Reminder Reminder
		{
			get { return reminder; }
			set { SetReminder(value); }
		}

		/// <summary>
		/// The item's own style; empty (every value unset) by default.
		/// </summary>
		public virtual Style Style
		{
			get { return style; }
			set { SetStyle(value); }
		}

		/// <summary>
		/// The style applied when the item is selected; empty by default.
		/// </summary>
		public virtual Style SelectedStyle
		{
			get { return selectedStyle; }
			set { SetSelectedStyle(value); }
		}

		/// <summary>
		/// Specifies whether the item is visible.
		/// </summary>
		public virtual bool Visible
		{
			get { return visible; }
			set { SetVisible(value); }
		}

		/// <summary>
		/// User value associated with the item; not serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Tag
		{
			get { return tag; }
			set { SetTag(value); }
		}

		/// <summary>
		/// The contacts of the item. The collection itself is changed, not replaced.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ContactCollection Contacts
		{
			get { return contacts; }
		}

		/// <summary>
		/// The resources of the item. The collection itself is changed, not replaced.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ResourceCollection Resources
		{
			get { return resources; }
		}

		/// <summary>
		/// The location of the item, or null.
		/// </summary>
		public virtual Location Location
		{
			get { return location; }
			set { SetLocation(value); }
		}

		/// <summary>
		/// The task the item belongs to, or null.
		/// </summary>
		public virtual Task Task
		{
			get { return task; }
			set { SetTask(value); }
		}

		/// <summary>
		/// The priority of the item; items of higher priority are laid out first.
		/// </summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; OnChanged(); }
		}

		/// <summary>
		/// Specifies whether the item is drawn over the other items.
		/// </summary>
		public bool AlwaysOnTop
		{
			get { return alwaysOnTop; }
			set { alwaysOnTop = value; OnChanged(); }
		}

		/// <summary>
		/// The recurrence pattern of the item, or null. Assigning a recurrence makes the item
		/// its master: the views show the generated occurrences instead of the item. For an
		/// occurrence or exception this is the master's recurrence.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Recurrence Recurrence
		{
			get { return recurrence; }
			set
			{
				if (recurrenceState == RecurrenceState.Occurrence || recurrenceState == RecurrenceState.Exception)
					throw new InvalidOperationException("An occurrence of a recurring item cannot get its own recurrence.");
				if (value == recurrence)
					return;
				if (recurrence != null)
					recurrence.master = null;
				if (value != null && value.master != null)
					value.master.Recurrence = null;
				recurrence = value;
				if (value != null)
					value.master = this;
				recurrenceState = value != null ? RecurrenceState.Master : RecurrenceState.None;
				OnChanged();
			}
		}

		/// <summary>
		/// Whether the item is a recurring master, a generated occurrence, a modified
		/// occurrence (exception) or none of these.
		/// </summary>
		[Browsable(false)]
		public RecurrenceState RecurrenceState
		{
			get { return recurrenceState; }
		}

		/// <summary>
		/// The index of an occurrence or exception in its recurrence (0 for the first
		/// occurrence); -1 for other items.
		/// </summary>
		[Browsable(false)]
		public int OccurrenceIndex
		{
			get { return occurrenceIndex; }
		}
		#endregion

		#region Set methods
		protected void SetId(string value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			id = value;
			OnChanged();
		}

		protected void SetLocked(bool value) { locked = value; OnChanged(); }
		protected void SetStartTime(DateTime value) { startTime = value; OnChanged(); }
		protected void SetEndTime(DateTime value) { endTime = value; OnChanged(); }
		protected void SetAllowChangeStart(bool value) { allowChangeStart = value; OnChanged(); }
		protected void SetAllowChangeEnd(bool value) { allowChangeEnd = value; OnChanged(); }
		protected void SetAllowMove(bool value) { allowMove = value; OnChanged(); }
		protected void SetHeaderText(string value) { headerText = value != null ? value : ""; OnChanged(); }
		protected void SetDescriptionText(string value) { descriptionText = value != null ? value : ""; OnChanged(); }
		protected void SetSubject(string value) { SetHeaderText(value); }
		protected void SetDetails(string value) { SetDescriptionText(value); }
		protected void SetImageIndex(int value) { imageIndex = value; OnChanged(); }
		protected void SetAllDayEvent(bool value) { allDayEvent = value; OnChanged(); }
		protected void SetReminder(Reminder value) { reminder = value; OnChanged(); }
		protected void SetStyle(Style value) { style = value; OnChanged(); }
		protected void SetSelectedStyle(Style value) { selectedStyle = value; OnChanged(); }
		protected void SetVisible(bool value) { visible = value; OnChanged(); }
		protected void SetLocation(Location value) { location = value; OnChanged(); }
		protected void SetTask(Task value) { task = value; OnChanged(); }

		// The tag is not persisted, so assigning it is no modification of an occurrence.
		protected void SetTag(object value) { tag = value; }
		#endregion

		#region Change tracking and occurrences
		/// <summary>
		/// Called after every change. A change to a generated occurrence turns it into an
		/// exception of its recurrence, so it keeps the change; then the schedule holding the
		/// item (or its master) is told.
		/// </summary>
		private void OnChanged()
		{
			if (recurrenceState == RecurrenceState.Occurrence && recurrence != null)
				recurrence.MarkException(this, false);
			Item owner = this;
			if (recurrenceState == RecurrenceState.Exception && recurrence != null && recurrence.master != null)
				owner = recurrence.master;
			if (owner.collection != null)
				owner.collection.OnItemChanged();
		}

		/// <summary>
		/// Creates an occurrence of this master: a copy of the item, of the same class and
		/// with the values of derived classes, that shares the master's collections and styles.
		/// </summary>
		internal Item CreateOccurrence(int index)
		{
			Item result = (Item)MemberwiseClone();
			result.collection = null;
			result.recurrenceState = RecurrenceState.Occurrence;
			result.occurrenceIndex = index;
			return result;
		}

		/// <summary>
		/// Copies the master's item values (not its times) into an occurrence again, so a
		/// cached occurrence follows later changes of the master.
		/// </summary>
		internal void RefreshOccurrence(Item master)
		{
			id = master.id;
			headerText = master.headerText;
			descriptionText = master.descriptionText;
			allDayEvent = master.allDayEvent;
			locked = master.locked;
			allowChangeStart = master.allowChangeStart;
			allowChangeEnd = master.allowChangeEnd;
			allowMove = master.allowMove;
			imageIndex = master.imageIndex;
			priority = master.priority;
			alwaysOnTop = master.alwaysOnTop;
			visible = master.visible;
			style = master.style;
			selectedStyle = master.selectedStyle;
			reminder = master.reminder;
			tag = master.tag;
			contacts = master.contacts;
			resources = master.resources;
			location = master.location;
			task = master.task;
		}

		/// <summary>
		/// Sets the times of a generated occurrence without turning it into an exception.
		/// </summary>
		internal void SetOccurrenceTimes(DateTime start, DateTime end)
		{
			startTime = start;
			endTime = end;
		}

		/// <summary>
		/// Makes an occurrence an exception: it gets its own copies of the collections and
		/// styles, so changing them no longer changes the master.
		/// </summary>
		internal void MakeException()
		{
			recurrenceState = RecurrenceState.Exception;
			contacts = new ContactCollection(contacts);
			resources = new ResourceCollection(resources);
			if (style != null)
				style = style.Clone();
			if (selectedStyle != null)
				selectedStyle = selectedStyle.Clone();
		}

		/// <summary>
		/// The collection of a schedule that holds the item (temporary collections excluded).
		/// </summary>
		internal ItemCollection collection;
		#endregion

		#region Serialization
		/// <summary>
		/// Saves the state of the item to child elements of an XML element.
		/// </summary>
		public virtual void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			SaveItem(element, context);
		}

		/// <summary>
		/// Restores the state of the item from an XML element written by SaveTo. Values
		/// missing from the element keep their current value; a missing reminder, style,
		/// reference or recurrence is cleared.
		/// </summary>
		public virtual void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			LoadItem(element, context);
		}

		/// <summary>
		/// Saves the item's own state (the elements SaveTo(XmlElement) writes for Item, not
		/// those of derived classes) to an XML writer positioned inside the item's element.
		/// </summary>
		public virtual void SaveTo(XmlWriter writer, SerializationContext context)
		{
			XmlElement element = new XmlDocument().CreateElement("item");
			SaveItem(element, XmlSerializationContext.From(context));
			foreach (XmlNode child in element.ChildNodes)
				child.WriteTo(writer);
		}

		/// <summary>
		/// Restores the item's own state written by SaveTo(XmlWriter). The reader is positioned
		/// after the item element's start tag; the item's elements are consumed and the reader
		/// stops at the first element that is not one of them (data of a derived class) or at
		/// the end tag.
		/// </summary>
		public virtual void LoadFrom(XmlReader reader, SerializationContext context)
		{
			XmlDocument document = new XmlDocument();
			XmlElement element = document.CreateElement("item");
			while (reader.MoveToContent() == XmlNodeType.Element &&
				Array.IndexOf(ElementNames, reader.LocalName) >= 0)
			{
				element.AppendChild(document.ReadNode(reader));
			}
			LoadItem(element, XmlSerializationContext.From(context));
		}

		private void SaveItem(XmlElement element, XmlSerializationContext context)
		{
			context.WriteString(id, "id", element);
			context.WriteString(headerText, "headerText", element);
			context.WriteString(descriptionText, "descriptionText", element);
			context.WriteDateTime(startTime, "startTime", element);
			context.WriteDateTime(endTime, "endTime", element);
			context.WriteBool(allDayEvent, "allDayEvent", element);
			context.WriteBool(locked, "locked", element);
			context.WriteBool(allowChangeStart, "allowChangeStart", element);
			context.WriteBool(allowChangeEnd, "allowChangeEnd", element);
			context.WriteBool(allowMove, "allowMove", element);
			context.WriteInt(imageIndex, "imageIndex", element);
			context.WriteInt(priority, "priority", element);
			context.WriteBool(alwaysOnTop, "alwaysOnTop", element);
			context.WriteBool(visible, "visible", element);
			context.WriteStyle(style, "style", element);
			context.WriteStyle(selectedStyle, "selectedStyle", element);
			if (reminder != null)
				reminder.SaveTo(context.AddElement("reminder", element), context);
			context.WriteReferences(contacts, "contacts", "contact", element);
			context.WriteReferences(resources, "resources", "resource", element);
			context.WriteReference(location, "location", element);
			context.WriteReference(task, "task", element);
			if (recurrence != null && recurrenceState == RecurrenceState.Master)
				recurrence.SaveTo(context.AddElement("recurrence", element), context);
		}

		private void LoadItem(XmlElement element, XmlSerializationContext context)
		{
			string text = context.ReadString("id", element);
			if (text != null)
				SetId(text);
			text = context.ReadString("headerText", element);
			if (text != null)
				SetHeaderText(text);
			text = context.ReadString("descriptionText", element);
			if (text != null)
				SetDescriptionText(text);
			SetStartTime(context.ReadDateTime("startTime", element, startTime));
			SetEndTime(context.ReadDateTime("endTime", element, endTime));
			SetAllDayEvent(context.ReadBool("allDayEvent", element, allDayEvent));
			SetLocked(context.ReadBool("locked", element, locked));
			SetAllowChangeStart(context.ReadBool("allowChangeStart", element, allowChangeStart));
			SetAllowChangeEnd(context.ReadBool("allowChangeEnd", element, allowChangeEnd));
			SetAllowMove(context.ReadBool("allowMove", element, allowMove));
			SetImageIndex(context.ReadInt("imageIndex", element, imageIndex));
			Priority = context.ReadInt("priority", element, priority);
			AlwaysOnTop = context.ReadBool("alwaysOnTop", element, alwaysOnTop);
			SetVisible(context.ReadBool("visible", element, visible));
			// An item always has styles; an unsaved (empty) style loads as an empty one.
			SetStyle(context.ReadStyle("style", element) ?? new Style());
			SetSelectedStyle(context.ReadStyle("selectedStyle", element) ?? new Style());

			XmlElement child = context.GetElement("reminder", element);
			Reminder loadedReminder = null;
			if (child != null)
			{
				loadedReminder = new Reminder();
				loadedReminder.LoadFrom(child, context);
			}
			SetReminder(loadedReminder);

			context.ReadReferences(contacts, typeof(Contact), "contacts", element);
			context.ReadReferences(resources, typeof(Resource), "resources", element);
			SetLocation((Location)context.ReadReference(typeof(Location), "location", element));
			SetTask((Task)context.ReadReference(typeof(Task), "task", element));

			// The recurrence comes last: its exceptions are copies of the loaded master. An
			// exception being loaded keeps its master's recurrence.
			if (recurrenceState == RecurrenceState.Master || recurrenceState == RecurrenceState.None)
			{
				child = context.GetElement("recurrence", element);
				Recurrence = null;
				if (child != null)
				{
					Recurrence loadedRecurrence = new Recurrence();
					Recurrence = loadedRecurrence;
					loadedRecurrence.LoadFrom(child, context);
				}
			}
		}

		/// <summary>
		/// The names of the elements Item writes.
		/// </summary>
		private static readonly string[] ElementNames = new string[]
		{
			"id", "headerText", "descriptionText", "startTime", "endTime", "allDayEvent", "locked",
			"allowChangeStart", "allowChangeEnd", "allowMove", "imageIndex", "priority", "alwaysOnTop",
			"visible", "style", "selectedStyle", "reminder", "contacts", "resources", "location", "task",
			"recurrence"
		};
		#endregion

		#region Fields
		private string id;
		private bool locked;
		private DateTime startTime;
		private DateTime endTime;
		private bool allowChangeStart = true;
		private bool allowChangeEnd = true;
		private bool allowMove = true;
		private string headerText = "";
		private string descriptionText = "";
		private int imageIndex;
		private bool allDayEvent;
		private Reminder reminder;
		private Style style = new Style();
		private Style selectedStyle = new Style();
		private bool visible = true;
		private object tag;
		private ContactCollection contacts = new ContactCollection();
		private ResourceCollection resources = new ResourceCollection();
		private Location location;
		private Task task;
		private int priority;
		private bool alwaysOnTop;
		private Recurrence recurrence;
		private RecurrenceState recurrenceState = RecurrenceState.None;
		private int occurrenceIndex = -1;
		#endregion
	}
}
