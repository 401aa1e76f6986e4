namespace Zalrivex.Skyline.EntityLayer
{
    using System;
    using Zalrivex.Skyline.Library.Enums;

    /// <summary>
    /// Puts a JDF field property in a group. GroupName is the name of the JdfGroup member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class JdfGroupsAttribute : Attribute
    {
        public JdfGroupsAttribute(JdfGroup group)
        {
            GroupName = group.ToString();
        }

        public string GroupName { get; private set; }
    }
}
