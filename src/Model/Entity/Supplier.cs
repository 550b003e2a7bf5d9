namespace Ixtedex.Mobile.App.Model.Entity
{
    /// <summary>
    /// Local record of a supplier, holding both a local Id and an IxtedexId.
    /// </summary>
    public class Supplier
    {
        public int Id { get; set; }
        public int IxtedexId { get; set; }
        public string Label { get; set; }
    }
}
