/*
 * Scans the .dll files in the running assembly's directory and loads each one. It creates an
 * instance of every public class that implements IRainDrop and has a public parameterless
 * constructor. Failures are collected rather than stopping the scan: a file that cannot be loaded
 * costs only that file, and a failing type costs only that type. Drops whose About is null are
 * reported as errors and left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SelvoTro.KanaPuddle.RainDrops
{
	/// <summary>
	/// Provides methods for loading the rain drops into the current domain.
	/// </summary>
	internal class RainDropProvider : IRainDropProvider
	{
		string GetRainDropsDirectory()
		{
			return Path.GetDirectoryName(
				Assembly.GetExecutingAssembly().Location
			);
		}

		public IRainDrop[] GetRainDrops(out Exception[] errors)
		{
			List<IRainDrop> rainDrops = new List<IRainDrop>();
			List<Exception> exceptions = new List<Exception>();

			string rainDropInterface = typeof(IRainDrop).FullName;

			string[] fileNames = Directory.GetFiles(GetRainDropsDirectory(), "*.dll");
			foreach (string fileName in fileNames)
			{
				try
				{
					Assembly assembly = Assembly.LoadFile(fileName);
					Type[] types = assembly.GetTypes();

					foreach (Type type in types)
					{
						try
						{
							if (!type.IsClass)
								continue;

							if (!type.IsVisible)
								continue;

							Type checkType = type.GetInterface(rainDropInterface);
							if (checkType == null)
								continue;

							// Implementing classes without a public parameterless constructor are
							// skipped without any error.
							ConstructorInfo constructor = type.GetConstructor(new Type[0]);
							if (constructor != null)
							{
								IRainDrop rainDrop = constructor.Invoke(null) as IRainDrop;
								if (rainDrop.About == null)
								{
									exceptions.Add(new KanaPuddleException(String.Format(
										"The About property is null for the Rain Drop '{0}'\nfrom assembly '{1}'.", type.FullName, assembly.FullName)));
								}
								else
								{
									rainDrops.Add(rainDrop);
								}
							}
						}
						catch (Exception ex)
						{
							exceptions.Add(ex);
						}
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}
			}

			// errors is always assigned, and it is empty when nothing failed.
			errors = exceptions.ToArray();
			return rainDrops.ToArray();
		}
	}
}
