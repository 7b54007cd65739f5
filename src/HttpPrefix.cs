namespace LS
{
    /// <summary>
    /// The site's scheme and authority, taken from the first Login request, for links in mails.
    /// </summary>
    public static class HttpPrefix
    {
        public static string Prefix { get; set; }
    }
}
