/*
 * Platform contract for the storage permission; the task yields whether access was granted.
 */
using System.Threading.Tasks;

namespace WeldaLia
{
    public interface IPermissionService
    {
        Task<bool> RequestStoragePermissions();
    }
}
