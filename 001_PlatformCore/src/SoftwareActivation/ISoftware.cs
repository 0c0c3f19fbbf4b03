/*
 * Describes one piece of software by name, version, serial number and activation ID, all of them
 * read-write strings.
 */
namespace Platform.Core.SoftwareActivation
{
	public interface ISoftware 
	{
		string SoftwareName {get; set;}
		string Version {get;set;}
		string SerialNumber {get;set;}
		string ActivationID {get;set;}
	}
}
