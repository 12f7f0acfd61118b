namespace Morpion
{
    public class Morpion
    {
		/// <summary>
		/// The default value of the enum is Vide, so a new array already holds empty squares.
		/// </summary>
		public enum Etat {Vide, Rond, Croix};
		private Etat[,] table;

        public Morpion()
        {
			table = new Etat [3, 3];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					table[i, j] = Etat.Vide;
        }

		//Rond joue en (i,j)
		//La méthode return si le Rond gagne après son coup
		public bool RondJoue(int i, int j)
		{
			if (table [i, j] == Etat.Vide)
			{
				table[i, j] = Etat.Rond;
				return Max (Etat.Rond) == 3;
			}

			return false;
		}

		//Rond joue le meilleur coup
		//La méthode return si le Rond gagne après son coup
		public bool RondJoue()
		{
			return MinMax ();
		}

		//Donne une copie du jeu
		private Morpion Clone ()
		{
			Morpion clone = new Morpion ();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					clone.table[i, j] = table [i,j];
			return clone;
		}

		//Algorithme du MinMax pour determiner le meilleur coup à jouer pour le Rond
		private bool MinMax ()
		{
			// The search works on a copy; only the chosen square is written to this board.
			Morpion m = Clone ();
			// Below every score the search can return (-3..3), so the first empty square is always
			// taken.
			int value = -20;
			int ic=0,jc=0;

			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (m.table[i, j] == Etat.Vide)
					{
						m.table[i, j] = Etat.Rond;
						int v;
						
						// An immediate win is played at once, before looking at the other squares.
						v = m.Max (Etat.Rond);
						if (v == 3)//Victoire du Rond
						{
							table[i,j] = Etat.Rond;
							return true;
						}
						v = m.MinCroix ();					
						m.table[i, j] = Etat.Vide;
						
						// A strict comparison keeps the first square, in row order, among equal
						// scores.
						if (v > value)//On prends le plus grand des min
						{
							value = v;
							ic = i;jc=j;
						}
					}
				}
			}

			// On a full board ic, jc stay at 0,0 and that square is already taken, so nothing is
			// written.
			if (table [ic, jc] == Etat.Vide)
				table [ic, jc] = Etat.Rond;
			return false;
		}

		//Retourne le min de la Croix
		private int MinCroix ()
		{
			Morpion m = Clone ();
			int value = 20;
			
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (m.table[i, j] == Etat.Vide)
					{
						m.table[i, j] = Etat.Croix;
						
						// Scores run from Rond's side: -3 means Croix has completed a line, 3
						// means Rond has.
						int v = - m.Max (Etat.Croix);
						if (v == -3)//Victoire de la Croix
							return -3;
						// The board is full and no one has won, so this line gives a draw.
						if (m.Plein ())
							return 0;
						
						v = m.MaxRond ();
						// The square is reset before the next try, because each branch reuses the
						// same copy.
						m.table[i, j] = Etat.Vide;
						if (v < value)
							value = v;
					}
				}
			}
			return value;
		}

		//Retourne le max du Rond
		private int MaxRond ()
		{
			Morpion m = Clone ();
			int value = -20;
			
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (m.table[i, j] == Etat.Vide)
					{
						m.table[i, j] = Etat.Rond;

						int v = m.Max (Etat.Rond);
						if (v == 3)//Victoire du Rond
							return 3;
						if (m.Plein ())
							return 0;
						
						v = m.MinCroix ();
						m.table[i, j] = Etat.Vide;
						if (v > value)
							value = v;
					}
				}
			}
			return value;
		}

		//place en paquet
		private bool Strategie1 ()
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (table [i,j] == Etat.Vide)
						return RondJoue (i,j);
				}
			}
			return false;
		}

		//place colonne par colonne
		private bool Strategie2 ()
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					if (table [j,i] == Etat.Vide)
						return RondJoue (j,i);
				}
			}
			return false;
		}

		//place en paquet descendant
		private bool Strategie3 ()
		{
			for (int j = 2; j >= 0; j--)
			{
				for (int i = 2; i >= 0; i--)
				{
					if (table [i,j] == Etat.Vide)
						return RondJoue (i,j);
				}
			}
			return false;
		}

		//place colonne par colonne par ligne descendant
		private bool Strategie4 ()
		{
			// Same order as Strategie3.
			for (int j = 2; j >= 0; j--)
			{
				for (int i = 2; i >= 0; i--)
				{
					if (table [i,j] == Etat.Vide)
						return RondJoue (i,j);
				}
			}
			return false;
		}

		#region Outils
		//Croix joue en (i,j)
		//La méthode return si la Croix gagne après son coup
		public bool CroixJoue(int i, int j)
		{
			if (table [i, j] == Etat.Vide)
			{
				table[i, j] = Etat.Croix;
				return Max (Etat.Croix) == 3;
			}

			return false;
		}
		
		//Donner l'état d'une case de l'échiquier
		public Etat Donne (int i, int j)
		{
			return table [i,j];
		}

		//Donne l'éta gagnant si un ligne pleine
		public Etat Gagne ()
		{
			if (Max (Etat.Croix) == 3)
				return Etat.Croix;
			if (Max (Etat.Rond) == 3)
				return Etat.Rond;
			return Etat.Vide;
		}

		//Indique si le jeu est plein
		public bool Plein ()
		{
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					if (table [i,j] == Etat.Vide)
						return false;
			return true;
		}

		//Donner le nombre maximum d'éléments identique à e sur une ligne
		public int Max (Etat e)
		{
			int max = 0;
			//Lignes
			for (int i = 0; i < 3; i++)
			{
				if (table [i,0] == e && table [i,1] == e && table [i,2] == e)
					return 3;
				else if ((table [i,0] == e && table [i,1] == e )
				         || (table [i,1] == e && table [i,2] == e))
					max = 2;
				else if (max == 0 && (table [i,0] == e || table [i,1] == e || table [i,2] == e))
					max = 1;
			}
			//Colonnes
			for (int i = 0; i < 3; i++)
			{
				if (table [0,i] == e && table [1,i] == e && table [2,i] == e)
					return 3;
				else if ((table [0,i] == e && table [1,i] == e)
				         || (table [1,i] == e && table [2,i] == e))
					max = 2;
			}
			//Diagonales
			if (table [0,0] == e && table [1,1] == e && table [2,2] == e)
				return 3;
			if (table [0,2] == e && table [1,1] == e && table [2,0] == e)
				return 3;
			if ((table [0,0] == e && table [1,1] == e )
			         || (table [1,1] == e && table [2,2] == e))
				max = 2;
			if ((table [0,2] == e && table [1,1] == e )
			         || (table [1,1] == e && table [2,0] == e))
				max = 2;
			return max;
		}
		#endregion
    }
}
