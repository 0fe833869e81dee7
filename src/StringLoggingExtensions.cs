/// <summary>
/// Wraps a message in Unity rich-text tags for console output, and the calls nest when chained,
/// e.g. "Hit".Colored("red").Bold() gives &lt;b&gt;&lt;color=red&gt;Hit&lt;/color&gt;&lt;/b&gt;.
/// The enum overload writes color.ToString() as the tag value.
/// </summary>
public static class StringLoggingExtensions
{
    public static string Colored(this string message, Colors color) {
        return string.Format("<color={0}>{1}</color>", color.ToString(), message);
    }

    public static string Colored(this string message, string colorCode) {
        return string.Format("<color={0}>{1}</color>", colorCode, message);
    }

    public static string Sized(this string message, int size) {
        return string.Format("<size={0}>{1}</size>", size, message);
    }

    public static string Bold(this string message) {
        return string.Format("<b>{0}</b>", message);
    }

    public static string Italics(this string message) {
        return string.Format("<i>{0}</i>", message);
    }
}
