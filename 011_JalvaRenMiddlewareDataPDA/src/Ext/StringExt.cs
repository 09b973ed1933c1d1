namespace JalvaRen.Middleware.Data.PDA.Ext
{
    /// <summary>
    /// String checks used on scanned codes.
    /// </summary>
    public static class StringExt
    {
        /// <summary>
        /// True when the text is not empty and every character is a digit 0-9.
        /// </summary>
        public static bool IsNumber(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
