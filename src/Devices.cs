public enum Devices {
	ipad, iphon4, normal
}
