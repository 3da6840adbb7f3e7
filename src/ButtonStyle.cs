//The style slider's positions, each with its own button texture
public enum ButtonStyle
{
	ORIGINAL,
	ALTERNATE,
}
