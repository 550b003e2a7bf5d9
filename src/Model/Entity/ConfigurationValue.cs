/*
 * Configuration row with a name and a value. Save inserts when Id is 0 and keeps the id the insert
 * returns, so a later Save updates that row.
 */
using Ixtedex.Mobile.App.Model.EntityDAO;

namespace Ixtedex.Mobile.App.Model.Entity
{
    public class ConfigurationValue
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        internal void Save()
        {
            if (Id == 0)
            {
                Id = ConfigurationValueDAO.Instance.Insert(this);
            } else
            {
                ConfigurationValueDAO.Instance.Update(this);
            }
        }
    }
}
