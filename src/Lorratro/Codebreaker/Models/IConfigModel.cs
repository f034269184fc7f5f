/*
 * Exposes the codebreaker configuration settings asset as a property that can be read and written.
 */
namespace Lorratro.Codebreaker.Models
{
	public interface IConfigModel
	{
		CodebreakerConfigSettings ConfigAsset { get; set; }
	}
}
