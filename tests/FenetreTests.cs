/*
 * Drives the game window through real Gtk: tests build a MainWindow directly or through the
 * assembly's entry point, reach its private fields by reflection, send button presses through the
 * X server, and drain pending events before asserting on image names and label text. Dispose
 * destroys every MainWindow toplevel, and xUnit calls it after each test, so the next test starts
 * with none; tests that launch twice call it in between so Lance's Single() finds exactly one
 * window.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Gtk;
using Xunit;

// Gtk n'est pas sûr entre fils : les tests passent un à un.
[assembly: CollectionBehavior (DisableTestParallelization = true, MaxParallelThreads = 1)]

public class FenetreTests : IDisposable
{
	[DllImport ("libgdk-x11-2.0.so.0")]
	static extern bool gdk_test_simulate_button (IntPtr window, int x, int y, uint button, Gdk.ModifierType modifiers, Gdk.EventType type);

	static T Champ<T> (MainWindow win, string nom)
	{
		// Reads a non-public instance field by name, so renaming that field in MainWindow breaks
		// these tests only at run time.
		return (T) typeof (MainWindow).GetField (nom, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (win);
	}

	static void Attendre ()
	{
		// Runs the main loop until no event is pending, so handlers set off by a click or by
		// startup have run before anything is asserted.
		while (Application.EventsPending ())
			Application.RunIteration ();
	}

	static MainWindow Fenetre ()
	{
		Application.Init ();
		MainWindow win = new MainWindow ("", "");
		Attendre ();
		return win;
	}

	static Image Case (MainWindow win, int i, int j)
	{
		return Champ<Image[,]> (win, "images") [i, j];
	}

	// Un clic du bouton 1, passé par le serveur X, au milieu de w en largeur, à dy de son haut.
	static void Clic (MainWindow win, Widget w, int dy)
	{
		Gdk.Rectangle a = w.Allocation;
		// The allocation is used as coordinates in the toplevel's Gdk window; with dy 64 the press
		// lands 64 pixels below the top of the widget.
		gdk_test_simulate_button (win.GdkWindow.Handle, a.X + a.Width / 2, a.Y + dy, 1, 0, Gdk.EventType.ButtonPress);
		Attendre ();
	}

	static string[] Plateau (MainWindow win)
	{
		// Enumerating a two-dimensional array goes row by row, so index 3 here is cell [1, 0].
		return Champ<Image[,]> (win, "images").Cast<Image> ().Select (image => image.Name).ToArray ();
	}

	// Lance Main ; action reçoit la fenêtre dans Application.Run. Vrai si Main rend la main avant
	// la garde de 5 s.
	static bool Lance (string[] args, Action<MainWindow> action)
	{
		bool fini = true;
		// Returning false makes the idle callback run once, inside Application.Run; Single throws
		// unless exactly one MainWindow toplevel exists.
		GLib.Idle.Add (() => { action (Window.ListToplevels ().OfType<MainWindow> ().Single ()); return false; });
		// If the action does not end Run, the guard clears fini and quits the loop after 5000 ms.
		uint garde = GLib.Timeout.Add (5000, () => { fini = false; Application.Quit (); return false; });
		typeof (MainWindow).Assembly.EntryPoint.Invoke (null, new object[] { args });
		// The guard is removed so it cannot fire during a later test's loop.
		GLib.Source.Remove (garde);
		return fini;
	}

	[Fact]
	public void MainOuvreLaFenetreVideAvecLesIds ()
	{
		MainWindow win = null;
		Assert.True (Lance (new[] { "-sugarActivityId", "A", "-sugarBundleId", "B" }, w => { win = w; Application.Quit (); }));
		Assert.Equal (("A", "B"), (win.ActivityId, win.BundleId));
		Assert.All (Plateau (win), nom => Assert.Equal ("Vide", nom));
		Assert.Equal ("Cliquer sur la case de votre choix", Champ<Label> (win, "label1").Text);
		Dispose ();

		// With "-sugarBundleId" given no value, BundleId is expected to be an empty string.
		Assert.True (Lance (new[] { "-sugarActivityId", "A", "-sugarBundleId" }, w => { win = w; Application.Quit (); }));
		Assert.Equal (("A", ""), (win.ActivityId, win.BundleId));
	}

	[Fact]
	public void UnClicPoseLaCroixEtRondRepond ()
	{
		MainWindow win = Fenetre ();
		Clic (win, Case (win, 0, 0), 64);
		Assert.Equal ("Croix", Case (win, 0, 0).Name);
		Assert.Single (Plateau (win), "Rond");
		Assert.Equal ("Rejouer", Champ<Label> (win, "label1").Text);

		string[] avant = Plateau (win);
		// A second click on the occupied cell must leave the whole board unchanged.
		Clic (win, Case (win, 0, 0), 64);
		Assert.Equal (avant, Plateau (win));
	}

	[Fact]
	public void LeClicMarqueLaCaseSousLePointeurEtRienACote ()
	{
		MainWindow win = Fenetre ();
		Label label = Champ<Label> (win, "label1");
		Clic (win, label, label.Allocation.Height / 2);
		Assert.All (Plateau (win), nom => Assert.Equal ("Vide", nom));
		Assert.Equal ("Cliquer sur la case de votre choix", label.Text);

		// Pressing 3 pixels above the bottom edge of cell (1, 0) must mark that cell and not the
		// one below it.
		Clic (win, Case (win, 1, 0), Case (win, 1, 0).Allocation.Height - 3);
		Assert.Equal ("Croix", Case (win, 1, 0).Name);
	}

	[Fact]
	public void ApresLaFinLesClicsAttendentUnNouveauJeu ()
	{
		MainWindow win = Fenetre ();
		foreach (var (i, j) in new[] { (0, 0), (0, 1), (1, 0) })
			Clic (win, Case (win, i, j), 64);
		Assert.Equal ("Rond gagne", Champ<Label> (win, "label1").Text);
		string[] fin = Plateau (win);
		// Once the label shows a result, a click on a free cell must change nothing.
		Clic (win, Case (win, 2, 2), 64);
		Assert.Equal (fin, Plateau (win));

		Champ<Gtk.Action> (win, "mediaPlayAction").Activate ();
		Assert.All (Plateau (win), nom => Assert.Equal ("Vide", nom));
		Assert.Equal ("Cliquer sur la case de votre choix", Champ<Label> (win, "label1").Text);
		Clic (win, Case (win, 2, 2), 64);
		Assert.Equal ("Croix", Case (win, 2, 2).Name);
	}

	[Fact]
	public void StopEtFermerFinissentApplicationRun ()
	{
		Assert.True (Lance (new string[0], win => Champ<Gtk.Action> (win, "stopAction").Activate ()));
		Dispose ();
		// A delete event sent to the window must end Run just as the stop action does.
		Assert.True (Lance (new string[0], win => win.ProcessEvent (Gdk.EventHelper.New (Gdk.EventType.Delete))));
	}

	public void Dispose ()
	{
		foreach (MainWindow win in Window.ListToplevels ().OfType<MainWindow> ())
			win.Destroy ();
	}
}
