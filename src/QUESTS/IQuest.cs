/*
 * Quest contract: an entity whose IsActive flag can be read and set.
 */
namespace CyreLor.QUESTS
{
	public interface IQuest : IEntity
	{
		bool IsActive
		{
			get; set;
		}
	}
}
