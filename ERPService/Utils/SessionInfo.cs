using ERPService.Entity;

namespace ERPService.Utils
{
    /// <summary>
    /// The user logged in to this run of the program.
    /// </summary>
    public static class SessionInfo
    {
        public static UserLogin user;
    }
}
