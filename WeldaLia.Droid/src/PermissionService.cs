/*
 * Android side of IPermissionService, registered for DependencyService. It asks Phone for the
 * storage permission and wraps the yes or no answer in a completed task.
 */
using System.Threading.Tasks;
using WeldaLia.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Dependency(typeof(PermissionService))]
namespace WeldaLia.Droid
{
    public class PermissionService : IPermissionService
    {
        public Task<bool> RequestStoragePermissions() => Task.FromResult(Phone.RequestPermission("storage"));
    }
}
