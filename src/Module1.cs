public static class Module1
{
    /// <summary>
    /// Called wherever the code hides a string. It decodes nothing: the string is returned as given.
    /// </summary>
    public static string SERT(string text, int key) => text;
}
