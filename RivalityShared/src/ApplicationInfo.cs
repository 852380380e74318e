/*
 * Reads identity metadata of the assembly that contains ApplicationInfo. Most of it comes from
 * assembly-level attributes; FileVersion comes from the file's version resource instead. Every
 * property repeats its reflection lookup on each access, since nothing is cached. The
 * attribute-based properties return an empty string when their attribute is absent, except Title,
 * which falls back to the assembly's file name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Rivality.Shared;

namespace Rivality.Shared
{
    public static class ApplicationInfo
    {
        public static Assembly Assembly
        {
            // This is always the assembly holding this class, not the process's entry assembly, so
            // a program that references this library still gets this library's metadata.
            get { return typeof (ApplicationInfo).Assembly; }
        }

        public static Version Version
        {
            get { return Assembly.GetName().Version; }
        }

        public static string FileVersion
        {
            // Reads the version resource of the file at Assembly.Location, which can differ from
            // Version, since Version comes from the assembly name.
            get { return FileVersionInfo.GetVersionInfo(Assembly.Location).FileVersion; }
        }

        public static string Title
        {
            get
            {
                var attributes = Assembly.GetCustomAttributes(typeof (AssemblyTitleAttribute), false);
                if (attributes.Length != 0)
                {
                    var titleAttribute = (AssemblyTitleAttribute) attributes[0];
                    // An attribute holding an empty title is treated like a missing one and falls
                    // through to the file name.
                    if (titleAttribute.Title.Length > 0)
                        return titleAttribute.Title;
                }

                // GetExecutingAssembly is this same assembly here. CodeBase is a URI, so only its
                // last segment without the extension is kept; for example, RivalityShared.dll
                // yields "RivalityShared".
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string ProductName
        {
            get
            {
                var attributes = Assembly.GetCustomAttributes(typeof (AssemblyProductAttribute), false);
                // Unlike Title, a missing product attribute gives an empty string with no
                // fallback, and an empty attribute value is returned as is.
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyProductAttribute) attributes[0]).Product;
            }
        }

        public static string Description
        {
            get
            {
                var attributes = Assembly.GetCustomAttributes(typeof (AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyDescriptionAttribute) attributes[0]).Description;
            }
        }

        public static string CopyrightHolder
        {
            get
            {
                var attributes = Assembly.GetCustomAttributes(typeof (AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyCopyrightAttribute) attributes[0]).Copyright;
            }
        }

        public static string CompanyName
        {
            get
            {
                var attributes = Assembly.GetCustomAttributes(typeof (AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyCompanyAttribute) attributes[0]).Company;
            }
        }
    }
}
