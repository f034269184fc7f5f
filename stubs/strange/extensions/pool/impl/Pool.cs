// Stand-in for StrangeIoC: Pool<T>, only named by IPooledCommandBinder (nothing pools here).
namespace strange.extensions.pool.impl
{
	public class Pool<T>
	{
	}
}
