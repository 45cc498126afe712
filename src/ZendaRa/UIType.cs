namespace ZendaRa
{
    /// <summary>
    /// A view prefab by its Resources path. Name is the path's last segment, which is also the
    /// name of the view object under UIRoot.
    /// </summary>
    public class UIType
    {
        public string Path { get; private set; }

        public string Name { get; private set; }

        public UIType(string path)
        {
            Path = path;
            Name = path.Substring(path.LastIndexOf('/') + 1);
        }
    }
}
