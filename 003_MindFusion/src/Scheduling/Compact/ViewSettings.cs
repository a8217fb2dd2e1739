using System;

using MindFusion.Drawing;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	///   Base class for all view's settings.
	/// </summary>
	public abstract class ViewSettings
	{
		/// <summary>
		///   Initializes a new instance of the ViewSettings class.
		/// </summary>
		public ViewSettings() {}

		/// <summary>
		///   Gets or sets an object that defines the appearance of calendar
		///   elements.
		/// </summary>
		public abstract Style Style { get; set; }

		/// <summary>
		///   Occurs when a member of the settings object has changed.
		/// </summary>
		/// <remarks>
		///   The event can occur when any of the settings has changed.
		/// </remarks>
		public event EventHandler SettingsChanged
		{
            // Custom add and remove accessors take the place of the compiler-generated delegate
            // field, so handlers are stored only where these bodies put them.
            add { }
            remove { }
		}
	}
}
