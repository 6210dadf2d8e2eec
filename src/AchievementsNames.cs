public enum AchievementsNames {
	TestDriver
}
