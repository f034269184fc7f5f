/*
 * Lists the phases of the codebreaker minigame, from LOADING through to the SUCCESS and FAIL
 * outcomes.
 */
namespace Lorratro.Codebreaker 
{
	public enum GameStates 
	{
		LOADING,
		SETUP,
		INTRO,
		DEMO,
		RECITAL,
		SUCCESS,
		FAIL
	}
}
