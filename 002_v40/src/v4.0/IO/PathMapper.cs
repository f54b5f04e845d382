using System;
using System.IO;
using System.Web.Hosting;

namespace TORDALOR.Core.IO
{
    public static class PathMapper
    {
        /// <summary>
        /// Maps a "~/" path under the web application when hosted, else under the application's base directory
        /// </summary>
        public static string MapPath(string path)
        {
            if (!path.StartsWith("~/"))
            {
                return path;
            }
            if (HostingEnvironment.IsHosted)
            {
                return HostingEnvironment.MapPath(path);
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(2));
        }
    }
}
