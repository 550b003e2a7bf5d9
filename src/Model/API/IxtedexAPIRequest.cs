namespace Ixtedex.Mobile.App.Model.API
{
    /// <summary>
    /// A command sent to the back office: Cmd names it, Info carries its single argument when it
    /// needs no request type of its own.
    /// </summary>
    public class IxtedexAPIRequest
    {
        public string Cmd { get; set; }
        public string Info { get; set; }
    }
}
