/// <summary>
/// Contract with one method, WillReuseObject, which takes and returns nothing and must be
/// implemented by poolable objects.
/// </summary>
public interface ISBObjectPoolable
{
	void WillReuseObject();
}
