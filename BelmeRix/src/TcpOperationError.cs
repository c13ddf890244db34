/*
 * Results of a call to the middleware component
 * */

namespace App.Embedded
{
    /// <summary>
    /// the outcome of an exchange with the middleware component
    /// </summary>
    public enum TcpOperationError
    {
        Success = 0,
        UnknownError,
        ServerTimedOut,
        QueueFull,
        GeneralError,
        FileInUse,
        FileNotFound,
        ArchiveSearchFailure,
        GetInstanceFiltersFailed,
        ImportFailure,
        ArchiveFailure
    }
}
