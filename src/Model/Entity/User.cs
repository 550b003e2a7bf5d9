namespace Ixtedex.Mobile.App.Model.Entity
{
    /// <summary>
    /// Local user record with a separate server-side IxtedexId.
    /// </summary>
    public class User
    {
        public int Id { get; set; }
        public int IxtedexId { get; set; }
        public string Label { get; set; }
    }
}
