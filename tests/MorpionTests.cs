/*
 * Checks the game model alone: CroixJoue(i, j) and RondJoue(i, j) place a mark and report true
 * when it completes a line for that player, RondJoue() chooses Rond's move, Donne reads a cell,
 * Gagne names the winner or Vide, and Plein tells whether all nine cells are taken.
 */
using Xunit;
using Etat = Morpion.Morpion.Etat;

public class MorpionTests
{
	[Fact]
	public void RondRepondAuCoinParLeCentreEtCroixNeGagnePas ()
	{
		Morpion.Morpion m = new Morpion.Morpion ();
		m.CroixJoue (0, 0);
		Assert.False (m.RondJoue ());
		Assert.Equal (Etat.Rond, m.Donne (1, 1));
		// The anti-diagonal runs through the centre Rond holds, so none of these moves may give
		// Croix a line.
		foreach (var (i, j) in new[] { (0, 2), (1, 1), (2, 0) })
		{
			Assert.False (m.CroixJoue (i, j));
			m.RondJoue ();
		}
		Assert.NotEqual (Etat.Croix, m.Gagne ());
	}

	[Fact]
	public void RondGagneDesQuilPeutPuisBloqueLaCroix ()
	{
		Morpion.Morpion m = new Morpion.Morpion ();
		m.CroixJoue (0, 0); m.CroixJoue (0, 1);
		m.RondJoue (1, 0); m.RondJoue (1, 1);
		// Rond must complete row 1 at (1, 2) rather than block Croix at (0, 2).
		Assert.True (m.RondJoue ());
		Assert.Equal (Etat.Rond, m.Donne (1, 2));

		m = new Morpion.Morpion ();
		m.CroixJoue (0, 0); m.RondJoue (1, 1); m.CroixJoue (0, 1);
		Assert.False (m.RondJoue ());
		Assert.Equal (Etat.Rond, m.Donne (0, 2));
	}

	[Fact]
	public void ChaqueJoueurNeGagneQueParSaLigne ()
	{
		Morpion.Morpion m = new Morpion.Morpion ();
		m.RondJoue (1, 0); m.RondJoue (1, 1);
		Assert.True (m.RondJoue (1, 2));
		Assert.False (m.CroixJoue (0, 0));
		m.CroixJoue (0, 1); m.CroixJoue (2, 2);
		// Croix holds (0, 0), (0, 1) and (2, 2); row 0 holds two of them, hence 2.
		Assert.Equal (2, m.Max (Etat.Croix));

		m = new Morpion.Morpion ();
		m.CroixJoue (0, 0); m.CroixJoue (0, 1);
		Assert.True (m.CroixJoue (0, 2));
		Assert.False (m.RondJoue (1, 0));
	}

	[Fact]
	public void PleinSansLigneFaitJeuNul ()
	{
		Morpion.Morpion m = new Morpion.Morpion ();
		// The final board reads X O X, X O O, O X X: full with no line.
		foreach (var (i, j) in new[] { (0, 0), (0, 2), (1, 0), (2, 1), (2, 2) })
			m.CroixJoue (i, j);
		foreach (var (i, j) in new[] { (0, 1), (1, 1), (1, 2) })
			m.RondJoue (i, j);
		Assert.False (m.Plein ());
		m.RondJoue (2, 0);
		Assert.True (m.Plein ());
		Assert.Equal (Etat.Vide, m.Gagne ());
	}
}
