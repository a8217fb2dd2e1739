namespace MindFusion.Scheduling.Compact.Samples.CS.CustomEvents
{
	partial class MainForm
	{
		private System.Windows.Forms.MainMenu _mainMenu;
		private Calendar _schedule;
		private System.Windows.Forms.MenuItem _menuFile;
		private System.Windows.Forms.MenuItem _menuSave;
		private System.Windows.Forms.MenuItem _menuLoad;
		private System.Windows.Forms.MenuItem _menuSep;
		private System.Windows.Forms.MenuItem _menuExit;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this._mainMenu = new System.Windows.Forms.MainMenu();
			this._menuFile = new System.Windows.Forms.MenuItem();
			this._menuSave = new System.Windows.Forms.MenuItem();
			this._menuLoad = new System.Windows.Forms.MenuItem();
			this._menuSep = new System.Windows.Forms.MenuItem();
			this._menuExit = new System.Windows.Forms.MenuItem();
			this._schedule = new Calendar();
			this.SuspendLayout();
			// 
			// _mainMenu
			// 
			this._mainMenu.MenuItems.Add(this._menuFile);
			// 
			// _menuFile
			// 
			this._menuFile.MenuItems.Add(this._menuSave);
			this._menuFile.MenuItems.Add(this._menuLoad);
			this._menuFile.MenuItems.Add(this._menuSep);
			this._menuFile.MenuItems.Add(this._menuExit);
			this._menuFile.Text = "File";
			// 
			// _menuSave
			// 
			this._menuSave.Text = "Save";
			this._menuSave.Click += new System.EventHandler(this._menuSave_Click);
			// 
			// _menuLoad
			// 
			this._menuLoad.Text = "Load";
			this._menuLoad.Click += new System.EventHandler(this._menuLoad_Click);
			// 
			// _menuSep
			// 
			this._menuSep.Text = "-";
			// 
			// _menuExit
			// 
			this._menuExit.Text = "Exit";
			this._menuExit.Click += new System.EventHandler(this._menuExit_Click);
			// 
			// _schedule
			// 
			this._schedule.CurrentTime = new System.DateTime(2008, 3, 18, 16, 24, 52, 68);
			this._schedule.CurrentView = CalendarView.Timetable;
			this._schedule.CustomDraw = CustomDrawElements.Custom;
			this._schedule.Date = new System.DateTime(2008, 3, 18, 0, 0, 0, 0);
			this._schedule.EndDate = new System.DateTime(2008, 4, 17, 0, 0, 0, 0);
			this._schedule.Location = new System.Drawing.Point(0, 0);
			this._schedule.Name = "_schedule";
			this._schedule.Size = new System.Drawing.Size(240, 272);
			this._schedule.TabIndex = 0;
			this._schedule.Draw += new CustomDraw(this._schedule_Draw);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this._schedule);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this._mainMenu;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Text = "Custom Events";
			this.ResumeLayout(false);
		}
	}
}
