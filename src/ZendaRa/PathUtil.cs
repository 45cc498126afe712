namespace ZendaRa
{
    public static class PathUtil
    {
        /// <summary>
        /// The Resources folder of the design tables, ending in '/'.
        /// </summary>
        public static string GetTableDataPath()
        {
            return "Table/";
        }
    }
}
