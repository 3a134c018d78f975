/// <summary>
/// Contract for an extra action object that runs itself through ExecuteAction.
/// </summary>
public interface AdditionalActionInfterface
{
	void ExecuteAction();
}
