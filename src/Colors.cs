// The colour names that Unity rich text takes; ToString() gives the tag value.
public enum Colors
{
	aqua,
	black,
	blue,
	brown,
	cyan,
	darkblue,
	fuchsia,
	green,
	grey,
	lightblue,
	lime,
	magenta,
	maroon,
	navy,
	olive,
	orange,
	purple,
	red,
	silver,
	teal,
	white,
	yellow
}
