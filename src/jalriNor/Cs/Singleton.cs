/*
 * Gives a plain class one lazy instance: Instance builds T with its parameterless constructor on
 * the first read and returns that same object afterwards.
 */
namespace jalriNor.Cs
{
    /// <summary>
    /// 普通类的单例
    /// </summary>
    public class Singleton<T> where T : new()
    {
        private static T sInstance;

        public static T Instance
        {
            get
            {
                if (sInstance == null)
                    sInstance = new T();
                return sInstance;
            }
        }
    }
}
