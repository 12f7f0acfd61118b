/*
 * Minimal Stetic support: Initialize only sets a flag once, and GetActionGroup yields null.
 */
namespace Stetic
{
	internal class Gui
	{
		private static bool initialized = false;

		public Gui ()
		{
		}
		
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}

	internal class ActionGroups
	{
		public ActionGroups ()
		{
		}

		public static Gtk.ActionGroup GetActionGroup (System.Type type)
		{
			// Looks up by the type's full name.
			return GetActionGroup (type.FullName);
		}
		
		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}
	}
}
