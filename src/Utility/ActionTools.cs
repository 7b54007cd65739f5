namespace Utility.Tools
{
    /// <summary>
    /// Client-script templates of the pages and the filling of their {0}, {1}, ... tokens.
    /// </summary>
    public static class ActionTools
    {
        /// <summary>
        /// A function {0}() that sets the display of every child of element {1} to {2}, used to hide
        /// submit buttons while an UpdatePanel posts back.
        /// </summary>
        public static string DoSumbit()
        {
            return @"function {0}()
                     {
                        if(typeof({1}) != 'unknown')
                        {
                            var x = {1} ;
                            for(i = 0 ; i < x.children.length; i++)
                            {
                                x.children[i].style.display = {2};
                            }
                        }
                     }";
        }

        /// <summary>
        /// Replaces each {n} token by args[n]; other braces stay, so script templates can be filled.
        /// </summary>
        public static string format(this string template, params string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                template = template.Replace("{" + i + "}", args[i]);
            }
            return template;
        }
    }
}
