public enum PerformanceMinigames {
	Poor, Good, Perfect
}
