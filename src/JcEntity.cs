using System;
using System.IO;
using PDB2;

/// <summary>
/// The ship types table (舰船), Data/Jc.txt beside the game: Id, Mz, Gjl (attack), Fyl (defence),
/// Nj (durability), Sd (speed), Cw (volume), Dw (tonnage), Xhyb (silver a voyage costs).
/// </summary>
public static class JcEntity {
	public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Jc.txt");

	/// <summary>
	/// The ship type of id, or null when the table has none.
	/// </summary>
	public static Jc getByKey (int id) {
		foreach (string[] c in TabFile.rows (path)) {
			if (int.Parse (c [0]) == id) {
				Jc jc = new Jc ();
				jc.id = id;
				jc.mz = c [1];
				jc.gjl = int.Parse (c [2]);
				jc.fyl = int.Parse (c [3]);
				jc.nj = int.Parse (c [4]);
				jc.sd = int.Parse (c [5]);
				jc.cw = int.Parse (c [6]);
				jc.dw = double.Parse (c [7]);
				jc.xhyb = int.Parse (c [8]);
				return jc;
			}
		}
		return null;
	}
}

public class Jc {
	public int id;
	public string mz = string.Empty;
	public int gjl;
	public int fyl;
	public int nj;
	public int sd;
	public int cw;
	public double dw;
	public int xhyb;
}
