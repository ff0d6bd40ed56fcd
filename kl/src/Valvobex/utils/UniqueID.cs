/*
 * Each instance hands out 1, 2, 3… on successive reads of id, under a lock.
 */
namespace Valvobex.utils
{
  public class UniqueID
  {
    public object _lock = new object();
    private int _id = 1;
    public int id
    {
      get
      {
        lock (_lock)
        {
          return _id++;
        }
      }
    }
  }
}
