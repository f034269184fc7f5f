/*
 * Names the three parts of the codebreaker screen: the display, the keypad and the hint button.
 */
namespace Lorratro.Codebreaker 
{
	public enum GameElements
	{
		DISPLAY,
		KEYPAD,
		HINT_BUTTON
	}
}
