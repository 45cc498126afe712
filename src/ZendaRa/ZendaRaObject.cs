namespace ZendaRa
{
    /// <summary>
    /// Base of the design table rows.
    /// </summary>
    public abstract class ZendaRaObject
    {
        public virtual ZendaRaObjectType ObjectType { get; }
    }
}
