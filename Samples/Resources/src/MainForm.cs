/*
 * Shows a calendar in resource view grouped by contact, using the three contacts that
 * InitializeComponent adds, and fills it with twenty random appointments, each booked to one of
 * them. Right-clicking an appointment opens ResourceForm on it. Right-clicking a date in a
 * contact's row opens ResourceForm for a new booking of that contact on that date.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;

namespace MindFusion.Scheduling.Compact.Samples.CS.Resources
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private Calendar _calendar;
		/// <summary>
		/// Only components is disposed here, and it stays null in this form, since
		/// InitializeComponent never assigns it.
		/// </summary>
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
			MindFusion.Scheduling.Contact contact1 = new Contact();
			MindFusion.Scheduling.Contact contact2 = new Contact();
			MindFusion.Scheduling.Contact contact3 = new Contact();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._calendar = new MindFusion.Scheduling.Compact.Calendar();
            this.SuspendLayout();
            // 
            // _calendar
            // 
            contact1.FirstName = "Douglas";
            contact1.Id = "CNT2A652B80-5043-020B-00EA-BEE2585E6F66";
            contact1.LastName = "Clark";
            contact2.FirstName = "Jayna";
            contact2.Id = "CNT602A6963-B447-1F69-032C-CCC652D56375";
            contact2.LastName = "Silversteed";
            contact3.FirstName = "Joe";
            contact3.Id = "CNT57EAB1EB-9444-2CB7-0167-7CF23A3F4228";
            contact3.LastName = "Timberwood";
            this._calendar.Contacts.Add(contact1);
            this._calendar.Contacts.Add(contact2);
            this._calendar.Contacts.Add(contact3);
            this._calendar.CurrentTime = new System.DateTime(2007, 11, 30, 12, 19, 0, 0);
            this._calendar.CurrentView = MindFusion.Scheduling.Compact.CalendarView.Resources;
            this._calendar.Date = new System.DateTime(2006, 2, 1, 0, 0, 0, 0);
            this._calendar.EndDate = new System.DateTime(2008, 4, 20, 0, 0, 0, 0);
            this._calendar.GroupType = MindFusion.Scheduling.Compact.GroupType.Contacts;
            this._calendar.Location = new System.Drawing.Point(0, 0);
            this._calendar.Name = "_calendar";
            this._calendar.ResourceViewSettings.BottomTimelineSettings.Size = 18;
            this._calendar.ResourceViewSettings.GroupRowHeader = MindFusion.Scheduling.Compact.State.Enabled;
            this._calendar.ResourceViewSettings.LaneSize = 22;
            this._calendar.ResourceViewSettings.MiddleTimelineSettings.Format = "d MMMM";
            this._calendar.ResourceViewSettings.MiddleTimelineSettings.Unit = MindFusion.Scheduling.Compact.TimeUnit.Week;
            this._calendar.ResourceViewSettings.SnapUnit = MindFusion.Scheduling.Compact.TimeUnit.Day;
            this._calendar.ResourceViewSettings.TopTimelineSettings.Format = "MMMM yyyy";
            this._calendar.ResourceViewSettings.TopTimelineSettings.Unit = MindFusion.Scheduling.Compact.TimeUnit.Month;
            this._calendar.Size = new System.Drawing.Size(240, 268);
            this._calendar.TabIndex = 0;
            this._calendar.Theme = MindFusion.Scheduling.Compact.ThemeType.Green;
            this._calendar.ItemClick += new MindFusion.Scheduling.Compact.ItemMouseEventHandler(this._calendar_ItemClick);
            this._calendar.DateClick += new MindFusion.Scheduling.Compact.ResourceDateEventHandler(this._calendar_DateClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this._calendar});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Resources";
            this.ResumeLayout(false);

		}
		#endregion

		public MainForm()
		{
			this.InitializeComponent();
			
            Appointment item = null;
            Random rand = new Random();
            for (int i = 0; i < 20; i++)
            {
                item = new Appointment();
                // rand.Next(10) is 0 to 9, so starts fall 3 to 12 days after Date. With 1 Feb 2006
                // that is 4 to 13 Feb.
                item.StartTime = this._calendar.Date + TimeSpan.FromDays(rand.Next(10) + 3);
                // Each booking lasts 24 to 47 hours.
                item.EndTime = item.StartTime + TimeSpan.FromHours(24 + rand.Next(24));
                item.HeaderText = "Resource " + i.ToString();
                // rand.Next(3) assumes the three contacts added in InitializeComponent.
                item.Contacts.Add(this._calendar.Contacts[rand.Next(3)]);
                this._calendar.Schedule.Items.Add(item);
            }
		}
		
		private void _calendar_ItemClick(object sender, ItemMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this._calendar.ResetDrag();
				ResourceForm f = new ResourceForm(this._calendar, e.Item);
				f.ShowDialog();
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here once the dialog returns.
				f.Dispose();
			}
		}

		private void _calendar_DateClick(object sender, ResourceDateEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this._calendar.ResetDrag();

				// The person comes from the current mouse position. A click outside any person row
				// opens no dialog.
				Contact contact = this._calendar.GetContactAt(this._calendar.PointToClient(MousePosition));
				if (contact == null) return;
				// No item is passed here; instead, Set supplies the clicked date and the person
				// before the dialog opens.
				ResourceForm f = new ResourceForm(this._calendar, null);
				f.Set(e.Date, contact);
				f.ShowDialog();
				f.Dispose();
			}	
		}
	}
}
