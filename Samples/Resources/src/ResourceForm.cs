/*
 * A dialog that edits one calendar item: its header text, its start and end times and a single
 * contact. The constructor that takes a calendar fills the person list from the calendar's
 * contacts. For an existing item, it also copies the item's values into the controls. Set can then
 * preset the dates and the person. When either date box loses focus, its text is checked. OK
 * writes the values back to the item, redraws the calendar and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.Compact.Samples.CS.Resources
{
	/// <summary>
	/// Dialog for adding or editing one booking. A null item means OK creates a new Appointment,
	/// while an existing item is edited in place.
	/// </summary>
	public class ResourceForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox _name;
		private System.Windows.Forms.TextBox _from;
		private System.Windows.Forms.TextBox _to;
		private System.Windows.Forms.Label _lblName;
		private System.Windows.Forms.Label _lblFrom;
		private System.Windows.Forms.Label _lblTo;
		private System.Windows.Forms.Label _lblPerson;
		private System.Windows.Forms.Button _btnOK;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.ComboBox _person;
		
		/// <summary>
		/// Set only by the calendar constructor and read by OK and Set. The parameterless
		/// constructor leaves it null.
		/// </summary>
		private Calendar _calendar;
		/// <summary>
		/// Null while adding. Otherwise OK changes this object directly, so the edits show up
		/// without being added again.
		/// </summary>
		private Item _item;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceForm));
			this._name = new System.Windows.Forms.TextBox();
			this._from = new System.Windows.Forms.TextBox();
			this._to = new System.Windows.Forms.TextBox();
			this._lblName = new System.Windows.Forms.Label();
			this._lblFrom = new System.Windows.Forms.Label();
			this._lblTo = new System.Windows.Forms.Label();
			this._lblPerson = new System.Windows.Forms.Label();
			this._btnOK = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this._person = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// _name
			// 
			this._name.Location = new System.Drawing.Point(64, 40);
			this._name.Name = "_name";
			this._name.Size = new System.Drawing.Size(168, 21);
			this._name.TabIndex = 0;
			// 
			// _from
			// 
			this._from.Location = new System.Drawing.Point(64, 80);
			this._from.Name = "_from";
			this._from.Size = new System.Drawing.Size(168, 21);
			this._from.TabIndex = 1;
			this._from.LostFocus += new System.EventHandler(this._from_LostFocus);
			// 
			// _to
			// 
			this._to.Location = new System.Drawing.Point(64, 112);
			this._to.Name = "_to";
			this._to.Size = new System.Drawing.Size(168, 21);
			this._to.TabIndex = 2;
			this._to.LostFocus += new System.EventHandler(this._to_LostFocus);
			// 
			// _lblName
			// 
			this._lblName.Location = new System.Drawing.Point(8, 43);
			this._lblName.Name = "_lblName";
			this._lblName.Size = new System.Drawing.Size(40, 16);
			this._lblName.Text = "Name:";
			// 
			// _lblFrom
			// 
			this._lblFrom.Location = new System.Drawing.Point(8, 83);
			this._lblFrom.Name = "_lblFrom";
			this._lblFrom.Size = new System.Drawing.Size(40, 16);
			this._lblFrom.Text = "From:";
			// 
			// _lblTo
			// 
			this._lblTo.Location = new System.Drawing.Point(8, 115);
			this._lblTo.Name = "_lblTo";
			this._lblTo.Size = new System.Drawing.Size(40, 16);
			this._lblTo.Text = "To:";
			// 
			// _lblPerson
			// 
			this._lblPerson.Location = new System.Drawing.Point(8, 179);
			this._lblPerson.Name = "_lblPerson";
			this._lblPerson.Size = new System.Drawing.Size(50, 16);
			this._lblPerson.Text = "Person:";
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(64, 224);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new System.Drawing.Size(80, 24);
			this._btnOK.TabIndex = 9;
			this._btnOK.Text = "OK";
			this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(152, 224);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(80, 24);
			this._btnCancel.TabIndex = 10;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
			// 
			// _person
			// 
			this._person.Location = new System.Drawing.Point(64, 176);
			this._person.Name = "_person";
			this._person.Size = new System.Drawing.Size(168, 22);
			this._person.TabIndex = 11;
			// 
			// ResourceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this._person,
				this._btnCancel,
				this._btnOK,
				this._lblPerson,
				this._lblTo,
				this._lblFrom,
				this._lblName,
				this._to,
				this._from,
				this._name});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "ResourceForm";
			this.Text = "Add/Edit Resource";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Leaves the person list empty and _calendar null, so OK always stops at the person check.
		/// </summary>
		public ResourceForm()
		{
			this.InitializeComponent();
		}

		public ResourceForm( Calendar calendar, Item item ) 
		{
			this.InitializeComponent();
			
			// The list is filled in calendar.Contacts order, so a list index is also an index into
			// calendar.Contacts.
			this._person.Items.Clear();
			foreach (Contact c in calendar.Contacts)
			{
				this._person.Items.Add(c.FirstName + " " + c.LastName);
			}

			this._calendar = calendar;
			this._item = item;

			if( this._item != null )
			{
				this._name.Text = this._item.HeaderText;

				// The default ToString format is what DateTime.Parse later reads back, both in the
				// current culture.
				this._from.Text = this._item.StartTime.ToString();
				this._to.Text = this._item.EndTime.ToString();

				// Only the first contact is shown. If it is not in calendar.Contacts, no person is
				// selected, and OK refuses until one is picked.
				if( this._item.Contacts.Count > 0 )
				{
					Contact p = this._item.Contacts[0];
					for( int i = 0; i < this._calendar.Contacts.Count; i++ )
					{
						if( this._calendar.Contacts[i] == p )
						{
							this._person.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		private void _btnOK_Click(object sender, System.EventArgs e)
		{
			// This check comes before any new item is added, so a refused OK leaves the schedule
			// unchanged.
			if (this._person.SelectedIndex == -1)
			{
				MessageBox.Show("Select person!");
				return;
			}

			Item item = this._item;
			if (item == null)
			{
				item = new Appointment();
				// The new item joins the schedule before its fields are filled in. Every later
				// step runs after the person check has passed.
				this._calendar.Schedule.Items.Add(item);
			}
				
			item.HeaderText = this._name.Text;
			try
			{
				// Text that does not parse falls back to the current time.
				item.StartTime = DateTime.Parse(this._from.Text);
			}
			catch
			{
				item.StartTime = DateTime.Now;
			}
			try
			{
				item.EndTime = DateTime.Parse(this._to.Text);
			}
			catch
			{
				item.EndTime = DateTime.Now;
			}
			// Clearing first keeps the booking tied to exactly one person.
			item.Contacts.Clear();
			item.Contacts.Add(this._calendar.Contacts[this._person.SelectedIndex]);

			// Asks the calendar to repaint so that the changed or new item appears.
			this._calendar.Invalidate();
			this.Close();
		}
		
		/// <summary>
		/// Needs the calendar constructor, because it reads _calendar. The end is one day after the
		/// start: 1 Feb 00:00 gives 2 Feb 00:00.
		/// </summary>
		public void Set( DateTime date, Contact c )
		{
			this._from.Text = date.ToString();
			this._to.Text = ( date + TimeSpan.FromDays(1) ).ToString();

			// If c is not in the calendar's contacts, the person selected before stays selected.
			for( int i = 0; i < this._calendar.Contacts.Count; i++ )
			{
				if( this._calendar.Contacts[i] == c )
				{
					this._person.SelectedIndex = i;
					break;
				}
			}
		}

        private void _btnCancel_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		/// <summary>
		/// Runs on focus loss and replaces unparseable text with the current time.
		/// </summary>
		private void ValidateInput( TextBox box )
		{
			try
			{
				DateTime.Parse(box.Text);
			}
			catch
			{
				MessageBox.Show("Invalida date. Resetting to the current date.", "Invalida format");
				box.Text = System.DateTime.Now.ToString();
			}
		}
	
		private void _from_LostFocus(object sender, System.EventArgs e)
		{
			// The sender is the box that lost focus, so one validator serves both date boxes.
			ValidateInput(sender as TextBox);
		}

		private void _to_LostFocus(object sender, System.EventArgs e)
		{
			ValidateInput(sender as TextBox);
		}
	}
}
