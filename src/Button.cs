//The coloured buttons; the first five index the button sprites
public enum Button
{
	BLUE,
	GREEN,
	YELLOW,
	RED,
	PURPLE,
	NULL,
}
