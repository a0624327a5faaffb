/*
 * Holds one site's connection settings as a value type, and wraps a stored copy in a view class
 * with its own name and url strings. The view's Name and Url are separate fields from the Site
 * value, so setting one does not change the other.
 */
using DynamixAdmin.Kernel.Library;
using DynamixAdmin.Library;
using System;
using System.Xml.Schema;

namespace DynamixAdmin.Management
{
    /// <summary>
    /// SiteEntity is a struct, so every read of a SiteEntity property, or an element of a list of
    /// them, returns a copy. Changing a field on that copy leaves the stored value unchanged, so
    /// replace the whole value instead.
    /// </summary>
    internal struct SiteEntity
    {
        string name;
        public string Name
        {
            get
            { return name; }
            set
            { name = value; }
        }

        Uri uri;
        public Uri Url
        {
            get
            { return uri; }
            set
            { uri = value; }
        }

        string username;
        public string Username
        {
            get
            { return username; }
            set
            { username = value; }
        }

        string password;
        public string Password
        {
            get
            { return password; }
            set
            { password = value; }
        }

        Platform platform;
        public Platform Platform
        {
            get
            { return platform; }
            set
            { platform = value; }
        }

    }

    /// <summary>
    /// Name and Url are set through the base class's UpdateString helper, which is given the
    /// property name as text. That text must match the property it belongs to.
    /// </summary>
    internal class SiteEntityView : Aware
    {
        private SiteEntity site;
        public SiteEntity Site
        {
            get
            { return site; }
            set
            { site = value; }
        }

        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                UpdateString(ref name, value, "Name");
            }
        }

        private string url;
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                UpdateString(ref url, value, "Url");
            }
        }

    }
}
