/// <summary>
/// Four button animation styles; Scaling is value zero and therefore the default.
/// </summary>
public enum ButtonAnimationType {
	Scaling,
	SpriteAnimation,
	Enabling,
	TweenScale
}
