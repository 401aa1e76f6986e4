/*
 * A portal's user form with name, description, AssignedTo text, button text, confirmation message
 * and email address. OnModelCreating declares FormId as the key; Protected and CreatedDate are
 * nullable.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserForm
    {
        public Guid FormId { get; set; }
        public Guid PortalId { get; set; }
        public string FormName { get; set; }
        public string FormDescription { get; set; }
        public string AssignedTo { get; set; }
        public string SubmitButtonText { get; set; }
        public string ConfirmationMessage { get; set; }
        public string EmailAddress { get; set; }
        public bool? Protected { get; set; }
        public DateTime? CreatedDate { get; set; }
    }
}
