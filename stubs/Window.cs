// Stand-in for the Window class of Sugar's C# binding, which no registry serves: a plain Gtk
// window that keeps the ids the Sugar shell hands to an activity.
namespace Sugar
{
	public class Window : Gtk.Window
	{
		public Window (string title, string activityId, string bundleId) : base (title)
		{
			ActivityId = activityId;
			BundleId = bundleId;
		}

		public string ActivityId { get; }

		public string BundleId { get; }
	}
}
