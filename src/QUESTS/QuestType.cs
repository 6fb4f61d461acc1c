/*
 * Quest kinds, numbered by position from None at 0 to Complex at 8.
 */
namespace CyreLor.QUESTS
{
	public enum QuestType
	{
		None,
		Move,
		Attack,
		Defence,
		Speech,
		Interact,
		Take,
		Survive,
		Complex
	}
}
