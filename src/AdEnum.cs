/*
 * Enumerations for ad layout, size, screen placement, mockup style and targeting. UNKNOWN is
 * pinned to zero, so a default AdGender reads as unknown.
 */
using UnityEngine;

public enum AdOrientation {
	HORIZONTAL,
	VERTICAL
}

public enum AdGender {
	UNKNOWN = 0,
	MALE,
	FEMALE
}

public enum AdMonth {
	JANUARY = 0,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}

public enum AdSize {
	BANNER = 0,
	IAB_MRECT,
	IAB_BANNER,
	IAB_LEADERBOARD,
	SMART_BANNER
}

public enum AdVerticalPosition {
	CENTER_VERTICAL = 0,
	TOP,
	BOTTOM
}

public enum AdHorizontalPosition {
	CENTER_HORIZONTAL = 0,
	LEFT,
	RIGHT
}

public enum AdMockupStyle {
	DARK,
	LIGHT
}
