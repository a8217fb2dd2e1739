using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MindFusion.Scheduling.Compact;

namespace Tests
{
	/// <summary>
	/// Drives controls the way a user does: creates them with a window handle, sends mouse and
	/// key events through their protected handlers and renders them to bitmaps.
	/// </summary>
	internal static class Ui
	{
		public static Calendar NewCalendar(CalendarView view, int width, int height)
		{
			Calendar calendar = new Calendar();
			calendar.Size = new Size(width, height);
			calendar.CurrentView = view;
			calendar.CreateControl();
			return calendar;
		}

		private static void Call(Control control, string method, EventArgs args)
		{
			control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic,
				null, new Type[] { args.GetType() }, null).Invoke(control, new object[] { args });
		}

		public static void Down(Control control, Point p, MouseButtons button = MouseButtons.Left)
		{
			Call(control, "OnMouseDown", new MouseEventArgs(button, 1, p.X, p.Y, 0));
		}

		public static void Move(Control control, Point p, MouseButtons button = MouseButtons.Left)
		{
			Call(control, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
		}

		public static void Up(Control control, Point p, MouseButtons button = MouseButtons.Left)
		{
			Call(control, "OnMouseUp", new MouseEventArgs(button, 1, p.X, p.Y, 0));
		}

		/// <summary>Presses at one point, drags through the steps to another and releases.</summary>
		public static void Drag(Control control, Point from, Point to)
		{
			Down(control, from);
			for (int i = 1; i <= 4; i++)
				Move(control, new Point(from.X + (to.X - from.X) * i / 4, from.Y + (to.Y - from.Y) * i / 4));
			Up(control, to);
		}

		public static void Key(Control control, Keys key)
		{
			Call(control, "OnKeyDown", new KeyEventArgs(key));
		}

		public static void Type(Control control, char c)
		{
			Call(control, "OnKeyPress", new KeyPressEventArgs(c));
		}

		public static Bitmap Render(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		public static Point Center(Rectangle r)
		{
			return new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
		}

		/// <summary>Gets a private field of an object, e.g. a form's controls.</summary>
		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary>Calls a private method of an object, e.g. a form's event handler.</summary>
		public static object Invoke(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}
	}
}
