using System;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class UserManager
    {
        /// <summary>
        /// Saves the delivery address that the checkout pages keep for the user (the delivery
        /// parts control's document) with the delivery template it was made from.
        /// </summary>
        public static void Update(Guid userId, string applicationName, string userName, string deliveryXml, Guid deliveryTemplateId)
        {
            UserEntity user = Get(userId);
            user.ApplicationName = applicationName;
            user.UserName = userName;
            user.DeliveryXml = deliveryXml;
            user.DeliveryTemplateId = deliveryTemplateId;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(user);
            }
        }
    }
}
