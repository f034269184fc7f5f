using UnityEngine;
using strange.extensions.command.impl;

namespace Lorratro.Main.Controllers
{
	/// <summary>
	/// Opens the scenes in order: the first replaces the open scenes, the rest are added to it.
	/// </summary>
	public class LoadLevelCommand : Command
	{
		[Inject] public int[] sceneNumber { get; set; }
		[Inject] public string[] sceneString { get; set; }

		public override void Execute()
		{
			for (int i = 0; i < sceneNumber.Length; i++)
			{
				if (i == 0)
				{
					if (sceneNumber[i] == -1)
						Application.LoadLevel(sceneString[i]);
					else
						Application.LoadLevel(sceneNumber[i]);
				}
				else
				{
					if (sceneNumber[i] == -1)
						Application.LoadLevelAdditive(sceneString[i]);
					else
						Application.LoadLevelAdditive(sceneNumber[i]);
				}
			}
		}
	}
}
