using Lorratro.Codebreaker;
using UnityEngine;

namespace Lorratro.Codebreaker.Models
{
	/// <summary>
	/// Model to store the codebreaker's set of config options.
	/// </summary>
	public class ConfigModel : IConfigModel
	{
		public ConfigModel() {}

		/// <summary>
		/// Stays null until assigned; the constructor sets nothing.
		/// </summary>
		public CodebreakerConfigSettings ConfigAsset { get; set; }
	}
}
