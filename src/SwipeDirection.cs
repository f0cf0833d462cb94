//the directions a swipe can read, as bits that SwipeManager sets with |=

public enum SwipeDirection {
	None = 0,
	Up = 1,
	Down = 2
}
