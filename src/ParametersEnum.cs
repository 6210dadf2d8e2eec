public enum ParametersEnum {
	Track, Volume, CarNumber
}
