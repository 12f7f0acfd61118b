/*
 * Builds the window's widgets: a toolbar with play and stop actions on top, a 3x3 table in the
 * middle and a centered prompt label below, stacked in a vertical box. Build leaves the table
 * empty. After the tree is shown, it connects window close, mouse presses and both actions'
 * Activated events to their handlers.
 */
using System;
using Gtk;
using Pango;
using Sugar;

public partial class MainWindow: Sugar.Window
{
	
	private Gtk.UIManager UIManager;
	
	private Gtk.Action mediaPlayAction;
	
	private Gtk.Action stopAction;
	
	private Gtk.VBox vbox1;
	
	private Gtk.Toolbar toolbar1;
	
	private Gtk.Table table1;
	
	private Gtk.Label label1;
	
	protected virtual void Build ()
	{
		Stetic.Gui.Initialize (this);
		// Widget MainWindow
		this.UIManager = new Gtk.UIManager ();
		// The action names must match the action attributes in the UI string passed to
		// AddUiFromString, or the toolbar items are not bound to these actions.
		Gtk.ActionGroup w1 = new Gtk.ActionGroup ("Default");
		this.mediaPlayAction = new Gtk.Action ("mediaPlayAction", null, null, "gtk-media-play");
		w1.Add (this.mediaPlayAction, null);
		this.stopAction = new Gtk.Action ("stopAction", null, null, "gtk-stop");
		w1.Add (this.stopAction, null);
		this.UIManager.InsertActionGroup (w1, 0);
		// Adding the manager's accelerator group lets the actions' keyboard accelerators work in
		// this window.
		this.AddAccelGroup (this.UIManager.AccelGroup);
		// Without ButtonPressMask the window receives no button presses, and OnButtonPressEvent
		// never runs.
		this.Events = Gdk.EventMask.ButtonPressMask;
		this.Name = "MainWindow";
		this.Title = Mono.Unix.Catalog.GetString ("MainWindow");
		this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
		// Container child MainWindow.Gtk.Container+ContainerChild
		this.vbox1 = new Gtk.VBox ();
		this.vbox1.Name = "vbox1";
		this.vbox1.Spacing = 6;
		// Container child vbox1.Gtk.Box+BoxChild
		this.UIManager.AddUiFromString ("<ui><toolbar name='toolbar1'><toolitem name='mediaPlayAction' action='mediaPlayAction'/><toolitem name='stopAction' action='stopAction'/></toolbar></ui>");
		// The path "/toolbar1" must match the toolbar name in the UI string.
		this.toolbar1 = ((Gtk.Toolbar)(this.UIManager.GetWidget ("/toolbar1")));
		this.toolbar1.Name = "toolbar1";
		this.toolbar1.ShowArrow = false;
		this.toolbar1.ToolbarStyle = Gtk.ToolbarStyle.Icons;
		this.toolbar1.IconSize = Gtk.IconSize.LargeToolbar;
		this.vbox1.Add (this.toolbar1);
		Gtk.Box.BoxChild w3 = ((Gtk.Box.BoxChild)(this.vbox1[this.toolbar1]));
		w3.Position = 0;
		// With Expand and Fill off, the toolbar keeps its natural height. The table, added with
		// default packing, takes the spare space.
		w3.Expand = false;
		w3.Fill = false;
		// Container child vbox1.Gtk.Box+BoxChild
		this.table1 = new Gtk.Table (((uint)(3)), ((uint)(3)), false);
		this.table1.Name = "table1";
		this.table1.RowSpacing = ((uint)(6));
		this.table1.ColumnSpacing = ((uint)(6));
		this.vbox1.Add (this.table1);
		Gtk.Box.BoxChild w4 = ((Gtk.Box.BoxChild)(this.vbox1[this.table1]));
		w4.Position = 1;
		// Container child vbox1.Gtk.Box+BoxChild
		this.label1 = new Gtk.Label ();
		this.label1.Name = "label1";
		this.label1.LabelProp = Mono.Unix.Catalog.GetString ("Cliquer sur la case de votre choix");
		this.label1.UseMarkup = true;
		this.label1.Justify = Gtk.Justification.Center;
		this.vbox1.Add (this.label1);
		Gtk.Box.BoxChild w5 = ((Gtk.Box.BoxChild)(this.vbox1[this.label1]));
		w5.Position = 2;
		w5.Expand = false;
		w5.Fill = false;
		this.Add (this.vbox1);
		// ShowAll on the child makes every nested widget visible, not just the box.
		if ((this.Child != null)) {
			this.Child.ShowAll ();
		}
		this.DefaultWidth = 400;
		this.DefaultHeight = 300;
		this.Show ();
		this.DeleteEvent += new Gtk.DeleteEventHandler (this.OnDeleteEvent);
		this.ButtonPressEvent += new Gtk.ButtonPressEventHandler (this.OnButtonPressEvent);
		this.mediaPlayAction.Activated += new System.EventHandler (this.OnMediaPlayActionActivated);
		this.stopAction.Activated += new System.EventHandler (this.OnStopActionActivated);
	}
}
