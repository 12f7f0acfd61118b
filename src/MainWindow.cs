using System;
using Gtk;
using Pango;
using Sugar;

public partial class MainWindow : Sugar.Window
{
	private Morpion.Morpion m;
	private Gdk.Pixbuf pixVide;
	private Gdk.Pixbuf pixCroix;
    private Gdk.Pixbuf pixRond;
	private Gtk.Image[,] images;
	private bool bJeuxEnCours;

	#region Constructeur
	/// <summary>
	/// Constructeur
	/// </summary>
    public MainWindow (string activityId, string bundleId) : base ("Morpion", activityId, bundleId)
	{
		// Set up the translation catalogue before Build, since Build already asks it for strings.
		Mono.Unix.Catalog.Init ("MorpionSugar", "./locale");
		Build ();

		//Chargement des images
		pixVide = new Gdk.Pixbuf (System.IO.Path.Combine ( System.AppDomain.CurrentDomain.BaseDirectory, "./Vide.png"));
		pixRond = new Gdk.Pixbuf (System.IO.Path.Combine ( System.AppDomain.CurrentDomain.BaseDirectory, "./Rond.png"));
		pixCroix = new Gdk.Pixbuf (System.IO.Path.Combine ( System.AppDomain.CurrentDomain.BaseDirectory, "./Croix.png"));

		//Création des images
		images = new Gtk.Image [3, 3];
		
		for (uint i = 0; i < 3; i++)
		{
			for (uint j = 0; j < 3; j++)
			{
				images [i, j] = new Gtk.Image ();
				images [i, j].PixelSize = 128;
				// Column i and row j of the table hold images[i, j], which matches how the click
				// handler maps X to i and Y to j.
				this.table1.Attach (images [i, j], i, i + 1, j, j + 1);
			}	
		}
		this.label1.Style.FontDescription.Size = 600;

		/// Création du jeu
		NouveauJeu ();
    }
	#endregion

	#region Méthodes dans le constructeur

	/// <summary>
	/// Replaces the board with an empty one and unblocks clicks, so it serves both at startup and
	/// as the restart action.
	/// </summary>
	private void NouveauJeu()
	{
		m = new Morpion.Morpion ();
		MAJ ();
		bJeuxEnCours = true;
		label1.Text = Mono.Unix.Catalog.GetString ( "Cliquer sur la case de votre choix");
		label1.Layout.FontDescription = FontDescription.FromString("Tahoma 15");
	}

	

    protected void OnDeleteEvent (object sender, DeleteEventArgs a)
    {
        Gtk.Application.Quit ();
        // Marks the delete event as handled after the main loop has been asked to stop.
        a.RetVal = true;
    }

	protected virtual void OnShown (object sender, System.EventArgs e)
	{
	}

	//MAJ du jeu dans le GUI
	private void MAJ()
	{
		for (uint i = 0; i < 3; i++)
		{
			for (uint j = 0; j < 3; j++)
			{
				// Every square is reset on each refresh, so the grid always mirrors the board and
				// never the previous game.
				switch ( m.Donne ((int) i, (int) j) )
                {
					case Morpion.Morpion.Etat.Vide : images [i, j].Name = "Vide";
					images [i, j].Pixbuf = pixVide;
                    break;

					case Morpion.Morpion.Etat.Croix : images [i, j].Name = "Croix";
					images [i, j].Pixbuf = pixCroix;
                    break;

					case Morpion.Morpion.Etat.Rond : images [i, j].Name = "Rond";
					images [i, j].Pixbuf = pixRond;
                    break;
                }
			}	
		}

		// Shows the images that were only just attached to the table.
		table1.ShowAll ();
    }
	#endregion

	#region Gestion du clic
	protected virtual void OnButtonPressEvent (object o, Gtk.ButtonPressEventArgs args)
	{
		// After a win, loss or draw, clicks are ignored until NouveauJeu runs again.
		if ( !bJeuxEnCours ) //Pour l'instant je bloque les clics sur le jeu quand il est terminé
			return;
		
		// Only table1's area counts, in the same window coordinates as the event: a click beside
		// the board (toolbar, label) marks nothing.
		Gdk.Rectangle zone = table1.Allocation;
		int abcisse = (int)args.Event.X - zone.X;
		int ordonnee = (int)args.Event.Y - zone.Y;
		int x = zone.Width, y = zone.Height;//Taille de la table
		if (abcisse < 0 || ordonnee < 0 || abcisse >= x || ordonnee >= y)
			return;
		// A taken square is no move: Croix clicks again and Rond does not play.
		if (m.Donne (abcisse*3/x, ordonnee*3/y) != Morpion.Morpion.Etat.Vide)
			return;

		//Le morpion travail sur i et j avec des valeurs comprises entre 0 et 2
        //On calcule donc les valeurs i et j en correspondance que l'on passe en paramètre après
		if (m.CroixJoue (abcisse*3/x, ordonnee*3/y))
		{
			label1.Text = Mono.Unix.Catalog.GetString("Croix gagne");
			bJeuxEnCours = false;
		}
		else if(m.RondJoue ())
		{
			label1.Text = Mono.Unix.Catalog.GetString("Rond gagne");
			bJeuxEnCours = false;
		}
		else if (m.Plein())
		{
			bJeuxEnCours = false;
			label1.Text = Mono.Unix.Catalog.GetString("Jeu nul");
		}
		else {
			label1.Text = Mono.Unix.Catalog.GetString("Rejouer");
		}
		label1.Layout.FontDescription = FontDescription.FromString("Tahoma 20");
		MAJ ();
	}
	#endregion

	#region Gestion des Actions
	protected virtual void OnStopActionActivated (object sender, System.EventArgs e)
	{
		Gtk.Application.Quit ();
	}

	protected virtual void OnMediaPlayActionActivated (object sender, System.EventArgs e)
	{
		NouveauJeu ();
	}
	#endregion

}
