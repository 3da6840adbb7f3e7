//The sound slider's positions
public enum SoundStyle
{
	ORIGINAL,
	DIGITAL,
	PIANO,
	SILENT,
}
