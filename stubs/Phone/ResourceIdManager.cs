// Stand-in for Android.Runtime's ResourceIdManager: with no Android resource tables there is nothing to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
