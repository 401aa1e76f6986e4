/*
 * Reads, adds, edits and deletes a portal's order detail statuses through Entity Framework, each
 * call opening its own SkylineEntities context and saving before it returns. The two public update
 * methods take the same values in different parameter orders, and both pass them to UpdateStatus,
 * which rewrites every editable field of one row. Deleting a status also removes its
 * OrderDetailStatusCClists rows, while IsOrderDetailStatusBeingUsed is a separate call that checks
 * whether any order detail still uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The portal's custom statuses (Admin/OrderStatuses.aspx). A custom status has no place in
    /// the system order: its DisplayOrder is null, while every system status (and the quote
    /// statuses, -1 and 0) has one.
    /// </summary>
    public partial class OrderDetailStatusManager
    {
        public static List<OrderDetailStatus> GetCustomPortalStatuses(Guid portalId)
        {
            using (var context = new SkylineEntities())
            {
                // Custom statuses have no DisplayOrder to sort on, so they are listed
                // alphabetically by StatusName.
                return context.OrderDetailStatus
                    .Where(ods => ods.PortalId == portalId && ods.DisplayOrder == null)
                    .OrderBy(ods => ods.StatusName)
                    .ToList();
            }
        }

        public static void AddCustomStatus(string statusName, Guid portalId, bool initial, string endUserDisplay, bool emailUser, bool allowDelete, bool showPrintStation)
        {
            using (var context = new SkylineEntities())
            {
                // No DisplayOrder and no system flag are assigned here; the e-mail subject and
                // content start empty and can be filled in later through UpdateCustomStatus.
                context.OrderDetailStatus.Add(new OrderDetailStatus
                {
                    OrderDetailStatusId = Guid.NewGuid(),
                    PortalId = portalId,
                    StatusName = statusName,
                    EndUserDisplay = endUserDisplay,
                    InitialStatus = initial,
                    EmailUser = emailUser,
                    EmailSubject = string.Empty,
                    EmailContent = string.Empty,
                    AllowDelete = allowDelete,
                    ShowPrintStation = showPrintStation,
                    ShowUser = true
                });
                context.SaveChanges();
            }
        }

        public static void UpdateCustomStatus(Guid statusId, string name, bool initial, string endUserDisplay, bool emailUser, bool allowDelete, bool showPrintStation, string emailSubject, string emailContent)
        {
            // Here initial is the third parameter but the seventh in UpdateStatus, so the
            // arguments are reordered and both wrappers write the same fields.
            UpdateStatus(statusId, name, endUserDisplay, emailUser, allowDelete, showPrintStation, initial, emailSubject, emailContent);
        }

        public static void UpdateSystemStatus(Guid statusId, string name, string endUserDisplay, bool emailUser, bool allowDelete, bool showPrintStation, bool initial, string emailSubject, string emailContent)
        {
            UpdateStatus(statusId, name, endUserDisplay, emailUser, allowDelete, showPrintStation, initial, emailSubject, emailContent);
        }

        private static void UpdateStatus(Guid statusId, string name, string endUserDisplay, bool emailUser, bool allowDelete, bool showPrintStation, bool initial, string emailSubject, string emailContent)
        {
            using (var context = new SkylineEntities())
            {
                // Single throws when no status has this id, so an unknown id ends the update with
                // an exception and nothing is saved.
                var status = context.OrderDetailStatus.Single(ods => ods.OrderDetailStatusId == statusId);
                status.StatusName = name;
                status.EndUserDisplay = endUserDisplay;
                status.EmailUser = emailUser;
                status.AllowDelete = allowDelete;
                status.ShowPrintStation = showPrintStation;
                status.InitialStatus = initial;
                status.EmailSubject = emailSubject;
                status.EmailContent = emailContent;
                // Every field is overwritten, so callers must pass the current values for anything
                // they do not mean to change.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Whether any order detail is at this status.
        /// </summary>
        public static bool IsOrderDetailStatusBeingUsed(Guid statusId)
        {
            using (var context = new SkylineEntities())
            {
                // Any only asks whether a matching row exists; no order details are loaded.
                return context.OrderDetails.Any(od => od.OrderDetailStatusId == statusId);
            }
        }

        public static void DeleteStatus(Guid statusId)
        {
            using (var context = new SkylineEntities())
            {
                // Both removals are staged in the same context and written by one SaveChanges, so
                // the status and its CC list rows go together; an unknown id removes nothing and
                // raises no error.
                context.OrderDetailStatus.RemoveRange(context.OrderDetailStatus.Where(ods => ods.OrderDetailStatusId == statusId).ToList());
                context.OrderDetailStatusCClists.RemoveRange(context.OrderDetailStatusCClists.Where(cc => cc.OrderDetailStatusId == statusId).ToList());
                context.SaveChanges();
            }
        }
    }
}
