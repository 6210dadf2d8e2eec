/// <summary>
/// The eight race-day slots: the starting grid first, the photo finish last, and the gear change,
/// braking and tyre games twice between.
/// </summary>
public enum RaceDayStates {
	StartingGrid, GearChange, BrakingChallenge, TyresChange,
	GearChange2, BrakingChallenge2, TyresChange2, PhotoFinish
}
