namespace Ixtedex.Mobile.App.Model.Entity
{
    public class Store
    {
        public int Id { get; set; }
        public int IxtedexId { get; set; }
        public int CompanyId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Two stores are equal when they are the same type and have the same IxtedexId; Id,
        /// CompanyId and Name are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            Store otherStore = (Store)obj;
            return this.IxtedexId == otherStore.IxtedexId;
        }

        public override int GetHashCode()
        {
            return this.IxtedexId;
        }
    }
}
