/*
 * Fetches a store's users from the remote API as a list of User objects, through a single shared
 * instance. GetAll sends a "list_user" command with the store id, and maps the items of a
 * successful response; any other outcome yields an empty list.
 */
using Ixtedex.Mobile.App.Model.API.Model;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtedex.Mobile.App.Model.API.Model
{
    public class APIUserDAO
    {
        // Thread-safe Singleton
        private static APIUserDAO s_Instance;
        /// <summary>
        /// The lock makes the null check and the creation one step, so callers on different threads
        /// can't each create their own instance.
        /// </summary>
        private static object s_InstanceLocker = new object();
        public static APIUserDAO Instance
        {
            get
            {
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new APIUserDAO();
                    }
                    return s_Instance;
                }
            }
        }
        
        public List<User> GetAll(int storeId)
        {
            IxtedexAPIRequest request = new IxtedexAPIRequest();
            request.Cmd = "list_user";
            // The API request carries the store id as text; 12 is sent as "12".
            request.Info = storeId + "";
            IxtedexListResponse response = APIRequestHandler.DoRequest<IxtedexListResponse>(request);

            // Only a non-null response with items and a Status of exactly "OK" is mapped.
            if (response != null && response.Items != null && !String.IsNullOrEmpty(response.Status) && response.Status == "OK")
            {
                // Item Value becomes IxtedexId and Label becomes Label; no other fields are
                // filled.
                return response.Items.Select(c => new User()
                {
                    IxtedexId = c.Value,
                    Label = c.Label
                }).ToList();
            }
            // A null response, missing items or any other status all yield an empty list, so
            // callers can't tell a failure from a store with no users.
            return new List<User>();
        }
    }
}
