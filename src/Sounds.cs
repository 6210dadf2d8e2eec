public enum Sounds {
	Background, Ambient, PhotoFinish, FlashCamera,
	FeedbackPoor, FeedbackGood, FeedBackPerfect, PerfectCrowd,
	UI_IngameDown, UI_tutorialGameStart
}
