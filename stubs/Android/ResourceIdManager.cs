// Stand-in for Android.Runtime.ResourceIdManager from Mono.Android, which can't be had outside an
// Android build. The Resource designer classes call it from their static constructors; with no
// Android resources here there are no ids to update.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
