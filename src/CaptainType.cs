/// <summary>
/// Captain grades, from ordinary to legend; a captain's type number is one of these.
/// </summary>
public enum CaptainType {
	OrdinaryCaptain = 1,
	ExcellentCaptain = 2,
	EliteCaptain = 3,
	LegendCaptain = 4
}
