/*
 * Reads an assembly's descriptive metadata through one private generic helper that looks up a
 * single custom attribute by its type. The static readers take the assembly on each call. The
 * instance methods use the assembly stored by the constructor, either through the same helper or
 * by calling the matching static reader. The version readers are the exception: they take the
 * version from the assembly's name, not from an attribute.
 */
using System;
using System.Reflection;

namespace SelvoTro.KanaPuddle.Utils
{
    /// <summary>
    /// Reads the descriptive attributes of an assembly. The static methods take the assembly as a
    /// parameter; an instance reads the assembly it was created for. A missing attribute gives an
    /// empty string.
    /// </summary>
    public class AssemblyUtil
    {
        /// <summary>
        /// Set only in the constructor, which refuses null, so an instance always has an assembly
        /// to read.
        /// </summary>
        private readonly Assembly assembly;

        public AssemblyUtil(Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException("assembly");

            this.assembly = assembly;
        }

        #region Instance methods

        public string GetProductName()
        {
            AssemblyProductAttribute attribute = GetAttribute<AssemblyProductAttribute>(assembly);
            return attribute == null ? string.Empty : attribute.Product;
        }

        /// <summary>
        /// Returns the Version object from the assembly name rather than a string, so the
        /// empty-string fallback of the attribute readers does not apply here.
        /// </summary>
        public Version GetVersion()
        {
            return assembly.GetName().Version;
        }

        public string GetInformationalVersion()
        {
            return GetAssemblyInformationalVersion(assembly);
        }

        public string GetDescription()
        {
            AssemblyDescriptionAttribute attribute = GetAttribute<AssemblyDescriptionAttribute>(assembly);
            return attribute == null ? string.Empty : attribute.Description;
        }

        public string GetCompanyName()
        {
            return GetCompanyName(assembly);
        }

        #endregion

        #region Static methods

        public static string GetAssemblyTitle(Assembly assembly)
        {
            AssemblyTitleAttribute attribute = GetAttribute<AssemblyTitleAttribute>(assembly);
            return attribute == null ? string.Empty : attribute.Title;
        }

        public static string GetAssemblyInformationalVersion(Assembly assembly)
        {
            AssemblyInformationalVersionAttribute attribute = GetAttribute<AssemblyInformationalVersionAttribute>(assembly);
            return attribute == null ? string.Empty : attribute.InformationalVersion;
        }

        public static string GetAssemblyVersion(Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }

        public static string GetCompanyName(Assembly assembly)
        {
            AssemblyCompanyAttribute attribute = GetAttribute<AssemblyCompanyAttribute>(assembly);
            return attribute == null ? string.Empty : attribute.Company;
        }

        public static string GetCopyrightInformation(Assembly assembly)
        {
            AssemblyCopyrightAttribute attribute = GetAttribute<AssemblyCopyrightAttribute>(assembly);
            return attribute == null ? string.Empty : attribute.Copyright;
        }

        /// <summary>
        /// Attribute.GetCustomAttribute returns null when the attribute is absent, and each caller
        /// maps that null to an empty string. It throws AmbiguousMatchException if the type is
        /// applied more than once. The cast cannot fail because the lookup is by TAttribute itself.
        /// The null check here covers static and instance callers alike.
        /// </summary>
        private static TAttribute GetAttribute<TAttribute>(Assembly assembly)
            where TAttribute : Attribute
        {
            if (assembly == null)
                throw new ArgumentNullException("assembly");

            return (TAttribute) Attribute.GetCustomAttribute(assembly, typeof(TAttribute));
        }

        #endregion
    }
}
