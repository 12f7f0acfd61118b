/*
 * Reads the Sugar activity and bundle ids from the command line, then starts GTK, shows the main
 * window and runs the event loop.
 */
using System;
using Gtk;

namespace MorpionSugar
{
	internal class MainClass
	{
		public MainClass ()
		{
		}

		#region Méthode principale
		/// <summary>
		/// Méthode principale de la classe
		/// </summary>

		public static void Main (string[] args)
		{
			string sugarActivityId = "";
			string sugarBundleId = "";
			
			if ( args.Length > 0 )
			{
				System.Collections.IEnumerator listArgs = args.GetEnumerator();
				
				while ( listArgs.MoveNext() )
				{
					// Each flag takes the next argument as its value. If that argument is missing,
					// the loop stops.
					if ( listArgs.Current.ToString().Equals("-sugarActivityId") )
					{
						if ( !listArgs.MoveNext() )
							break;
						sugarActivityId = listArgs.Current.ToString();
					}
					// MoveNext in this condition consumes the value only when the current argument
					// is the bundle flag.
					if ( listArgs.Current.ToString().Equals("-sugarBundleId")
					     && listArgs.MoveNext() )
					{
						sugarBundleId = listArgs.Current.ToString();
					}
				}
			}
		    // Init must run before any widget is created.
		    Application.Init ();
	        MainWindow win = new MainWindow (sugarActivityId, sugarBundleId);
	        win.Show ();
	        Application.Run ();
	    }
		#endregion
	}
}
