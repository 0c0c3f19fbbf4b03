using System.Configuration.Install;
using System.Reflection;

namespace Platform.Core.Installers
{
	/// <summary>
	/// Contains several methods that may be invoked to install or uninstall
	/// a windows service manually from anywhere
	/// </summary>
	public static class ServiceInstaller
	{
		private static readonly string m_strExePath = Assembly.GetEntryAssembly().Location;

		/// <summary>
		/// Manually install the service in this executable
		/// </summary>
		/// <returns>True if installation succeeded, False if it failed</returns>
		public static bool InstallMe()
		{
			try
			{
				ManagedInstallerClass.InstallHelper(new string[] { m_strExePath });
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Manually install the service in this executable
		/// </summary>
		/// <returns>True if installation succeeded, False if it failed</returns>
		public static bool InstallMe(Assembly assembly)
		{
			try
			{
				string strExePath = assembly.Location;

				ManagedInstallerClass.InstallHelper(new string[] {strExePath});
			}
			catch 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Manually Uninstall the service from this executable
		/// </summary>
		/// <returns>True if uninstallation succeeded, False if it failed</returns>
		public static bool UninstallMe()
		{
			try
			{
				ManagedInstallerClass.InstallHelper(new string[]{"/u", m_strExePath});
			}
			catch 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Manually Uninstall the service from this executable
		/// </summary>
		/// <returns>True if uninstallation succeeded, False if it failed</returns>
		public static bool UninstallMe(Assembly assembly)
		{
			try
			{
				string strExePath = assembly.Location;

				ManagedInstallerClass.InstallHelper(new string[]{"/u", strExePath});
			}
			catch 
			{
				return false;
			}
			return true;
		}
	}
}
