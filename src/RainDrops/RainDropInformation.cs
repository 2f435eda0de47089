using System;
using System.Reflection;
using SelvoTro.KanaPuddle.Utils;

namespace SelvoTro.KanaPuddle.RainDrops
{
	/// <summary>
	/// Holds information about a rain drop.
	/// </summary>
	public class RainDropInformation
	{
		string name;
		Version version;
		string informationalVersion;
		string description;
		string author;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public Version Version
		{
			get
			{
				return version;
			}
		}

		public string InformationalVersion
		{
			get
			{
				return informationalVersion;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
		}

		public string Author
		{
			get
			{
				return author;
			}
		}

		/// <summary>
		/// Use this constructor from a rain drop assembly
		/// to automatically retrieve information about the
		/// current rain drop.
		/// </summary>
		public RainDropInformation()
		{
			// GetCallingAssembly returns the assembly that calls this constructor, so it must be
			// called straight from the rain drop's own code; calling it through a helper in
			// another assembly would read that helper assembly's attributes instead.
			AssemblyUtil assemblyUtil = new AssemblyUtil(Assembly.GetCallingAssembly());

			name = assemblyUtil.GetProductName();
			version = assemblyUtil.GetVersion();
			informationalVersion = assemblyUtil.GetInformationalVersion();
			description = assemblyUtil.GetDescription();
			author = assemblyUtil.GetCompanyName();
		}

		/// <summary>
		/// Use this constructor to build information about a rain drop using specified data.
		/// </summary>
		public RainDropInformation(string name, 
			                       Version version, 
			                       string informationalVersion, 
			                       string description, 
			                       string author)
		{
			// Every field must be non-null; an empty string is allowed.
			if (name == null)
				throw new ArgumentNullException("name");

			if (version == null)
				throw new ArgumentNullException("version");

			if (informationalVersion == null)
				throw new ArgumentNullException("informationalVersion");

			if (description == null)
				throw new ArgumentNullException("description");

			if (author == null)
				throw new ArgumentNullException("author");

			this.name = name;
			this.version = version;
			this.informationalVersion = informationalVersion;
			this.description = description;
			this.author = author;
		}
	}
}
