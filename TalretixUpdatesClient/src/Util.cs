/*
 * Converts the client's UpdateType values to the web service's UpdateType by member name.
 */
namespace Talretix.Updates.Client {
    using System.Collections.Generic;
    using Talretix.Updates.Client.UpdateWS;
    using System;

    public static class Util {
        public static Talretix.Updates.Client.UpdateWS.UpdateType CreateUpdateWSUpdateType(UpdateType updateType) {
            // Matches names with case-sensitive Enum.Parse, so a member with no same-named
            // counterpart throws ArgumentException.
            return (Talretix.Updates.Client.UpdateWS.UpdateType)Enum.Parse(typeof(Talretix.Updates.Client.UpdateWS.UpdateType), updateType.ToString());
        }

        /// <summary>
        /// Null input gives an empty array, and order and duplicates are kept.
        /// </summary>
        public static Talretix.Updates.Client.UpdateWS.UpdateType[] CreateUpdateWSUpdateTypes(ICollection<UpdateType> updateTypes) {
            List<Talretix.Updates.Client.UpdateWS.UpdateType> wsUpdateTypes = new List<Talretix.Updates.Client.UpdateWS.UpdateType>();
            if (updateTypes != null) {
                foreach (UpdateType updateType in updateTypes) {
                    wsUpdateTypes.Add(CreateUpdateWSUpdateType(updateType));
                }
            }
            return wsUpdateTypes.ToArray();
        }

    }
}
