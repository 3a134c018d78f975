/*
 * Declares a combat manager class with no state and an empty constructor.
 */
namespace DefaultNamespace
{
	public class CombatManager
	{
		public CombatManager()
		{
		}
	}
}
