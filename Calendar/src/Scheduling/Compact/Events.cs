/*
 * Declares an initialization interface and the delegate types for item, date, resource and
 * custom-draw events in this namespace; each delegate takes the sender and a typed argument
 * object.
 */
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// This interface has the same name as System.ComponentModel.ISupportInitialize, so files that
	/// import both namespaces must qualify it.
	/// </summary>
	public interface ISupportInitialize
	{
		void BeginInit();
		void EndInit();
	}

	/// <summary>
	/// MindFusion.Scheduling declares a delegate with this same name, so code using both namespaces
	/// must qualify it.
	/// </summary>
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemMouseEventHandler(object sender, ItemMouseEventArgs e);
	public delegate void ItemConfirmEventHandler(object sender, ItemConfirmEventArgs e);
	public delegate void ItemSelectionEventHandler(object sender, ItemSelectionEventArgs e);
	public delegate void ItemModifiedEventHandler(object sender, ItemModifiedEventArgs e);
	public delegate void ItemEditConfirmEventHandler(object sender, ItemEditConfirmEventArgs e);
	public delegate void RecurringItemConfirmEventHandler(object sender, RecurringItemConfirmEventArgs e);
	public delegate void ItemModifyConfirmEventHandler(object sender, ItemModifyConfirmEventArgs e);
	public delegate void ResourceDateEventHandler(object sender, ResourceDateEventArgs e);
	public delegate void DateEventHandler(object sender, DateEventArgs e);
	public delegate void DateChangedEventHandler(object sender, DateChangedEventArgs e);
	/// <summary>
	/// Unlike the others, this delegate's name has no EventHandler suffix.
	/// </summary>
	public delegate void CustomDraw(object sender, CustomDrawArgs e);
}
